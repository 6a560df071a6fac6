using UnityEngine;

/// <summary>
/// The main menu: character creation, play, tutorial, options, store and the duel search.
/// </summary>
public class mainMenuController : MonoBehaviour
{
	public static mainMenuController thisCon;
	/// <summary>
	/// Set when the player skips the tutorial: the map then gives the short wake-up talk.
	/// </summary>
	public static bool skipTutorial;

	public GameObject namePanel;		// new character: name, class, start element.
	public UILabel nameInput;			// the typed name.
	public UILabel charLabel;			// chosen class and element, or why a choice is refused.
	public GameObject tutorialPanel;
	public GameObject[] tutorialPage = new GameObject[3];
	public GameObject mpPanel;
	public UILabel mpLabel;			// duel search status.
	public UILabel optionLabel;
	public GameObject storePanel;

	public mageClass newClass = mageClass.Wizard;
	public int newElement;				// fire, water, air, earth.

	static string[] startElement = new string[] { "Fire", "Water", "Air", "Earth" };
	static string[] duelMap = new string[] { "mountainBattle", "snowBattle", "forestBattle", "desertBattle", "lakeBattle" };

	void Awake()
	{
		thisCon = this;
		if (GOM.thisGom != null)
		{
			GOM.disconn();	// back from a duel
		}
		GOM.multiplayer = false;
		optionLabel.text = "Server: " + saveData.server.ToString();
		showChoice();
	}

	public void press(menuButt butt)
	{
		switch (butt)
		{
		case menuButt.play:
			if (saveData.load())
			{
				skipTutorial = false;
				if (saveData.campaignProgress == 2)
				{
					tutorial();
				}
				else
				{
					transitScene.go("worldMap");
				}
			}
			else
			{
				namePanel.SetActive(true);
			}
			break;
		case menuButt.change:
			saveSlotController.thisCon.saveSlotPanel.SetActive(true);
			break;
		case menuButt.name:
			namePanel.SetActive(true);
			break;
		case menuButt.wiz:
			chooseClass(mageClass.Wizard);
			break;
		case menuButt.nuke:
			chooseClass(mageClass.Nuker);
			break;
		case menuButt.summ:
			chooseClass(mageClass.Summoner);
			break;
		case menuButt.fireStart:
		case menuButt.waterStart:
		case menuButt.airStart:
		case menuButt.earthStart:
			newElement = butt - menuButt.fireStart;
			showChoice();
			break;
		case menuButt.createchar:
			saveData.newCharacter(nameInput.text, newClass, newElement);
			saveSlotController.thisCon.SendMessage("Awake");	// relist the slots.
			namePanel.SetActive(false);
			showPage(0);
			break;
		case menuButt.tutorial:
			showPage(0);
			break;
		case menuButt.tut2:
			showPage(1);
			break;
		case menuButt.tut3:
			showPage(2);
			break;
		case menuButt.tutorialStart:
			if (saveData.load())
			{
				skipTutorial = false;
				tutorial();
			}
			break;
		case menuButt.worldmap:
			// skip the tutorial: wake up on the map.
			if (saveData.load())
			{
				skipTutorial = true;
				if (saveData.campaignProgress < 4)
				{
					saveData.campaignProgress = 4;
				}
				saveData.save();
				transitScene.go("worldMap");
			}
			break;
		case menuButt.option:
			saveData.server = (duelServer)(((int)saveData.server + 1) % 3);
			saveData.saveOptions();
			optionLabel.text = "Server: " + saveData.server.ToString();
			break;
		case menuButt.store:
			storePanel.SetActive(!storePanel.activeSelf);
			if (storePanel.activeSelf)
			{
				storeController.thisCon.refresh();
			}
			break;
		case menuButt.multiplayer:
			mpPanel.SetActive(true);
			text("Duel a mage online.");
			break;
		case menuButt.randomMatch:
			if (GOM.thisGom != null)
			{
				break;
			}
			if (!saveData.load())
			{
				text("Create a character first.");
				break;
			}
			new GameObject("GOM").AddComponent<GOM>();
			break;
		case menuButt.mpCancel:
			if (GOM.thisGom != null)
			{
				GOM.disconn();
			}
			GOM.multiplayer = false;
			mpPanel.SetActive(false);
			break;
		}
	}

	// the tower-room tutorial, then its first battle: the deck and the hired pacts it asks for.
	void tutorial()
	{
		saveData.campaignProgress = 2;
		int[] spell = new int[] { 9, 10, 11, 13, 15 };
		int[] copies = new int[] { 4, 2, 2, 3, 2 };
		for (int i = 0; i < spell.Length; i++)
		{
			saveData.spellOwned[spell[i]] = Mathf.Max(saveData.spellOwned[spell[i]], copies[i]);
		}
		saveData.pactRented[3] = saveData.pactRented[4] = saveData.pactRented[5] = saveData.pactRented[8] = saveData.pactRented[9] = 2;
		saveData.currentBattle = new battleData();
		saveData.currentBattle.mapName = "forestBattle2";
		saveData.currentBattle.type = battleType.regular;
		saveData.readyBattle(0, 1);
		saveData.save();
		transitScene.go("towerRoom");
	}

	void chooseClass(mageClass c)
	{
		// the paid classes need their purchase.
		if ((saveData.nszmd & (1 << (int)c)) == 0 && c != mageClass.Wizard)
		{
			charLabel.text = c.ToString() + " is locked: buy it in the store.";
			return;
		}
		newClass = c;
		showChoice();
	}

	void showChoice()
	{
		charLabel.text = newClass.ToString() + "\n" + startElement[newElement];
	}

	void showPage(int p)
	{
		tutorialPanel.SetActive(true);
		for (int i = 0; i < tutorialPage.Length; i++)
		{
			tutorialPage[i].SetActive(i == p);
		}
	}

	public static void text(string s)
	{
		thisCon.mpLabel.text = s;
	}

	public static void multiplayerFail()
	{
		if (GOM.thisGom != null)
		{
			GOM.disconn();
		}
		GOM.multiplayer = false;
	}

	// a duel: one of the 15 regular maps, no enemy from the map list, then the tower room.
	public static void multiplayerStart(int mapID)
	{
		saveData.currentBattle = new battleData();
		saveData.currentBattle.mapName = duelMap[(mapID - 1) / 3] + (2 + (mapID - 1) % 3).ToString();
		saveData.currentBattle.type = battleType.normal;
		saveData.currentBattleQuest = null;
		transitScene.go("towerRoom");
	}
}
