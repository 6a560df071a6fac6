/*
 * Runs a town academy screen. On start it names one room per rank up to the academy's rank and
 * destroys the unused room labels. Each study request charges gold, rolls a spell from the academy
 * and shows the result in a popup. While that popup is open, the next request only closes it.
 */
using UnityEngine;

/// <summary>
/// Plays the sound named after the enum member's name, so each UISoundClip member needs a matching
/// sound name.
/// </summary>
public static class UISound
{
	public static void play(UISoundClip clip)
	{
		MasterAudio.PlaySound3DAtTransformAndForget (clip.ToString(),Camera.main.transform);
	}
}

public class academyController : MonoBehaviour
{
	public UILabel shopName;
	public UILabel[] room = new UILabel[4];
	public UILabel popUp;
	
	private bool showingResult;

	/// <summary>
	/// Rows follow town color minus one and columns follow room rank. For example, color 3 at rank
	/// rare shows the first three names of row 2.
	/// </summary>
	public static string[,] roomName =  
	{
		{"Public Area", "Reserved Area", "Scholar Area", "King's Area"}, //common
		{"Newt Circle", "Compleat Circle", "Negator Circle", "Ineffable Circle"}, //uncommon
		{"White Belt Class", "Red Belt Class", "Green Belt Class", "Black Belt Class"}, //rare
		{"Apprentice Hall","Journeyman Hall","Expert Hall","Master Hall"} //mythic
	};

	// Use this for initialization
	void Start ()
	{
		shopName.text = worldMapTower.currentTown.acadmy.shopName;
		int j = (int)worldMapTower.currentTown.color-1;
		switch (worldMapTower.currentTown.acadmy.rank)
		{
		case spellRarityEnum.common:
			room[0].text = roomName[j,0];
			Destroy (room[1].gameObject);
			Destroy (room[2].gameObject);
			Destroy (room[3].gameObject);
			break;
		case spellRarityEnum.uncommon:
			room[0].text = roomName[j,0];
			room[1].text = roomName[j,1];
			Destroy (room[2].gameObject);
			Destroy (room[3].gameObject);
			break;
		case spellRarityEnum.rare:
			room[0].text = roomName[j,0];
			room[1].text = roomName[j,1];
			room[2].text = roomName[j,2];
			Destroy (room[3].gameObject);
			break;
		case spellRarityEnum.mythic:
			room[0].text = roomName[j,0];
			room[1].text = roomName[j,1];
			room[2].text = roomName[j,2];
			room[3].text = roomName[j,3];
			break;
		// An unrecognized rank leaves every label untouched and undestroyed.
		default:
			break;
		}
	}

	public void study(spellRarityEnum rarity)
	{
		if(showingResult)
		{
			closePopUp();
			return;
		}
		// A rarity outside the four cases keeps price 0, so it costs nothing.
		int price = 0;
		switch(rarity)
		{
		case spellRarityEnum.common:
			price = 1000;
			break;
		case spellRarityEnum.uncommon:
			price = 5000;
			break;
		case spellRarityEnum.rare:
			price = 20000;
			break;
		case spellRarityEnum.mythic:
			price = 80000;
			break;
		default:
			break;
		}

		// The check is strict, so exact gold is enough: 5000 gold buys an uncommon study.
		if (price > saveData.gold)
		{
			showingResult = true;
			popUp.text = "You can't afford this.";
			popUp.gameObject.SetActive(true);
			return;
		}

		saveData.gold -= price;
		transform.root.GetComponent<townController>().updateCoin();

		showingResult = true;
		spellEnum spell = worldMapTower.currentTown.acadmy.spellLearnt(rarity);
		// The gold is already spent at this point, so an empty result still costs the full price.
		if(spell == spellEnum.none)
		{
			popUp.text = "Unfortunately your study yields Nothing.";
		}
		else
		{
			saveData.spellOwned[(int)spell]++;
			popUp.text = "Your study yields a new spell to your spellbook: "+spellMethods.spellName(spell)+"!";
		}
		popUp.gameObject.SetActive (true);
		// Only the paid path saves; the can't-afford path returns before this.
		saveData.save();
	}

	public void closePopUp()
	{
		popUp.gameObject.SetActive (false);
		showingResult = false;
	}
}
