// World map, town and tower-room jobs (issues 4 and 5), run through the start's scenes and its typed commands.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// Each test starts a fresh character through toMap or toRoom, drives the game only through press,
/// tap and TestGame.Cmd strings, then checks saveData and the text that show() gives, one "path:
/// text" entry per line.
/// </summary>
public class MapTests
{
	/// <summary>
	/// Prefix of the town scene's UI objects; the HUD, Tavern, Dojo, Academy, Barracks and Workshop
	/// paths below are appended to it.
	/// </summary>
	const string Town = "Town/townUI(Clone)/";

	/// <summary>
	/// True only when an object exists at that path and is active in the hierarchy, so an absent
	/// path gives false instead of failing.
	/// </summary>
	static bool active(string path)
	{
		GameObject go = EngineHost.FindByPath(path);
		return go != null && go.activeInHierarchy;
	}

	// a new character (1000 coins, progress 0) in slot 0; set(), then the world map as the saved game opens it
	static void toMap(System.Action set = null)
	{
		newCharacter();
		// set runs after newCharacter and before save, so whatever it changes in saveData is what
		// Menu/Play opens; the permit test moves towerV3 to town 15 here, for example.
		if (set != null)
			set();
		saveData.save();
		press("Menu/Play");
		saveData.encounterRate = 0;	// no ambush unless a test asks for one
		TestGame.Cmd("wait 0.1");
	}

	// a tap on the screen point that show gives for that object
	static void tap(string path)
	{
		// show lists a tappable object as a line "path: tap X Y" with whole-number coordinates;
		// the escaped path between ^ and ": tap" under multiline mode matches that object's own
		// line only, and group 1, e.g. "412 230", becomes the command "tap 412 230".
		Match m = Regex.Match(show(), "(?m)^" + Regex.Escape(path) + ": tap ([0-9]+ [0-9]+)$");
		// Fails with the path in the message when show lists no tap point for it, so no command is
		// sent for a missing object.
		Assert.True(m.Success, path + " has no tap point");
		TestGame.Cmd("tap " + m.Groups[1].Value);
	}

	static void travel(int town)
	{
		// The town's name is its object name under WorldMap/Towns, so the index picks which map
		// icon is tapped.
		tap("WorldMap/Towns/" + miniMapController.thisCon.towns[town].name);
		// The tests expect the walk to a neighbouring town to end within these 7 seconds; the
		// marker walks further down wait longer.
		TestGame.Cmd("wait 7");
	}

	// into town 0 (Ashlake: dojo, academy, tavern) from where the tower stands
	static void enterAshlake()
	{
		travel(0);
		// The town HUD must be open here, so a refused entry or an ambush fails in this helper
		// rather than later in the calling test.
		Assert.True(active(Town + "HUD"));
	}

	[Fact]
	public void MapOpensWithDateAndCoin()
	{
		toMap();
		string s = show();
		// The date text keeps the game's own run of spaces between the year and the month.
		Assert.Contains("UI/UIPlane/Date: Year 1     Month 1 Day 1", s);
		Assert.Contains("UI/UIPlane/Coins: Coins: 1000", s);
	}

	[Fact]
	public void TravelToNeighbourPassesDaysAndEntersTown()
	{
		toMap();
		travel(1);
		// A trip to a neighbour costs at least two days.
		Assert.True(saveData.time >= 2);
		Assert.Equal(1, worldMapTower.currentTown.townID);
		Assert.True(active(Town + "HUD/BarracksButton"));
		Assert.False(active("WorldMap"));
		int days = saveData.time;
		// load must succeed and give back the day count and the tower at town 1's position as they
		// were on arrival.
		Assert.True(saveData.load());
		Assert.Equal(days, saveData.time);
		Assert.Equal(MapScenes.townPosition(1), saveData.towerV3);
	}

