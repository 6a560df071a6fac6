// Unit and enemy-mage fights (issue 8), in the start's battle: units come in through the summoning lights as the
// mages bring them; the AI, weapons and missiles run on the frame loop.
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static TestGame;

public class UnitTests
{
	// a new character with six pacts, by the Blackhall campaign marker into the tower room, then Ready
	static void toBattle(params pactEnum[] pacts)
	{
		newCharacter();
		saveData.pactEquipped = pacts;
		markerBattle(spellEnum.firebolt);
	}

	static void battle(params pactEnum[] pacts)
	{
		toBattle(pacts);
		// The enemy mage's AI caster is disabled so it neither casts nor summons during these
		// fights.
		mage(1).GetComponent<ai_spellcasting>().enabled = false;	// the enemy mage stays out of it
	}

	/// <summary>
	/// The mage is position 1 (index faction × 40 + 5), and the tower is position 0.
	/// </summary>
	static statsController mage(int faction) { return tracker_gui.unitStats[faction * 40 + 5]; }
	static statsController tower(int faction) { return tracker_gui.unitStats[faction * 40]; }

	/// <summary>
	/// Counts summons across all calls. It is static, so it keeps counting between tests.
	/// </summary>
	static int light;

	// a point `ahead` metres from that side's tower towards the other tower (80 m away), `side` metres to its right
	static Vector3 at(int faction, float ahead, float side = 0)
	{
		Vector3 b = tracker_gui.baseLocation[faction].position, d = (tracker_gui.baseLocation[1 - faction].position - b).normalized;
		// Cross(up, d) points to the right of the line between the towers. For example, at(0, 40,
		// 3) is 40 m towards the enemy and 3 m to the right.
		return b + d * ahead + Vector3.Cross(Vector3.up, d) * side;
	}

	static float ahead(statsController s)
	{
		// Gives 0 at the unit's own base and 80 at the enemy base, taking the towers as 80 m
		// apart.
		return 80 - Vector3.Distance(s.transform.position, tracker_gui.baseLocation[1 - s.faction].position);
	}

	// the preloaded unit of that slot brought in by a summoning light, as the mages' summons do
	static statsController summon(int faction, int position, Vector3 pos, ai type)
	{
		statsController s = tracker_gui.unitStats[faction * 40 + position * 5];
		// Sets both the current and base types. The charm test expects ai_type to be back at
		// attacker once the charm ends.
		s.ai_type = s.base_ai_type = type;
		// The six lights are used in turn, so the seventh summon reuses light 0.
		summonLights l = tracker_gui.tracker.summonLights[light++ % 6];
		l.move(pos);
		l.setup(pactDb.id[(int)s.id].prefab, 1f, faction, position, 0);
		return s;
	}

	[Fact]
	public void AttackerWalksToNearestEnemyAndHitsItUntilItDies()
	{
		battle(pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc);
		statsController orc = summon(0, 2, at(0, 30), ai.attacker);
		statsController near = summon(1, 2, at(0, 40, 3), ai.defender);
		statsController far = summon(1, 3, at(0, 46, -12), ai.defender);
		wait(1.2f);
		near.ai_script.stop_ai();
		far.ai_script.stop_ai();
		// Waiting 1.2 s lets the units arrive before their AI is stopped. Near is cut to 30 HP so
		// it dies quickly.
		near.cur_hp = near.max_hp = 30;
		wait(2);
		// Near is about 10.4 m from the orc (10 ahead, 3 aside), and far is 20 m away (16 ahead,
		// 12 aside), so near must be the target.
		Assert.Equal(near.transform, orc.ai_script.target);
		// Waits at most 25 s for the kill.
		for(int i = 0; i < 50 && !near.dead; i++)
			wait(0.5f);
		Assert.True(near.dead);
		Assert.True(Vector3.Distance(orc.transform.position, near.transform.position) < 4);
		// The orc is unhurt because both defenders' AI was stopped.
		Assert.True(orc.cur_hp == orc.max_hp);
		Assert.Equal(far.max_hp, far.cur_hp);
	}

	[Fact]
	public void DefenderHoldsNearItsBaseWhileAnAttackerMarches()
	{
		battle(pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc);
		statsController def = summon(0, 2, at(0, 6, -4), ai.defender);
		statsController atk = summon(0, 3, at(0, 6, 4), ai.attacker);
		wait(15);
		// After 15 s the defender is still within 21 m of its tower, while the attacker is more
		// than 40 m forward.
		Assert.True(Vector3.Distance(def.transform.position, tower(0).transform.position) < 21);
		Assert.True(ahead(atk) > 40);
	}

