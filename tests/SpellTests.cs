// Spell jobs (issue 7), in the start's battle: each spell is cast by the player's mage through spell_script, as the
// hand does, and its effect is read off the units.
using UnityEngine;
using Xunit;
using static TestGame;

public class SpellTests
{
	const string Hud = "BattleUI(Clone)/HUD/";

	static spellcasting_script player { get { return tracker_gui.tracker.playerscript; } }
	/// <summary>
	/// unitStats holds 40 entries per faction and 5 per position. For example, unit(1, 1) is index
	/// 45, the enemy mage.
	/// </summary>
	static statsController unit(int faction, int position) { return tracker_gui.unitStats[faction * 40 + position * 5]; }

	// the campaign's quest battle (BattleTests), the enemy mage kept from casting
	static void toBattle()
	{
		BattleTests.toBattle(true);
		// With its caster disabled, the enemy mage's own spells cannot change the HP the tests
		// read.
		unit(1, 1).spcasting.enabled = false;
	}

	// the player casts the spell from hand slot 0 at the selected unit (a held spell stays held until release)
	static void cast(spellEnum sp, int element = 0)
	{
		// The element's pool is filled to 200 so the spell's cost never blocks it.
		player.max_mp[element] = player.cur_mp[element] = 200;
		// Marks hand slot 0 as held. Channelled spells keep running until a test sets
		// activeSpell[0] to -1, as the Disintegrate and Thunderstorm tests do.
		player.activeSpell[0] = 0;
		// The spell script is attached directly, with the cost from spellMP, instead of going
		// through the hand's buttons.
		player.gameObject.AddComponent<spell_script>().setup(sp, player, 0, tracker_gui.tracker, sp.spellMP(), 1f);
		TestGame.Cmd("wait 0.02");
	}

	/// <summary>
	/// Total HP missing over living units. Null and dead units are skipped, so a unit that dies
	/// drops out of the sum.
	/// </summary>
	static float lost()
	{
		float sum = 0;
		foreach(statsController u in tracker_gui.unitStats)
			if(u != null && !u.dead) sum += u.max_hp - u.cur_hp;
		return sum;
	}

	[Fact]
	public void JokulhaupTicksTwoFrostDamageOverFourSeconds()
	{
		toBattle();
		statsController mage = unit(0, 1);
		float hp = mage.cur_hp;
		cast(spellEnum.jokulhaup);
		// Traced: 50 damage at once, 150 by 2 s, 200 by 5 s, and then the DOTbuff is gone.
		Assert.Equal(hp - 50, mage.cur_hp, 1);
		Assert.NotNull(mage.GetComponent<DOTbuff>());
		wait(2);
		Assert.Equal(hp - 150, mage.cur_hp, 1);
		wait(3);
		Assert.Equal(hp - 200, mage.cur_hp, 1);
		Assert.Null(mage.GetComponent<DOTbuff>());
	}

	[Fact]
	public void GiantGrowthGrowsForTwentySecondsAndOnlyAStrongDispelEndsIt()
	{
		toBattle();
		statsController mage = unit(0, 1);
		float max = mage.max_hp;
		// Pressing the player's own mage portrait makes it the target.
		press(Hud + "Team0/Unit1");
		cast(spellEnum.giantGrowth);
		wait(1.5f);
		// Growth adds 300 max HP and doubles the height scale to 2.
		Assert.Equal(max + 300, mage.max_hp, 1);
		Assert.Equal(2f, mage.myTrans.localScale.y, 2);
		// By 20.5 s the HP bonus is gone, and by 22 s the scale is back to 1.
		wait(19);
		Assert.Equal(max, mage.max_hp, 1);
		wait(1.5f);
		Assert.Equal(1f, mage.myTrans.localScale.y, 2);

		cast(spellEnum.giantGrowth);
		// A dispel of 10 leaves the growth in place, while 65 removes it.
		mage.dispelBuffs(10);
		Assert.Equal(max + 300, mage.max_hp, 1);
		mage.dispelBuffs(65);
		Assert.Equal(max, mage.max_hp, 1);
		wait(0.1f);
		Assert.Null(mage.GetComponent<XXBuff>());
	}

	[Fact]
	public void DazeStunsTheEnemyMageForTwentySeconds()
	{
		toBattle();
		statsController foe = unit(1, 1);
		press(Hud + "Team1/Unit1");
		cast(spellEnum.daze);
		Assert.True(foe.stunned);
		wait(19);
		Assert.True(foe.stunned);
		wait(1.5f);
		// The stun holds at 19 s and has ended by 20.5 s.
		Assert.False(foe.stunned);
	}

	[Fact]
	public void ValorReachesFolkSummonedLaterAndLeavesWithTheAura()
	{
		toBattle();
		cast(spellEnum.valor);
		valorAuraBuff aura = player.GetComponent<valorAuraBuff>();
		Assert.NotNull(aura);
		// The pool is refilled because valor spent from it, so the two presses below can bring in
		// positions 2 and 4.
		player.max_mp[0] = player.cur_mp[0] = 200;
		press(Hud + "Team0/Unit2");
		wait(5);
		press(Hud + "Team0/Unit4");
		wait(5);
		statsController orc = unit(0, 2), tiger = unit(0, 4);
		Assert.NotNull(orc);
		Assert.NotNull(tiger);
		Assert.NotNull(orc.GetComponent<XXBuff>());
		// The aura reached the orc but not the tiger.
		Assert.Null(tiger.GetComponent<XXBuff>());
		float max = orc.max_hp;
		aura.dispel();
		wait(0.5f);
		Assert.Null(orc.GetComponent<XXBuff>());
		// Removing the aura takes its buff off the orc and lowers its max HP.
		Assert.True(orc.max_hp < max);
	}

