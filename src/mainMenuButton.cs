using UnityEngine;

/// <summary>
/// A main menu button: its menuButt goes to mainMenuController on release.
/// </summary>
public class mainMenuButton : MonoBehaviour
{
	public menuButt type;
	UISprite mySprite;

	void Start()
	{
		mySprite = GetComponent<UISprite>();
	}

	void OnPress(bool ispressed)
	{
		if (ispressed)
		{
			mySprite.color = Color.grey;
			UISound.play(UISoundClip.click);
		}
		else
		{
			mySprite.color = Color.white;
			mainMenuController.thisCon.press(type);
		}
	}
}
