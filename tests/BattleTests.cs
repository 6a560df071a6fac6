// Battle jobs (issue 6), run through the start's scenes and its typed commands: from the tower room's Ready button
// to the end of the battle.
using System.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

public class BattleTests
{
	const string Hud = "BattleUI(Clone)/HUD/";

	static spellcasting_script player { get { return tracker_gui.tracker.playerscript; } }
	static statsController unit(int faction, int position) { return tracker_gui.unitStats[faction * 40 + position * 5]; }

	// a new character with a fire mana vault, a deck of firebolts and infernos, six pacts, into the tower room by the
	// campaign's Blackhall marker (a quest battle) or by an ambush, then Ready: the battle as the player sees it
	internal static void toBattle(bool quest = false, battleType? type = null)
	{
		newCharacter();
		saveData.campaignProgress = quest ? 7 : 5;
		saveData.deck[0].spellChosen[(int)spellEnum.firebolt] = 4;
		saveData.deck[0].spellChosen[(int)spellEnum.inferno] = 4;
		saveData.pactEquipped = new pactEnum[] { pactEnum.orc, pactEnum.goblin1, pactEnum.tiger, pactEnum.orc, pactEnum.kobold, pactEnum.troll };
		saveData.save();
		press("Menu/Play");
		saveData.encounterRate = 0;
		wait(0.1f);
		if(quest)
		{
			tapAt(Object.FindObjectOfType<mapLocation>().transform.position);
			wait(12);
		}
		else
		{
			saveData.encounterRate = 1;
			tapAt(MapScenes.townPosition(1));
			wait(10);
		}
		press("UI/EventPlane/Accept");
		wait(2);
		if(type != null) saveData.currentBattle.type = type.Value;	// as an assassination or eradication quest sets it
		press("TowerRoom/ReadyButton");
		wait(6);
	}

	// the hand slot holding that spell
	static int slot(spellEnum id)
	{
		return System.Array.IndexOf(player._hand, id);
	}

	// a mana circle from that hand slot's card: the mage's mana comes from its circles
	internal static void circle(int slot = 0)
	{
		press(Hud + "CircleFeat");
		wait(1);
		press(Hud + "Spell" + slot);
		wait(2);
	}

	static string message()
	{
		return tracker_gui.tracker.messageLabel.text;
	}

	[Fact]
	public void ReadyStartsTheBattle()
	{
		toBattle(true);
		for(int f = 0; f < 2; f++)
			for(int p = 0; p < 2; p++)
				Assert.False(unit(f, p).dead);
		string s = show();
		for(int i = 0; i < 5; i++)
			Assert.Matches("HUD/Spell" + i + "/Name: (Firebolt|Inferno)", s);
		Assert.Contains(Hud + "Team1/Unit1/HP: " + unit(1, 1).unit_name + " 100%", s);
		float mana = player.cur_mp[0];
		circle();
		Assert.True(player.cur_mp[0] > mana);
		Assert.Contains(Hud + "Mana0/Amount: " + (int)player.cur_mp[0] + "/20", show());
	}

	[Fact]
	public void CastFromTheHandOnASelectedEnemy()
	{
		toBattle();
		int i = slot(spellEnum.firebolt);
		press(Hud + "Spell" + i);
		Assert.Equal("Firebolt requires 20 fire mana to cast.", message());
		circle(i == 0 ? 1 : 0);
		press(Hud + "Spell" + i);
		Assert.Equal("Please select a target other than yourself.", message());
		press(Hud + "Team1/Unit0");
		Assert.Equal(new int[] { 1, 0 }, tracker_gui.tracker.unitSelected);
		press(Hud + "Spell" + i);
		wait(3);
		Assert.True(player.cur_mp[0] < 10);
		Assert.True(unit(1, 0).cur_hp < unit(1, 0).max_hp);
		Assert.True(player.CDtimer[i] > 0);	// a new card charging in its place
	}

	// a counterspell on the player (the foe mage casts it): the next spell fizzles and its card stays in the hand
	[Fact]
	public void CounteredSpellFizzlesAndItsCardStays()
	{
		toBattle(true);
		spellcasting_script foe = unit(1, 1).spcasting;
		foe.enabled = false;
		foe.activeSpell[0] = 0;
		foe.gameObject.AddComponent<spell_script>().setup(spellEnum.counterspell, foe, 0, tracker_gui.tracker, 20, 1f);
		wait(0.1f);
		int i = slot(spellEnum.firebolt);
		circle(i == 0 ? 1 : 0);
		press(Hud + "Team1/Unit1");
		press(Hud + "Spell" + i);
		wait(0.5f);
		Assert.Equal("Firebolt fizzles.", message());
		Assert.Equal(-1, player.activeSpell[0]);
		Assert.Equal(spellEnum.firebolt, player._hand[i]);
		Assert.Equal(0, player.CDtimer[i]);
		Assert.Equal(unit(1, 1).max_hp, unit(1, 1).cur_hp);
	}