	[Fact]
	public void ManaBarbsBurnTheEnemyMageForTheManaItSpends()
	{
		toBattle();
		statsController foe = unit(1, 1);
		cast(spellEnum.manaBarbs);
		Assert.NotNull(foe.GetComponent<manaBarbsBuff>());
		float hp = foe.cur_hp;
		foe.spcasting.max_mp[0] = foe.spcasting.cur_mp[0] = 100;
		Assert.True(foe.spcasting.spendMana(0, 50));
		// Spending 50 mana cost the foe 100 HP.
		Assert.Equal(hp - 100, foe.cur_hp, 1);
	}

	[Fact]
	public void FireboltFliesAndHitsForThreeFireDamage()
	{
		toBattle();
		statsController foe = unit(1, 1);
		float hp = foe.cur_hp;
		press(Hud + "Team1/Unit1");
		cast(spellEnum.firebolt);
		missileScript bolt = Object.FindObjectOfType<missileScript>();
		Assert.NotNull(bolt);
		float d = (bolt.transform.position - foe.myTrans.position).magnitude;
		wait(0.5f);
		// The bolt closed more than 5 m in half a second but has not yet struck. By 4.5 s it has
		// hit for 300 and is gone.
		Assert.True((bolt.transform.position - foe.myTrans.position).magnitude < d - 5);
		Assert.Equal(hp, foe.cur_hp, 1);
		wait(4);
		Assert.Equal(hp - 300, foe.cur_hp, 1);
		Assert.Null(Object.FindObjectOfType<missileScript>());
	}

	[Fact]
	public void DisintegrateBurnsWhileHeldAndStopsOnRelease()
	{
		toBattle();
		statsController foe = unit(1, 1);
		float hp = foe.cur_hp;
		press(Hud + "Team1/Unit1");
		cast(spellEnum.disintegrate);
		Assert.NotNull(Object.FindObjectOfType<disintegrateBeamScript>());
		wait(2);
		Assert.True(foe.cur_hp < hp - 150);
		// The beam also raised the foe's respawn time to 120.
		Assert.Equal(120, foe.respawnTime);
		player.activeSpell[0] = -1;
		wait(0.5f);
		hp = foe.cur_hp;
		wait(1);
		// Once the spell is released, a further second does no damage and the beam is gone.
		Assert.Equal(hp, foe.cur_hp, 1);
		Assert.Null(Object.FindObjectOfType<disintegrateBeamScript>());
	}

	[Fact]
	public void ThunderstormStrikesARandomTargetEveryFiveSeconds()
	{
		toBattle();
		float before = lost();
		// Thunderstorm is cast from pool 2.
		cast(spellEnum.thunderstorm, 2);
		Assert.NotNull(Object.FindObjectOfType<lightningStrike>());
		wait(4.5f);
		Assert.Equal(before, lost(), 1);
		wait(1);
		// No strike lands by 4.5 s, and by 5.5 s one strike has done 200.
		Assert.Equal(before + 200, lost(), 1);
		player.activeSpell[0] = -1;
		wait(0.5f);
		Assert.Null(Object.FindObjectOfType<lightningStrike>());
	}

	// invisibility cloaks the mage; two mist forms take it to the gas layer and a dispel of both brings it back
	[Fact]
	public void InvisibilityAndTwoMistFormsOnTheMageEndCleanly()
	{
		toBattle();
		statsController mage = unit(0, 1);
		int layer = mage.gameObject.layer;
		press(Hud + "Team0/Unit1");
		// Each spell is given its own element's pool through spellElement.
		cast(spellEnum.invisibility, spellEnum.invisibility.spellElement());
		Assert.True(mage.cloaked);
		cast(spellEnum.mistForm, spellEnum.mistForm.spellElement());
		cast(spellEnum.mistForm, spellEnum.mistForm.spellElement());
		// After two mist forms, the mage is on layer 16.
		Assert.Equal(16, mage.gameObject.layer);
		mage.dispelBuffs(500);
		wait(0.1f);
		Assert.False(mage.cloaked);
		Assert.Equal(0, mage.gas);
		// A dispel of 500 ends both effects: the cloak goes, gas returns to 0, and the layer is
		// restored.
		Assert.Equal(layer, mage.gameObject.layer);
	}

	// a unit under the circle of protection that another shield took over is let go when the circle breaks
	[Fact]
	public void CircleOfProtectionBrokenSoaksNoMore()
	{
		toBattle();
		statsController mage = unit(0, 1);
		cast(spellEnum.circleOfProtection, spellEnum.circleOfProtection.spellElement());
		wait(0.3f);
		shieldCoP cop = Object.FindObjectOfType<shieldCoP>();
		Assert.Equal(cop, mage.shield);
		cast(spellEnum.flameShield);
		wait(0.3f);
		// The flame shield replaced the circle as the mage's shield.
		Assert.IsType<shieldFlame>(mage.shield);
		cop.breach(500);
		player.max_mp[4] = player.cur_mp[4] = 200;
		float hp = mage.cur_hp;
		mage.take_damage(d_type.physical, 100f);
		// Pool 4 is still at 200 and the mage's HP fell, so the broken circle took none of the
		// hit.
		Assert.Equal(200f, player.cur_mp[4]);
		Assert.True(mage.cur_hp < hp);
	}

	[Fact]
	public void TwinTowerRaisesADecoyTowerInTheFirstFreeSlot()
	{
		toBattle();
		cast(spellEnum.twinTower);
		wait(1);
		// Slot 1 is the first entry after faction 0's tower at index 0.
		Assert.Equal("decoyTower", tracker_gui.unitStats[1].prefab);
		Assert.False(tracker_gui.unitStats[1].dead);
	}
}
