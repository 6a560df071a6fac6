/*
 * Curses a mage: every 30 seconds bite deals 100 times multiplier physical damage credited to the
 * caster, and each cast has even odds of adding one to spellFailure; dispel stops both.
 */
using UnityEngine;

// curse: 1 damage every 30 seconds and a 50% chance that each spell fails
public class insectSwarmBuff : buff_script
{
	spellcasting_script target;
	statsController caster;

	public void setup(float dura, spell_script ss)
	{
		caster = ss.sc_script.stats;
		target = hookMage(dura, ss);
		target.spellCastedEvent += sting;
		InvokeRepeating("bite", 30f, 30f);
	}

	void bite()
	{
		target.stats.take_damage(d_type.physical, 100*multiplier, caster, false);
	}

	void sting(spell_script spellUsed)
	{
		if (Random.value < 0.5f) target.property.spellFailure++;
	}

	public override void dispel()
	{
		CancelInvoke("bite");
		target.spellCastedEvent -= sting;
		unhookBuff(target.stats);
	}
}
