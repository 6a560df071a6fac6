// Online duel jobs (issue 9): this test is the first program (it hosts the loopback relay); the second program is
// another `dotnet start.dll` reading the same typed commands, on the same relay port.
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class OnlineTests : IDisposable
{
	const string Status = "Menu/MultiplayerPanel/Status: ";
	const string Hud = "BattleUI(Clone)/HUD/";
	Process second;

	public OnlineTests()
	{
		PhotonNetwork.relayPort = new System.Random().Next(20000, 40000);
	}

	public void Dispose()
	{
		PhotonNetwork.Disconnect();
		if (second != null)
		{
			second.Kill();
			second.Dispose();
		}
	}

	static string cmd(string line)
	{
		return TestGame.Cmd(line);
	}

	// the second program: a command, then its output up to an end marker
	string other(string line)
	{
		second.StandardInput.WriteLine(line);
		second.StandardInput.WriteLine("press #end");
		string all = "", l;
		while ((l = second.StandardOutput.ReadLine()) != null && l != "no active object #end")
			all += l + "\n";
		return all;
	}

	// a new mage whose deck is firebolts only, then Random Match
	static void toRandomMatch()
	{
		TestGame.Start();
		cmd("press Menu/Name");
		cmd("press Menu/NewCharacter/Create");
		Array.Clear(saveData.deck[0].spellChosen, 0, saveData.deck[0].spellChosen.Length);
		saveData.deck[0].spellChosen[(int)spellEnum.firebolt] = 4;
		saveData.save();
		cmd("press Menu/Multiplayer");
		cmd("press Menu/MultiplayerPanel/RandomMatch");
		cmd("wait 1");
	}

	// both programs run frames in turn, as two phones would at the same time
	void both(float seconds)
	{
		for (float t = 0; t < seconds; t += 0.5f)
		{
			cmd("wait 0.5");
			Assert.DoesNotContain("Exception", other("wait 0.5"));
		}
	}

	void startSecond()
	{
		ProcessStartInfo psi = new ProcessStartInfo("dotnet", "start.dll");
		psi.WorkingDirectory = AppContext.BaseDirectory;
		psi.RedirectStandardInput = psi.RedirectStandardOutput = true;
		psi.Environment["GAME_PLAYERPREFS"] = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".txt");
		psi.Environment["GAME_PHOTON_PORT"] = PhotonNetwork.relayPort.ToString();
		second = Process.Start(psi);
		other("press Menu/Name");
		other("press Menu/NewCharacter/Create");
		other("press Menu/Multiplayer");
		other("press Menu/MultiplayerPanel/RandomMatch");
	}

	// the first to look for a match waits in its room (this test, or the second program), the other finds it;
	// both ready up in the tower room and go to the duel map
	void duel(bool hostHere = true)
	{
		if (hostHere)
		{
			toRandomMatch();
			Assert.Contains(Status + "Finding opponent...", cmd("show"));
			startSecond();
		}
		else
		{
			startSecond();
			other("wait 1");
			toRandomMatch();
		}
		both(2);
		Assert.True(GOM.multiplayer);
		cmd("press TowerRoom/ReadyButton");
		other("press TowerRoom/ReadyButton");
		both(10);
	}

	static string hp(string show, int team, int unit)
	{
		string key = Hud + "Team" + team + "/Unit" + unit + "/HP: ";
		int i = show.IndexOf(key);
		return i < 0 ? null : show.Substring(i + key.Length, show.IndexOf('\n', i) - i - key.Length);
	}

	[Fact]
	public void AloneFindsNoOpponentAndReturnsToMenu()
	{
		toRandomMatch();
		Assert.Contains(Status + "Finding opponent...", cmd("show"));
		cmd("wait 32");
		Assert.Contains(Status + "No opponent found...", cmd("show"));
		Assert.True(GOM.thisGom == null);
		Assert.False(GOM.multiplayer || PhotonNetwork.connected);
		cmd("press Menu/MultiplayerPanel/RandomMatch");
		Assert.Contains(Status + "Finding opponent...", cmd("show"));
	}

	[Fact]
	public void CancelWhileWaitingDisconnects()
	{
		toRandomMatch();
		Assert.True(PhotonNetwork.inRoom);
		cmd("press Menu/MultiplayerPanel/Cancel");
		Assert.False(PhotonNetwork.connected);
		Assert.True(GOM.thisGom == null);
		Assert.Throws<System.Net.Sockets.SocketException>(() => new System.Net.Sockets.TcpClient("127.0.0.1", PhotonNetwork.relayPort));
	}

	[Fact]
	public void TwoProgramsReachTheSameDuelMapEachMageAtFactionZero()
	{
		duel();
		string map = saveData.currentBattle.mapName;
		Assert.Equal(map, Application.loadedLevelName);
		statsController mine = tracker_gui.unitStats[1 * 5], theirs = tracker_gui.unitStats[40 + 1 * 5];
		Assert.Equal(0, mine.faction);
		Assert.Equal(1, theirs.faction);
		Assert.Equal(tracker_gui.tracker.p1Pos.position, mine.transform.position);
		Assert.Equal(tracker_gui.tracker.p2Pos.position, theirs.transform.position);
		string show = other("show");
		Assert.Equal("Mage 100%", hp(show, 0, 1));
		Assert.NotNull(hp(show, 1, 1));
		Assert.Equal("Your tower 100%", hp(show, 0, 0));	// both towers are made from "playerTower"
		Assert.Equal("Enemy tower 100%", hp(show, 1, 0));
		int tower = tracker_gui.unitStats[0].GetComponent<PhotonView>().viewID;	// the next id allocated is not the tower's
		Assert.NotEqual(tower, GOM.shieldInst("flameShield", mine.transform.position, Quaternion.identity, mine).GetComponent<PhotonView>().viewID);
	}

	// the joiner taps its firebolt; the host casts it for it (it runs the battle) and both see the same damage
	[Fact]
	public void SpellCastOnOneShowsOnTheOtherWithTheSameDamage()
	{
		duel(false);
		Assert.Equal(1, GOM.playerFaction);
		statsController foe = tracker_gui.unitStats[40 + 1 * 5];
		cmd("press " + Hud + "Team1/Unit1");	// the foe's portrait: its target
		cmd("press " + Hud + "CircleFeat");	// a circle from a card: the mana
		both(1);
		cmd("press " + Hud + "Spell1");
		both(3);
		for (int k = 0; k < 40 && foe.cur_hp == foe.max_hp; k++)
		{
			cmd("press " + Hud + "Spell0");	// refused until the mana is there
			both(0.5f);
		}
		both(1);
		Assert.Contains(Hud + "Message: Opponent is casting Firebolt.", other("show"));
		string mine = hp(cmd("show"), 1, 1), theirs = hp(other("show"), 0, 1);
		Assert.NotEqual("Mage 100%", mine);
		Assert.Equal(mine, theirs);
	}

	[Fact]
	public void EndReachesBothWithOppositeResults()
	{
		duel();
		tracker_gui.unitStats[40 + 1 * 5].take_damage(d_type.arcane, 100000f, tracker_gui.unitStats[1 * 5]);
		both(3);
		Assert.Contains(Hud + "Result: Victory!", cmd("show"));
		Assert.Contains(Hud + "Result: Defeat...", other("show"));
		both(6);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Contains("Menu/Play/Label: Play", other("show"));
	}

	// a duel as the second player, ended by the host's message; then a map battle: a spell tapped twice is cancelled
	[Fact]
	public void SpellCancelledInAMapBattleAfterADuelAsTheSecond()
	{
		duel(false);
		Assert.Equal(1, GOM.playerFaction);
		GOM.thisGom.getMsg((int)IOMsg.endgame, false);	// the host's message: the duel is over
		cmd("wait 6");
		TestGame.markerBattle();
		spellcasting_script player = tracker_gui.tracker.playerscript;
		int i = Array.IndexOf(player._hand, spellEnum.firebolt);
		BattleTests.circle(i == 0 ? 1 : 0);
		cmd("press " + Hud + "Team1/Unit0");
		cmd("press " + Hud + "Spell" + i);
		Assert.Equal(i, player.activeSpell[0]);
		TextWriter output = Console.Out, log = new StringWriter();
		Console.SetOut(log);	// the program's output
		cmd("press " + Hud + "Spell" + i);	// tapped again: cancelled
		Console.SetOut(output);
		Assert.Equal(-1, player.activeSpell[0]);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	// the other program's shield and missile arrive as copies (shieldNetInst, missileInstB): the shield must not act as
	// one of its own, the missile only explodes
	[Fact]
	public void ShieldAndMissileFromTheOtherProgramAreOnlyCopies()
	{
		duel();
		GOM.thisGom.shieldNetInst("flameShield", Vector3.zero, Quaternion.identity, 1, 1, 0, -1, -1, -1, 9999);
		Assert.True(GOM.tempGO.GetComponent<shieldScript>().netCopy);
		Assert.Equal(tracker_gui.unitStats[40 + 1 * 5], GOM.tempGO.GetComponent<shieldScript>().casterStats);
		statsController mine = tracker_gui.unitStats[1 * 5];
		TextWriter output = Console.Out, log = new StringWriter();
		Console.SetOut(log);	// the program's output
		GOM.thisGom.missileInstB("demonFire", mine.transform.position + mine.transform.forward * 10 + Vector3.up, 300f, (int)d_type.fire, 20f, 10f, 6f, 1, 1, 0, 0, 1, 0, (int)missileType.straight, (int)spellEnum.demonFire, 9998);
		cmd("wait 2");
		Console.SetOut(output);
		Assert.Null(UnityEngine.Object.FindObjectOfType<missileDebuffAura>());
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.False(mine.fear);
	}
}