	[Fact]
	public void NationTownWithoutPermitRefuses()
	{
		// The tower starts at town 15 and the trip goes to town 16, which refuses a character
		// without a permit.
		toMap(() => saveData.towerV3 = MapScenes.townPosition(15));
		travel(16);
		Assert.Contains("UI/AlertPanel/Text: \"You don't have the permit to enter our cities.\"", show());
		Assert.True(active("WorldMap"));
		// Pressing the alert closes it; the world map stays active throughout.
		press("UI/AlertPanel");
		Assert.False(mapAlertPanel.alerting);
	}

	[Fact]
	public void ChestInTownGivesCoins()
	{
		toMap();
		enterAshlake();
		tap("Town/Square/Chest");
		Assert.Matches("HUD/PopUp: You found [0-9]+ coins from a Chest", show());
		// The found amount isn't fixed: from the starting 1000, gold must land between 1050 and
		// 1300, a find of 50 to 300 coins.
		Assert.InRange(saveData.gold, 1050, 1300);
		Assert.Contains(Town + "HUD/Coins: Coins: " + saveData.gold, show());
	}

	[Fact]
	public void TavernListsQuestsAndAcceptsOne()
	{
		toMap();
		enterAshlake();
		int offered = worldMapTower.currentTown.quests.Count;
		// Ashlake offers between 3 and 7 quests; quests[0] is the item the tavern shows first.
		Assert.InRange(offered, 3, 7);
		press(Town + "HUD/TavernButton");
		string title = worldMapTower.currentTown.quests[0].title;
		Assert.Contains(Town + "Tavern/Item: " + title, show());
		press(Town + "Tavern/Accept");
		Assert.Single(saveData.quests);
		Assert.Equal(title, saveData.quests[0].title);
		// Accepting moves the quest from the town's list into saveData.quests, leaving one fewer
		// on offer.
		Assert.Equal(offered - 1, worldMapTower.currentTown.quests.Count);
		Assert.NotNull(worldMapTower.currentTown.getNeighbor(100));	// past the map: a town of the last ring found
	}

	[Fact]
	public void DojoTeachesFeatForSkillPointsAndRefusesMissingPrerequisite()
	{
		// Six skill points: Wizard Training's 5 SP leaves 1, checked at the end.
		toMap(() => saveData.skillpoints = 6);
		enterAshlake();
		press(Town + "HUD/DojoButton");
		Assert.Contains(Town + "HUD/SP: SP: 6", show());
		press(Town + "Dojo/Right");
		press(Town + "Dojo/Right");
		press(Town + "Dojo/Learn");	// Elemental Guard needs a training
		Assert.Contains(Town + "Dojo/Info: You can't learn this yet.", show());
		// The refused feat spends nothing and adds nothing to saveData.feat.
		Assert.Empty(saveData.feat);
		press(Town + "Dojo/Left");
		press(Town + "Dojo/Left");
		press(Town + "Dojo/Learn");	// Wizard Training: 5 SP
		Assert.Equal(new[] { featEnum.wizardTraining }, saveData.feat);
		Assert.Equal(1, saveData.skillpoints);
		Assert.Contains(Town + "HUD/SP: SP: 1", show());
	}

	[Fact]
	public void AcademyStudyCostsCoinAndRefusesTooLittle()
	{
		toMap();
		enterAshlake();
		press(Town + "HUD/AcademyButton");
		Assert.Contains(Town + "Academy/Room0: Public Area", show());
		// The Public Area study takes all 1000 starting coins, leaving 0.
		press(Town + "Academy/Room0");
		Assert.Equal(0, saveData.gold);
		Assert.Matches("Academy/PopUp: (Your study yields a new spell|Unfortunately)", show());
		press(Town + "Academy/PopUp");
		// With 0 coins left, a second study is refused.
		press(Town + "Academy/Room0");
		Assert.Contains(Town + "Academy/PopUp: You can't afford this.", show());
	}

	[Fact]
	public void BarracksHiresPact()
	{
		toMap();
		travel(1);
		press(Town + "HUD/BarracksButton");
		press(Town + "Barracks/Hire");
		// Town 1's barracks hires a kobold: one rented, and gold below the starting 1000.
		Assert.Equal(1, saveData.pactRented[(int)pactEnum.kobold]);
		Assert.True(saveData.gold < 1000);
		Assert.Contains(Town + "Barracks/Info: " + pactDb.id[(int)pactEnum.kobold].name + " joins you.", show());
	}

