// Progress and the save (issue 13): levels and skill points, the mana vault, the tutorial's end, hired pacts; run
// through the start's scenes and its typed commands (a duel's end is with the online tests).
using UnityEngine;
using Xunit;
using static TestGame;

public class ProgressTests
{
	const string Hud = "BattleUI(Clone)/HUD/";
	const string Town = "Town/townUI(Clone)/";

	/// <summary>
	/// Read afresh on each use, because each battle scene has its own tracker.
	/// </summary>
	static spellcasting_script player { get { return tracker_gui.tracker.playerscript; } }

	static bool active(string path)
	{
		GameObject go = EngineHost.FindByPath(path);
		return go != null && go.activeInHierarchy;
	}

	// the tutorial's talk moved on that many times, a second apart, then the button it asks for
	static void talk(int times, string button)
	{
		for (int k = 0; k < times; k++)
		{
			wait(1);
			press("TowerRoom/Dialogue");
		}
		// A null button only advances the talk.
		if (button != null)
			press(button);
	}

	[Fact]
	public void QuestXpRaisesTheLevelAndSpeedchargingIsLearnedAtAshlake()
	{
		newCharacter();
		// A new character has 5 skill points, and reaching level 2 gives 10.
		Assert.Equal(5, saveData.skillpoints);
		markerBattle(spellEnum.firebolt);
		tracker_gui.unitStats[40].take_damage(d_type.physical, 100000f);	// the enemy tower falls: 2500 XP
		// The wait lets the battle end and its XP be applied before the level is read.
		wait(7);
		Assert.Equal(2, saveData.playerLevel);
		Assert.Equal(10, saveData.skillpoints);
		tapAt(MapScenes.townPosition(1));	// from Blackhall by Korshire to Ashlake
		wait(10);
		press(Town + "HUD/LeaveButton");
		tapAt(MapScenes.townPosition(0));
		wait(10);
		press(Town + "HUD/DojoButton");
		// Right moves to the Dojo's next skill before Learn.
		press(Town + "Dojo/Right");
		press(Town + "Dojo/Learn");
		Assert.Contains(Town + "Dojo/Info: You learned Speedcharging.", show());
		// Learning spent 5 of the 10 points.
		Assert.Contains(Town + "HUD/SP: SP: 5", show());
	}

	[Fact]
	public void NewCharactersVaultAllowsOnlyItsElementsMana()
	{
		newCharacter("Water");
		markerBattle(spellEnum.iceSpikes, spellEnum.firebolt);
		// Before any circle, the first mana pool is empty and has no capacity.
		Assert.Contains(Hud + "Mana0/Amount: 0/0", show());
		int fire = System.Array.IndexOf(player._hand, spellEnum.firebolt);
		BattleTests.circle(System.Array.IndexOf(player._hand, spellEnum.iceSpikes));
		// Circling the ice spikes card fills Mana0 to 20/20.
		Assert.Contains(Hud + "Mana0/Amount: 20/20", show());
		press(Hud + "Spell" + fire);
		// Firebolt is refused with the fire cost named, since the water character's vault only
		// took water mana.
		Assert.Equal("Firebolt requires 20 fire mana to cast.", tracker_gui.tracker.messageLabel.text);
	}

	[Fact]
	public void TutorialBattleEndsTheTutorial()
	{
		string file = newCharacter();
		press("Menu/TutorialPanel/Page1/Next");
		press("Menu/TutorialPanel/Page2/Next");
		press("Menu/TutorialPanel/Page3/Start");
		talk(1, "TowerRoom/SummonsButton");
		talk(6, null);
		// Each pair such as "Unit0 Slot0" becomes "drag TowerRoom/Summons/Unit0
		// TowerRoom/Summons/Slot0". An empty reply means the drag was accepted.
		foreach (string d in new[] { "Unit0 Slot0", "Unit0 Slot1", "Unit1 Slot2", "Unit1 Slot3", "Unit3 Slot4", "Unit3 Slot5" })
			Assert.Equal("", Cmd("drag TowerRoom/Summons/" + d.Replace(" ", " TowerRoom/Summons/")));
		talk(1, "TowerRoom/SpellsButton");
		talk(7, null);
		// The number of Add presses for each of the first seven browser spells, 13 cards in all.
		// Entries of 0 select the spell but add none.
		int[] copies = { 4, 2, 2, 0, 3, 0, 2 };
		for (int i = 0; i < copies.Length; i++)
		{
			press("TowerRoom/Spells/Browser/Spell" + i);
			for (int k = 0; k < copies[i]; k++)
				press("TowerRoom/Spells/Add");
		}
		talk(6, null);
		press("TowerRoom/ReadyButton");
		wait(6);
		// Felling the enemy tower ends the tutorial battle.
		tracker_gui.unitStats[40].take_damage(d_type.physical, 100000f);
		wait(7);
		Assert.Equal(4, saveData.campaignProgress);
		Assert.Contains("UI/Dialogue/Text: You are finally awake!", show());
		TestGame.Start(file);
		press("Menu/SaveSlots/Slot0");
		press("Menu/Play");
		wait(0.1f);
		// After the tutorial's end, Play on the restarted save opens the WorldMap.
		Assert.True(active("WorldMap"));
	}

	[Fact]
	public void HiredPactIsStillHiredAfterARestart()
	{
		string file = newCharacter();
		// Saved before Play so the restart below finds the character in slot 0.
		saveData.save();
		press("Menu/Play");
		// An encounter rate of 0 keeps the walk to town free of random battles.
		saveData.encounterRate = 0;
		wait(0.1f);
		tapAt(MapScenes.townPosition(1));
		wait(7);
		press(Town + "HUD/BarracksButton");
		press(Town + "Barracks/Hire");
		Assert.Equal(1, saveData.pactRented[(int)pactEnum.kobold]);
		TestGame.Start(file);
		press("Menu/SaveSlots/Slot0");
		press("Menu/Play");
		// Still 1 after the restart, so the hire was written to the save file.
		Assert.Equal(1, saveData.pactRented[(int)pactEnum.kobold]);
	}
}
