/*
 * Sets the story lines for a plot and plays them on the battle's message line through
 * tracker_gui.text: the first after one second, each later line four seconds after the one before.
 */
using UnityEngine;
using System.Collections;
using System.Text;

/// <summary>
/// The story lines of a campaign battle, shown one after another on the battle's message line.
/// </summary>
public class battleStory : MonoBehaviour
{
	public string[] lines = new string[0];

	public void setup(battlePlot plot)
	{
		// A plot with no case, such as none, keeps the current lines, empty by default, so tell
		// shows nothing.
		switch(plot)
		{
			case battlePlot.orcBlackhall:
				lines = new string[] { "Orc Warlord: So the tower mage comes to Blackhall at last.", "Orc Warlord: Your circles will crumble like the walls of this fort!" };
				break;
			case battlePlot.worldMap:
				lines = new string[] { "The warden of this land blocks your way.", "Defeat the warden to open the road." };
				break;
			case battlePlot.advanceCampaign:
				lines = new string[] { "This battle decides the campaign. Hold your tower!" };
				break;
			case battlePlot.collectSignet:
				lines = new string[] { "The signet is guarded. Defeat its keeper to take it." };
				break;
		}
		StartCoroutine(tell());
	}

	IEnumerator tell()
	{
		for(int i = 0; i < lines.Length; i++)
		{
			// With two lines, they appear 1 and 5 seconds after setup.
			yield return new WaitForSeconds(i == 0 ? 1f : 4f);
			tracker_gui.text(new StringBuilder(lines[i]));
		}
	}
}
