using UnityEngine;

/// <summary>
/// The map's event window buttons: accept goes to the tower room, decline closes the window.
/// </summary>
public class eventButton : MonoBehaviour
{
	public bool accept;

	void OnPress(bool isPressed)
	{
		if (isPressed)
			return;
		UISound.play(UISoundClip.click);
		miniMapController map = miniMapController.thisCon;
		if (accept)
		{
			map.StartCoroutine(map.loadBattleRoom());
		}
		else
		{
			map.eventPlane.SetActive(false);
			worldMapTower.activate();
			worldMapTower.tower.backToTown();
		}
	}
}
