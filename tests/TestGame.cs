// Runs the start's scenes and typed commands inside a test: a fresh PlayerPrefs file, then the start's Boot.
using System.Globalization;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class TestGame
{
	// Starts the program on a new save file (or on the given one, as a restart does) and returns that file.
	public static string Start(string prefsFile = null)
	{
		if(prefsFile == null)
			prefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N") + ".txt");
		EngineHost.PlayerPrefsFile = prefsFile;
		saveData.currentBattleQuest = null;	// a new program holds no battle of an earlier test, and starts outside a town
		saveData.menuMode = saveData.wentIntoBattle = false;
		Boot.Init();
		return prefsFile;
	}

	// a new program with a new character in slot 0 (of that start element, if given); returns the save file
	public static string newCharacter(string element = null)
	{
		string file = Start();
		press("Menu/SaveSlots/Slot0");
		press("Menu/Name");
		if (element != null)
			press("Menu/NewCharacter/" + element);
		press("Menu/NewCharacter/Create");
		return file;
	}

	// four of each spell in the deck; Play, then the campaign's Blackhall marker (progress 7, a quest battle) into
	// its battle
	public static void markerBattle(params spellEnum[] deck)
	{
		saveData.campaignProgress = 7;
		foreach (spellEnum sp in deck)
			saveData.deck[0].spellChosen[(int)sp] = 4;
		saveData.save();
		press("Menu/Play");
		saveData.encounterRate = 0;
		wait(0.1f);
		tapAt(Object.FindObjectOfType<mapLocation>().transform.position);
		wait(12);
		press("UI/EventPlane/Accept");
		wait(2);
		press("TowerRoom/ReadyButton");
		wait(6);
	}

	// a tap on the screen point of that place in the world
	public static void tapAt(Vector3 world)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		Cmd("tap " + s.x.ToString(CultureInfo.InvariantCulture) + " " + s.y.ToString(CultureInfo.InvariantCulture));
	}

	public static string Cmd(string line)
	{
		return Commands.Run(line);
	}

	public static string show()
	{
		return Cmd("show");
	}

	// a tap on that object; it must be there and active
	public static void press(string path)
	{
		Xunit.Assert.Equal("", Cmd("press " + path));
	}

	public static void wait(float seconds)
	{
		Cmd("wait " + seconds.ToString(CultureInfo.InvariantCulture));
	}
}
