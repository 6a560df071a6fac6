/*
 * Listens on the target's onSpellCasted. The first enemy cast unhooks the listener, sets
 * spellproof and heals amount, and release, 0.02 s later, calls spellproofChange and dispels.
 */
using UnityEngine;

// counters the next enemy spell cast on the unit, which then heals amount
public class spellTrapBuff : buff_script
{
	statsController target;
	float amount;

	public void setup(float a, float mana, spellEnum spell, IBuffEvent ss)
	{
		amount = a;
		target = hookBuff(0, mana, spell, ss);
		target.buffedness++;
		target.onSpellCasted += trap;
	}

	void trap(statsController victim, statsController caster, spellEnum spellID)
	{
		// Casts without a caster, or from the target's own faction, leave the trap armed.
		if (caster == null || caster.faction == target.faction) return;
		target.onSpellCasted -= trap;
		target.spellproof = true;
		target.heal(amount);
		GOM.gfxInst("dissipateFX", target.myTrans.position, target.myTrans.rotation, 0);
		Invoke("release", 0.02f);
	}

	void release()
	{
		target.spellproofChange();
		dispel();
	}

	public override void dispel()
	{
		target.buffedness--;
		target.onSpellCasted -= trap;
		unhookBuff(target);
	}
}