	[Fact]
	public void SiegerGoesForTheEnemyTower()
	{
		battle(pactEnum.troll, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc);
		statsController s = summon(0, 2, at(0, 10), ai.sieger);
		wait(3);
		Assert.Equal(tower(1).transform, s.ai_script.target);
		wait(30);
		Assert.True(tower(1).cur_hp < tower(1).max_hp);
		// The sieger damaged the enemy tower and left the enemy mage untouched.
		Assert.Equal(mage(1).max_hp, mage(1).cur_hp);
	}

	[Fact]
	public void CharmedUnitFightsItsOwnSideAndReturnsWhenTheCharmEnds()
	{
		battle(pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc);
		statsController orc = summon(0, 2, at(0, 30), ai.attacker);
		statsController friend = summon(0, 3, at(0, 30, 2), ai.defender);
		wait(1.2f);
		friend.ai_script.stop_ai();
		// The orc is charmed with a value of 8. At 6 s it is attacking its friend, and by 10 s it
		// is an attacker again.
		orc.gameObject.AddComponent<AIBuff>().setup(ai.charmed, 8, 0, spellEnum.special, null);
		wait(6);
		Assert.Equal(friend.transform, orc.ai_script.target);
		Assert.True(friend.cur_hp < friend.max_hp);
		wait(4);
		Assert.Equal(ai.attacker, orc.ai_type);
		float hp = friend.cur_hp;
		wait(6);
		// After the charm, the friend takes no more damage and the orc marches on.
		Assert.Equal(hp, friend.cur_hp);
		Assert.True(ahead(orc) > 40);
	}

	[Fact]
	public void RangedUnitShootsMissiles()
	{
		battle(pactEnum.ranger, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc);
		statsController r = summon(0, 2, at(0, 30), ai.defender);
		statsController foe = summon(1, 2, at(0, 40), ai.defender);
		wait(1.2f);
		foe.ai_script.stop_ai();
		int shots = 0;
		// Forty checks over 10 s. A missile seen at several checks counts each time, but only a
		// count above zero matters.
		for(int i = 0; i < 40; i++)
		{
			wait(0.25f);
			foreach(missileScript m in Object.FindObjectsOfType<missileScript>())
				if(m.caster == r) shots++;
		}
		Assert.True(shots > 0);
		Assert.True(foe.cur_hp < foe.max_hp);
		// The ranger stays more than 5 m from its target.
		Assert.True(Vector3.Distance(r.transform.position, foe.transform.position) > 5);
	}

	[Fact]
	public void EnemyMageCastsItsSpellsAndSummonsItsPacts()
	{
		toBattle(pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc, pactEnum.orc);
		HashSet<string> said = new HashSet<string>();
		// Polls for up to 60 s, stopping early if the tracker becomes null.
		for(int i = 0; i < 120 && tracker_gui.tracker != null; i++)
		{
			said.Add(tracker_gui.tracker.messageLabel.text);
			wait(0.5f);
		}
		string name = mage(1).unit_name;
		Assert.Contains(said, t => t.StartsWith(name + " is casting "));
		Assert.Contains(said, t => t.StartsWith(name + " is summoning: "));
		int summoned = 0;
		// Counts entries 10 to 15 of unit_summoned.
		for(int p = 2; p < 8; p++)
			if(tracker_gui.unit_summoned[8 + p]) summoned++;
		Assert.True(summoned > 0);
	}

	[Fact]
	public void NoUnitAttacksItsOwnSide()
	{
		toBattle(pactEnum.orc, pactEnum.goblin1, pactEnum.tiger, pactEnum.orc, pactEnum.kobold, pactEnum.troll);
		List<string> wrong = new List<string>();
		int hits = 0;
		for(int i = 0; i < 80; i++)
			if(tracker_gui.unitStats[i] != null)
				tracker_gui.unitStats[i].onMeleeHurt += (a, v, t, d) => { hits++; if(a.faction == v.faction) wrong.Add(a.unit_name + " hit " + v.unit_name); };
		ai[] types = { ai.attacker, ai.defender, ai.bodyguard, ai.assassin, ai.sieger, ai.attacker };
		for(int p = 2; p < 8; p++)
			summon(0, p, at(0, 30, -10 + 4 * p), types[p - 2]);
		wait(40);
		// A hit count above zero shows the fights actually happened, so the empty list is
		// meaningful.
		Assert.True(hits > 0);
		Assert.Empty(wrong);
	}
}