	// a deck of 50 cards drawn to its end leaves the hand slot empty
	[Fact]
	public void FullDeckIsDrawnToItsEnd()
	{
		newCharacter();
		markerBattle(Enumerable.Range(1, 13).Select(n => (spellEnum)n).ToArray());
		for(int k = 0; k < 45; k++)
			player.drawCard(0);
		Assert.NotEqual(spellEnum.none, player._hand[0]);
		player.drawCard(0);
		Assert.Equal(spellEnum.none, player._hand[0]);
	}

	// Master Alchemist's extra quicksilver mana, and Lunatic Dawn's spell charged from both pools in its casting time
	[Fact]
	public void AlchemistManaAndLunaticDawnCharging()
	{
		newCharacter();
		saveData.feat.Add(featEnum.quicksilverFeat2);
		saveData.feat.Add(featEnum.lunaticDawn);
		artifact vial = new artifact();
		vial.ability.Add(new artifactAbility(artiAbilityType.enableQuicksilver, 20f));
		saveData.equippedArti[1] = vial;
		markerBattle(spellEnum.inferno);
		Assert.Equal(20f, player.max_mp[7]);
		circle(0);
		press(Hud + "Team1/Unit1");
		press(Hud + "Spell1");
		wait(0.5f);
		Assert.Equal(1, player.activeSpell[0]);	// inferno charges for 2 seconds
		wait(2);
		Assert.Equal(-1, player.activeSpell[0]);
		Assert.True(player.cur_mp[0] + player.cur_mp[7] < 10);
	}

	// One for All: a new mana circle heals the living pacts
	[Fact]
	public void OneForAllCircleHealsTheLivingPacts()
	{
		newCharacter();
		saveData.feat.Add(featEnum.oneForAll);
		saveData.pactEquipped = new pactEnum[] { pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc };
		markerBattle(spellEnum.firebolt, spellEnum.inferno);
		unit(1, 1).spcasting.enabled = false;
		circle();
		press(Hud + "Team0/Unit2");
		wait(3);
		statsController orc = unit(0, 2);
		orc.ai_script.stop_ai();
		float healed = 0;
		orc.healEvent += (s, amount) => healed += amount;
		wait(18);
		Transform m = unit(0, 1).transform;
		tapAt(m.position + m.forward * 15 + m.right * 20);
		wait(8);
		circle();
		Assert.Equal(2, player.manaCirlceList.Count);
		Assert.True(healed > 0);
	}

	[Fact]
	public void SummonedPactAppearsAndFights()
	{
		toBattle();
		int summons = 0;
		tracker_gui.summonEvent += (f, p) => summons += f == 0 ? 1 : 0;
		circle();
		press(Hud + "Team0/Unit2");
		Assert.Equal("Summoning: Orc...", message());
		wait(3);
		statsController orc = unit(0, 2);
		Assert.False(orc.dead);
		Assert.True(orc.gameObject.activeInHierarchy);
		Assert.Equal(1, summons);
		Assert.Contains(Hud + "Team0/Unit2/HP: Orc", show());
		float z = orc.transform.position.z;
		wait(15);
		Assert.True(orc.transform.position.z > z + 5 || orc.cur_hp < orc.max_hp);
	}

	[Fact]
	public void ManaCircleRaisesTheCapAndRefusesOneTooClose()
	{
		toBattle();
		press(Hud + "CircleFeat");
		wait(1);
		press(Hud + "Spell0");
		wait(2);
		Assert.Equal(20f, player.max_mp[0]);
		Assert.Equal(0, player.boostedElement);
		wait(21);
		press(Hud + "CircleFeat");
		Assert.StartsWith("too close.", message());
		Assert.Single(player.manaCirlceList);
		Transform m = unit(0, 1).transform;
		tapAt(m.position + m.forward * 15 + m.right * 20);
		wait(8);	// the mage walks to the tapped ground, out of the first circle
		Assert.Equal(-1, player.boostedElement);
		press(Hud + "CircleFeat");
		wait(1);
		press(Hud + "Spell0");
		wait(2);
		Assert.Equal(2, player.manaCirlceList.Count);
		Assert.Equal(40f, player.max_mp[0]);
		tapAt(m.position + m.right * 10);
		wait(3);
		Assert.Equal(-1, player.boostedElement);
		press(Hud + "Mana0");	// back to the nearest fire circle
		wait(3);
		Assert.Equal(0, player.boostedElement);
	}

