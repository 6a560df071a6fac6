using UnityEngine;

/// <summary>
/// The town's UI prefab: buttons [0] tavern .. [5] diviner, panels by townButt ([7] the town HUD), coin/SP counters, popup.
/// </summary>
public class townUI : MonoBehaviour
{
	public GameObject[] buttons = new GameObject[6];
	public UIPanel[] townPanels = new UIPanel[8];
	public UISprite[] coinSPboxes = new UISprite[2];
	public UILabel[] coinSPtxt = new UILabel[2];
	public UILabel popUp;
}
