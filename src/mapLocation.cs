using UnityEngine;

/// <summary>
/// A quest or campaign battle marker on the map (prefabs "mapBattle", "mapBattleQ"). The tower walks to it when
/// tapped; reaching it opens the event window with its battle.
/// </summary>
public class mapLocation : MonoBehaviour
{
	public string questTitle;
	public string questText;
	public miniMapTown town;
	public battlePlot plot;
	public quest mQuest;

	public void setup(string title, string text, miniMapTown t)
	{
		questTitle = title;
		questText = text;
		town = t;
		town.locationList.Add(this);
	}

	public void reached()
	{
		saveData.currentBattleQuest = mQuest;
		miniMapController.thisCon.questPopUp(this);
	}
}
