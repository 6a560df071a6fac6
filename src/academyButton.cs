/*
 * On press-down, closes the academy popup or studies roomType, playing a click or coin sound.
 */
using UnityEngine;

public class academyButton : MonoBehaviour
{
	public spellRarityEnum roomType;
	public bool closePopUp;
	public academyController con;
	void OnPress(bool ispressed)
	{
		if (ispressed)
		{
			if(closePopUp)
			{
				con.closePopUp();
				UISound.play(UISoundClip.click);
			}
			else
			{
				con.study(roomType);
				UISound.play(UISoundClip.coin);
			}
		}
	}
}
