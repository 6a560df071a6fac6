// Battle jobs (issue 6), run through the start's scenes and its typed commands: from the tower room's Ready button
// to the end of the battle.
using System.Globalization;
using UnityEngine;
using Xunit;

public class BattleTests
{
	const string Hud = "BattleUI(Clone)/HUD/";

	static string show()
	{
		return TestGame.Cmd("show");
	}

	static void press(string path)
	{
		Assert.Equal("", TestGame.Cmd("press " + path));
	}

	static void wait(float seconds)
	{
		TestGame.Cmd("wait " + seconds.ToString(CultureInfo.InvariantCulture));
	}

	static spellcasting_script player { get { return tracker_gui.tracker.playerscript; } }
	static statsController unit(int faction, int position) { return tracker_gui.unitStats[faction * 40 + position * 5]; }

	// a new character with a fire mana vault, a deck of fireboltsi and six pacts, into the tower room by the
	// campaign's Blackhall marker (a quest battle) or by an ambush, then Ready: the battle as the player sees it
	static void toBattle(bool quest = true)
	{
		TestGame.Start();
		press("Menu/SaveSlots/Slot0");
		press("Menu/Name");
		press("Menu/NewCharacter/Create");
		saveData.menuMode = saveData.wentIntoBattle = false;
		saveData.campaignProgress = quest ? 7 : 5;
		artifact vault = new artifact();
		vault.ability.Add(new artifactAbility(artiAbilityType.enableFire, 100f));
		saveData.equippedArti[0] = vault;
		saveData.deck[0].spellChosen[(int)spellEnum.firebolt] = 4;
		saveData.deck[0].spellChosen[(int)spellEnum.inferno] = 4;
		saveData.pactEquipped = new pactEnum[] { pactEnum.orc, pactEnum.goblin1, pactEnum.tiger, pactEnum.orc, pactEnum.kobold, pactEnum.troll };
		saveData.save();
		press("Menu/Play");
		saveData.encounterRate = 0;
		wait(0.1f);
		if(quest)
		{
			Vector3 s = Camera.main.WorldToScreenPoint(Object.FindObjectOfType<mapLocation>().transform.position);
			TestGame.Cmd("tap " + s.x.ToString(CultureInfo.InvariantCulture) + " " + s.y.ToString(CultureInfo.InvariantCulture));
			wait(12);
		}
		else
		{
			saveData.encounterRate = 1;
			Vector3 s = Camera.main.WorldToScreenPoint(MapScenes.townPosition(1));
			TestGame.Cmd("tap " + s.x.ToString(CultureInfo.InvariantCulture) + " " + s.y.ToString(CultureInfo.InvariantCulture));
			wait(10);
		}
		press("UI/EventPlane/Accept");
		wait(2);
		press("TowerRoom/ReadyButton");
		wait(6);
	}

	[Fact]
	public void ReadyStartsTheBattle()
	{
		toBattle();
		System.Console.WriteLine(show());
		Assert.NotNull(unit(0, 0));
		Assert.NotNull(unit(0, 1));
		Assert.NotNull(unit(1, 0));
		Assert.NotNull(unit(1, 1));
	}
}