	[Fact]
	public void WorkshopSellsArtifact()
	{
		// Gold is set high so the first stock item's price can be paid; town 10 is the workshop
		// town used.
		toMap(() => saveData.gold = 100000);
		travel(10);
		press(Town + "HUD/WorkshopButton");
		string item = worldMapTower.currentTown.artiShop.stock[0].name;
		press(Town + "Workshop/Buy");
		Assert.Equal(item, saveData.artifacts[1].name);	// after the start's mana vault
		Assert.True(saveData.gold < 100000);
	}

	[Fact]
	public void LeaveReturnsToMap()
	{
		toMap();
		enterAshlake();
		press(Town + "HUD/LeaveButton");
		Assert.True(active("WorldMap"));
		Assert.False(active("Town"));
		// Leaving also clears saveData.menuMode.
		Assert.False(saveData.menuMode);
	}

	[Fact]
	public void QuestFailsWhenDaysRunOut()
	{
		toMap();
		enterAshlake();
		press(Town + "HUD/TavernButton");
		press(Town + "Tavern/Accept");
		press(Town + "HUD/LeaveButton");
		// One day left: the trip to town 1 takes at least two days, so the quest runs out and is
		// dropped.
		saveData.quests[0].dayLeft = 1;
		travel(1);
		Assert.Empty(saveData.quests);
	}

	// the campaign's Blackhall marker (progress 7): decline goes back to the map, accept to the tower room
	[Fact]
	public void MarkerOpensEventWindowDeclineAndAccept()
	{
		// Progress 7 puts the Blackhall marker on the map as mapBattleQ(Clone).
		toMap(() => saveData.campaignProgress = 7);
		tap("mapBattleQ(Clone)");
		TestGame.Cmd("wait 10");
		Assert.Contains("UI/EventPlane/Title: Orc at Blackhall", show());
		press("UI/EventPlane/Decline");
		Assert.False(active("UI/EventPlane"));
		// Declining closes the window and leaves the tower at town 0's position, where it started.
		Assert.Equal(MapScenes.townPosition(0), worldMapTower.tower.transform.position);
		tap("mapBattleQ(Clone)");
		TestGame.Cmd("wait 10");
		press("UI/EventPlane/Accept");
		TestGame.Cmd("wait 2");
		Assert.True(active("TowerRoom"));
		enemy e = mageList.id[28];
		// The battle's enemy units equal that mageList entry's pacts yet are a separate array
		// object.
		Assert.Equal(e.pacts, saveData.currentBattle.enemyUnit);
		Assert.NotSame(e.pacts, saveData.currentBattle.enemyUnit);
		Assert.Equal(battlePlot.orcBlackhall, saveData.currentBattle.plot);
	}

	[Fact]
	public void AmbushOnTheRoad()
	{
		toMap();
		// Encounter rate 1 makes the trip to town 1 end in an ambush.
		saveData.encounterRate = 1;
		travel(1);
		Assert.Contains("UI/EventPlane/Title: Ambush!", show());
		// An ambush has no Decline button, is tied to no quest and names a battle map.
		Assert.False(active("UI/EventPlane/Decline"));
		Assert.Null(saveData.currentBattleQuest);
		Assert.NotEqual("", saveData.currentBattle.mapName);
	}

	// a walk to the Blackhall marker from Korshire, cut by an ambush: after its battle no town opens, a tap on the
	// marker opens its event
	[Fact]
	public void AmbushOnAMarkerWalkLeavesTheTowerOnTheRoad()
	{
		toMap(() => saveData.campaignProgress = 7);
		// Town 1, then Leave, so the walk to the marker starts from there.
		travel(1);
		press(Town + "HUD/LeaveButton");
		saveData.encounterRate = 1;
		tap("mapBattleQ(Clone)");
		TestGame.Cmd("wait 3");
		Assert.Contains("UI/EventPlane/Title: Ambush!", show());
		// Back to no encounters so the battle and the walk after it bring no second ambush.
		saveData.encounterRate = 0;
		CampaignTests.win();
		TestGame.Cmd("wait 10");
		// After the ambush battle the tower stays on the road: no town HUD opens.
		Assert.False(active(Town + "HUD"));
		// The marker is still on the map, and a tap on it now opens its own event.
		tap("mapBattleQ(Clone)");
		TestGame.Cmd("wait 10");
		Assert.Contains("UI/EventPlane/Title: Orc at Blackhall", show());
	}

