// Progress and the save (issue 13): levels and skill points, the mana vault, the tutorial's end, hired pacts, a duel's
// end; run through the start's scenes and its typed commands.
using System.Diagnostics;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;
using static TestGame;

public class ProgressTests
{
	const string Hud = "BattleUI(Clone)/HUD/";
	const string Town = "Town/townUI(Clone)/";

	static spellcasting_script player { get { return tracker_gui.tracker.playerscript; } }

	static bool active(string path)
	{
		GameObject go = EngineHost.FindByPath(path);
		return go != null && go.activeInHierarchy;
	}

	static void tap(Vector3 world)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(world);
		Cmd("tap " + s.x.ToString(CultureInfo.InvariantCulture) + " " + s.y.ToString(CultureInfo.InvariantCulture));
	}

	static string newCharacter(string element = "Fire")
	{
		string file = TestGame.Start();
		press("Menu/SaveSlots/Slot0");
		press("Menu/Name");
		press("Menu/NewCharacter/" + element);
		press("Menu/NewCharacter/Create");
		saveData.menuMode = saveData.wentIntoBattle = false;	// a new program starts outside a town and a battle
		return file;
	}

	// four of each spell in the deck; Play, then the campaign's Blackhall marker (progress 7, a quest battle) into its
	// battle
	static void toBattle(params spellEnum[] deck)
	{
		saveData.campaignProgress = 7;
		foreach (spellEnum sp in deck)
			saveData.deck[0].spellChosen[(int)sp] = 4;
		saveData.save();
		press("Menu/Play");
		saveData.encounterRate = 0;
		wait(0.1f);
		tap(Object.FindObjectOfType<mapLocation>().transform.position);
		wait(12);
		press("UI/EventPlane/Accept");
		wait(2);
		press("TowerRoom/ReadyButton");
		wait(6);
	}

	[Fact]
	public void QuestXpRaisesTheLevelAndSpeedchargingIsLearnedAtAshlake()
	{
		newCharacter();
		Assert.Equal(5, saveData.skillpoints);
		toBattle(spellEnum.firebolt);
		tracker_gui.unitStats[40].take_damage(d_type.physical, 100000f);	// the enemy tower falls: 2500 XP
		wait(7);
		Assert.Equal(2, saveData.playerLevel);
		Assert.Equal(10, saveData.skillpoints);
		tap(MapScenes.townPosition(1));	// from Blackhall by Korshire to Ashlake
		wait(10);
		press(Town + "HUD/LeaveButton");
		tap(MapScenes.townPosition(0));
		wait(10);
		press(Town + "HUD/DojoButton");
		press(Town + "Dojo/Right");
		press(Town + "Dojo/Learn");
		Assert.Contains(Town + "Dojo/Info: You learned Speedcharging.", show());
		Assert.Contains(Town + "HUD/SP: SP: 5", show());
	}

	[Fact]
	public void NewCharactersVaultAllowsOnlyItsElementsMana()
	{
		newCharacter("Water");
		toBattle(spellEnum.iceSpikes, spellEnum.firebolt);
		Assert.Contains(Hud + "Mana0/Amount: 0/0", show());
		int fire = System.Array.IndexOf(player._hand, spellEnum.firebolt);
		BattleTests.circle(System.Array.IndexOf(player._hand, spellEnum.iceSpikes));
		Assert.Contains(Hud + "Mana0/Amount: 20/20", show());
		press(Hud + "Spell" + fire);
		Assert.Equal("Firebolt requires 20 fire mana to cast.", tracker_gui.tracker.messageLabel.text);
	}

	[Fact]
	public void TutorialBattleEndsTheTutorial()
	{
		string file = newCharacter();
		saveData.pactEquipped = new pactEnum[] { pactEnum.goblin1, pactEnum.goblin1, pactEnum.goblin2, pactEnum.goblin2, pactEnum.orc, pactEnum.orc };
		int[] deck = saveData.deck[0].spellChosen;
		deck[9] = 4; deck[10] = deck[11] = deck[15] = 2; deck[13] = 3;	// the tutorial's deck, as its tips ask
		saveData.save();
		press("Menu/TutorialPanel/Page1/Next");
		press("Menu/TutorialPanel/Page2/Next");
		press("Menu/TutorialPanel/Page3/Start");
		wait(1);
		for (int k = 0; k < 60 && !active("TowerRoom/ReadyButton"); k++)
		{
			wait(0.5f);
			foreach (string b in new[] { "TowerRoom/Dialogue", "TowerRoom/SummonsButton", "TowerRoom/SpellsButton" })
				if (active(b) && (b == "TowerRoom/Dialogue" || !active(b.Replace("Button", ""))))
					press(b);
		}
		press("TowerRoom/ReadyButton");
		wait(6);
		tracker_gui.unitStats[40].take_damage(d_type.physical, 100000f);
		wait(7);
		Assert.Equal(4, saveData.campaignProgress);
		Assert.Contains("UI/Dialogue/Text: You are finally awake!", show());
		TestGame.Start(file);
		press("Menu/SaveSlots/Slot0");
		press("Menu/Play");
		wait(0.1f);
		Assert.True(active("WorldMap"));
	}

	[Fact]
	public void HiredPactIsStillHiredAfterARestart()
	{
		string file = newCharacter();
		saveData.save();
		press("Menu/Play");
		saveData.encounterRate = 0;
		wait(0.1f);
		tap(MapScenes.townPosition(1));
		wait(7);
		press(Town + "HUD/BarracksButton");
		press(Town + "Barracks/Hire");
		Assert.Equal(1, saveData.pactRented[(int)pactEnum.kobold]);
		TestGame.Start(file);
		press("Menu/SaveSlots/Slot0");
		press("Menu/Play");
		Assert.Equal(1, saveData.pactRented[(int)pactEnum.kobold]);
	}

	// a duel joined as the second player (another program hosts it), ended as the host's message ends it; then the
	// map's battle: a spell tapped twice is cancelled
	[Fact]
	public void SpellCancelledInAMapBattleAfterADuel()
	{
		PhotonNetwork.relayPort = new System.Random().Next(20000, 40000);
		ProcessStartInfo psi = new ProcessStartInfo("dotnet", "start.dll");
		psi.WorkingDirectory = System.AppContext.BaseDirectory;
		psi.RedirectStandardInput = psi.RedirectStandardOutput = true;
		psi.Environment["GAME_PLAYERPREFS"] = Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N") + ".txt");
		psi.Environment["GAME_PHOTON_PORT"] = PhotonNetwork.relayPort.ToString();
		using (Process host = Process.Start(psi))
		{
			System.Action<string> other = c =>
			{
				host.StandardInput.WriteLine(c + "\npress #end");
				while (host.StandardOutput.ReadLine() != "no active object #end") {}
			};
			foreach (string c in new[] { "press Menu/Name", "press Menu/NewCharacter/Create", "press Menu/Multiplayer", "press Menu/MultiplayerPanel/RandomMatch", "wait 1" })
				other(c);
			newCharacter();
			press("Menu/Multiplayer");
			press("Menu/MultiplayerPanel/RandomMatch");
			for (int k = 0; k < 24; k++)
			{
				if (k == 4)
				{
					press("TowerRoom/ReadyButton");
					other("press TowerRoom/ReadyButton");
				}
				wait(0.5f);
				other("wait 0.5");
			}
			Assert.Equal(1, GOM.playerFaction);
			GOM.thisGom.getMsg((int)IOMsg.endgame, false);
			wait(6);
			host.Kill();
		}
		toBattle(spellEnum.firebolt, spellEnum.inferno);
		int i = System.Array.IndexOf(player._hand, spellEnum.firebolt);
		BattleTests.circle(i == 0 ? 1 : 0);
		press(Hud + "Team1/Unit0");
		press(Hud + "Spell" + i);
		Assert.Equal(i, player.activeSpell[0]);
		TextWriter output = System.Console.Out, log = new StringWriter();
		System.Console.SetOut(log);	// the program's output
		press(Hud + "Spell" + i);	// tapped again: cancelled
		System.Console.SetOut(output);
		Assert.Equal(-1, player.activeSpell[0]);
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
