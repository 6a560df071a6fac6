using UnityEngine;

/// <summary>
/// A town menu button: opens its building's panel, or leaves the town back to the map.
/// </summary>
public class townButton : MonoBehaviour
{
	public townButt butt;

	void OnPress(bool isPressed)
	{
		if (isPressed)
			return;
		UISound.play(UISoundClip.click);
		if (butt == townButt.leave)
			miniMapController.thisCon.returnToMap(townController.thisCon.gameObject);
		else
			townController.thisCon.switchPanel(butt);
	}
}
