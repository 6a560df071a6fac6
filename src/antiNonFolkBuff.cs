/*
 * Buff that scales down damage from any non-folk attacker through damageModifier: with arg 0.25 a
 * hit of 20 becomes 15.
 */
using UnityEngine;

// damage from non-folk attackers is lowered by arg
public class antiNonFolkBuff : buff_script
{
	statsController target;
	float arg;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		arg = a;
		target = hookBuff(dura, mana, spell, ss);
		target.buffedness++;
		target.damageModifier += protect;
	}

	void protect(statsController attacker, statsController victim, d_type type, ref float damage)
	{
		// Damage with a null attacker passes through unchanged.
		if (attacker != null && attacker.creatureType != creature_type.folk) damage *= 1 - arg;
	}

	public override void dispel()
	{
		target.buffedness--;
		target.damageModifier -= protect;
		unhookBuff(target);
	}
}
