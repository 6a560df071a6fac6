using UnityEngine;

/// <summary>
/// Left, right or buy on a shopPanel.
/// </summary>
public class shopPanelButton : MonoBehaviour
{
	public shopPanel panel;
	public shopButton type;
	public bool alt;

	void OnPress(bool isPressed)
	{
		if (isPressed)
			return;
		UISound.play(UISoundClip.click);
		panel.press(type, alt);
	}
}
