/*
 * Subscribes thorn to the target's onMeleeHurt and raises buffedness; dispel undoes both.
 */
using UnityEngine;

// melee attackers take arg physical damage
public class thornBuff : buff_script
{
	statsController target;
	float arg;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		arg = a;
		target = hookBuff(dura, mana, spell, ss);
		target.buffedness++;
		target.onMeleeHurt += thorn;
	}

	void thorn(statsController attacker, statsController victim, d_type type, float damage)
	{
		// Missing or dead attackers are skipped, and the returned damage is the fixed arg, not the
		// size of the hit.
		if (attacker != null && !attacker.dead) attacker.take_damage(d_type.physical, arg, target, false);
	}

	public override void dispel()
	{
		target.buffedness--;
		target.onMeleeHurt -= thorn;
		unhookBuff(target);
	}
}