	[Fact]
	public void PactAndSpellBoostFeats()
	{
		toBattle();
		press(Hud + "SpellFeat");
		wait(0.5f);
		Assert.True(player.spellBoosted);
		press(Hud + "SpellFeat");
		wait(0.5f);
		Assert.False(player.spellBoosted);
		press(Hud + "PactFeat");
		Assert.True(player.pactBoosted);
		Vector3 altar = player.pactAltar.transform.position;
		circle();
		press(Hud + "Team0/Unit2");
		wait(1.1f);
		Assert.True(Vector3.Distance(unit(0, 2).transform.position, altar) < 5);
		wait(2);
		Assert.False(player.pactBoosted);
		Assert.False(tracker_gui.tracker.featButton[1].ready);
	}

	[Fact]
	public void EnemyTowerFallsBattleWonRewardSavedMapShown()
	{
		toBattle(true);
		int gold = saveData.gold, xp = saveData.xp;
		quest q = saveData.currentBattleQuest;
		unit(1, 0).take_damage(d_type.physical, 100000f);
		wait(1);
		Assert.Contains(Hud + "Result: Victory! Reward: " + q.gold + " coins, " + q.xp + " experience.", show());
		wait(6);
		Assert.Null(tracker_gui.tracker);
		Assert.True(EngineHost.FindByPath("UI/UIPlane").activeInHierarchy);
		Assert.Equal(xp + q.xp, saveData.xp);
		saveData.gold = 0;
		saveData.load();
		Assert.Equal(gold + q.gold, saveData.gold);
	}

	[Fact]
	public void PlayerMageFallsBattleLostMapShown()
	{
		toBattle();
		int gold = saveData.gold;
		unit(0, 1).take_damage(d_type.physical, 100000f);
		wait(1);
		Assert.Contains(Hud + "Result: Defeat...", show());
		wait(6);
		Assert.True(EngineHost.FindByPath("UI/UIPlane").activeInHierarchy);
		Assert.Equal(gold, saveData.gold);
	}

	[Fact]
	public void SummonatorLeaderFallsAssassinationWon()
	{
		toBattle(true, battleType.assassinate);
		statsController leader = tracker_gui.tracker.aiSummonator.leader;
		Assert.False(leader.dead);
		leader.take_damage(d_type.physical, 100000f);
		wait(1);
		Assert.Contains(Hud + "Result: Victory!", show());
	}

	[Fact]
	public void EradicationWonOnlyWhenLeaderAndSummonsAreDead()
	{
		toBattle(true, battleType.eradicate);
		int summons = 0;
		tracker_gui.summonEvent += (f, p) => summons += f;
		for(int t = 0; t < 60 && summons == 0; t++) wait(1);	// the enemy summons a pact
		Assert.True(summons > 0);
		tracker_gui.tracker.aiSummonator.leader.take_damage(d_type.physical, 100000f);
		wait(1);
		Assert.DoesNotContain("Victory", show());
		for(int i = 50; i < 80; i++)
			if(tracker_gui.unitStats[i] != null) tracker_gui.unitStats[i].take_damage(d_type.physical, 100000f);
		wait(1);
		Assert.Contains(Hud + "Result: Victory!", show());
	}

	[Fact]
	public void SiegeSummonatorBringsTheEnemyArmyTowerStillTaken()
	{
		toBattle();	// this ambush is a siege: no enemy mage
		Assert.Equal(battleType.siege, saveData.currentBattle.type);
		wait(15);
		Assert.Contains(Hud + "Team1/Unit2/HP: Militia 100%", show());
		Assert.True(Vector3.Distance(unit(1, 2).transform.position, unit(0, 1).transform.position) < 5);
		Assert.True(unit(0, 1).cur_hp < unit(0, 1).max_hp);
		unit(1, 0).take_damage(d_type.physical, 100000f);
		wait(1);
		Assert.Contains(Hud + "Result: Victory!", show());
	}
}