	// a walk to a battle quest's marker on which the quest's days run out ends on the road; Ashlake still opens
	[Fact]
	public void MarkerWalkWhoseQuestRunsOutEndsOnTheRoad()
	{
		toMap();
		enterAshlake();
		miniMapTown ashlake = worldMapTower.currentTown;
		while (!ashlake.quests.Exists(q => q.isBattle()))	// the tavern's quests are rerolled on each entry
		{
			press(Town + "HUD/LeaveButton");
			enterAshlake();
		}
		press(Town + "HUD/TavernButton");
		// Steps right through the tavern list until the shown item's text contains " near ".
		while (!Regex.IsMatch(show(), "Tavern/Item: .* near "))
			press(Town + "Tavern/Right");
		press(Town + "Tavern/Accept");
		press(Town + "HUD/LeaveButton");
		// One day left, so the quest runs out during the walk to its marker, mapBattle(Clone).
		saveData.quests[0].dayLeft = 1;
		tap("mapBattle(Clone)");
		TestGame.Cmd("wait 12");
		Assert.Empty(saveData.quests);
		Assert.DoesNotContain("UI/EventPlane/Title", show());
		Assert.False(active(Town + "HUD"));
		// The walk ends with no town entered, yet currentTown is still Ashlake.
		Assert.Same(ashlake, worldMapTower.currentTown);
		tap("WorldMap/Towns/" + ashlake.name);	// a longer walk than from a town
		TestGame.Cmd("wait 12");
		Assert.True(active(Town + "HUD"));
	}

	// the tower room as an accepted ambush opens it
	static void toRoom(System.Action set = null)
	{
		// set reaches toMap, so room tests can change the save before Play.
		toMap(set);
		saveData.encounterRate = 1;
		travel(1);
		// Accepting the ambush met on the trip to town 1 opens the tower room.
		press("UI/EventPlane/Accept");
		TestGame.Cmd("wait 2");
		Assert.True(active("TowerRoom"));
	}

	[Fact]
	public void RoomPanelsSwitch()
	{
		toRoom();
		press("TowerRoom/SummonsButton");
		Assert.True(active("TowerRoom/Summons"));
		press("TowerRoom/SpellsButton");
		Assert.True(active("TowerRoom/Spells"));
		Assert.False(active("TowerRoom/Summons"));
		press("TowerRoom/ArtifactsButton");
		Assert.True(active("TowerRoom/Artifacts"));
		// A second press of the Artifacts button hides its panel again.
		press("TowerRoom/ArtifactsButton");
		Assert.False(active("TowerRoom/Artifacts"));
	}

	[Fact]
	public void SpellAddedAndDroppedWithinLimits()
	{
		// Owned copies: spell 9 six times, spells 10 and 17 once each; Browser Spell0 and Spell1
		// show spells 9 and 10.
		toRoom(() => { saveData.spellOwned[9] = 6; saveData.spellOwned[10] = 1; saveData.spellOwned[17] = 1; });
		// chosen is the current deck's array, read again after each press.
		int[] chosen = saveData.deck[saveData.deckIdx].spellChosen;
		press("TowerRoom/SpellsButton");
		press("TowerRoom/Spells/Browser/Spell1");
		press("TowerRoom/Spells/Add");
		press("TowerRoom/Spells/Add");	// owns one
		Assert.Equal(1, chosen[10]);
		press("TowerRoom/Spells/Browser/Spell0");
		for (int i = 0; i < 5; i++)
			press("TowerRoom/Spells/Add");	// four copies at most
		// Five Adds stop at four copies though six are owned.
		Assert.Equal(4, chosen[9]);
		// Deck 5/50 counts 4 of spell 9 plus 1 of spell 10; Count 2 is the 6 owned less the 4
		// chosen.
		Assert.Contains("TowerRoom/Spells/DeckCount: Deck: 5/50", show());
		Assert.Contains("TowerRoom/Spells/Browser/Spell0/Count: 2", show());
		press("TowerRoom/Spells/Drop");
		Assert.Equal(3, chosen[9]);
		TestGame.Cmd("drag TowerRoom/Spells -100 0");	// the browser scrolls one spell: 10 to 17
		press("TowerRoom/Spells/Browser/Spell7");
		press("TowerRoom/Spells/Add");
		Assert.Equal(1, chosen[17]);
	}

