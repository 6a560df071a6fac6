using UnityEngine;

/// <summary>
/// A portrait in the battle HUD (tower, mage or pact position). A tap selects that unit as the target.
/// </summary>
public class unitIcon : MonoBehaviour
{
	public UISprite mySprite;
	public UIFillProgressBar health;
	public UILabel hpLabel;
	public int faction;
	public int position;

	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			tracker_gui.mouseTakenTime = Time.frameCount;
		}
		else
		{
			tracker_gui.tracker.iconPressed(faction, position);
		}
	}
}
