using UnityEngine;

/// <summary>
/// On a mana globe of the battle HUD: a tap sends the mage back to the nearest mana circle of that globe's element.
/// </summary>
public class manaButton : MonoBehaviour
{
	public int slot;

	void OnPress(bool isPressed)
	{
		if(isPressed)
			tracker_gui.mouseTakenTime = Time.frameCount;
		else
			tracker_gui.tracker.playerscript.returnToManaCircle(slot);
	}
}