	[Fact]
	public void PactEquippedToSlotAndTakenBack()
	{
		toMap();
		travel(1);
		press(Town + "HUD/BarracksButton");
		press(Town + "Barracks/Hire");	// a Kobold
		press(Town + "HUD/LeaveButton");
		saveData.encounterRate = 1;
		// The ambush on the way back to town 0 opens the tower room with the hired kobold on the
		// roster.
		travel(0);
		press("UI/EventPlane/Accept");
		TestGame.Cmd("wait 2");
		press("TowerRoom/SummonsButton");
		// An empty reply from Cmd is expected for the drag; roster Unit0 onto Slot0 equips the
		// kobold and counts it as spent.
		Assert.Equal("", TestGame.Cmd("drag TowerRoom/Summons/Unit0 TowerRoom/Summons/Slot0"));
		Assert.Equal(pactEnum.kobold, saveData.pactEquipped[0]);
		Assert.Equal(1, saveData.pactSpent[(int)pactEnum.kobold]);
		Assert.Contains("TowerRoom/Summons/Slot0: sprite kobold", show());
		// Dragging the slot 300 points away takes the pact back: slot none, spent 0, roster
		// quantity 1 again.
		Assert.Equal("", TestGame.Cmd("drag TowerRoom/Summons/Slot0 300 0"));
		Assert.Equal(pactEnum.none, saveData.pactEquipped[0]);
		Assert.Equal(0, saveData.pactSpent[(int)pactEnum.kobold]);
		Assert.Contains("TowerRoom/Summons/Unit0/Qty: 1", show());
	}

	[Fact]
	public void ArtifactEquipped()
	{
		artifact ring = new artifact();
		ring.name = "Fireproof Talisman";
		ring.ability.Add(new artifactAbility(artiAbilityType.resistFire, 5f));
		toRoom(() => saveData.artifacts.Add(ring));
		press("TowerRoom/ArtifactsButton");
		press("TowerRoom/Artifacts/Right");	// past the start's mana vault
		Assert.Contains("TowerRoom/Artifacts/Item: Fireproof Talisman", show());
		press("TowerRoom/Artifacts/Equip");
		// Equip puts the ring in equippedArti slot 1.
		Assert.Equal("Fireproof Talisman", saveData.equippedArti[1].name);
		press("TowerRoom/ReadyButton");
		TestGame.Cmd("wait 6");
		Assert.Equal(0.05f, tracker_gui.tracker.playerscript.stats.dmgResist[1], 3);	// its 5% fire resistance, once
	}

	[Fact]
	public void TutorialDialogueAdvancesOnPress()
	{
		newCharacter();
		press("Menu/TutorialPanel/Page1/Next");
		press("Menu/TutorialPanel/Page2/Next");
		press("Menu/TutorialPanel/Page3/Start");
		TestGame.Cmd("wait 1");
		Assert.Contains("TowerRoom/Dialogue/Text: You need to learn how to build your own Summon Deck and Spell Deck.", show());
		// The Summons button stays hidden until the next dialogue line asks for it.
		Assert.False(active("TowerRoom/SummonsButton"));
		press("TowerRoom/Dialogue");
		TestGame.Cmd("wait 1");
		Assert.Contains("TowerRoom/Dialogue/Text: [00FFFF]Tap on the \"Summons\" button.[-]", show());
		Assert.True(active("TowerRoom/SummonsButton"));
	}
}
