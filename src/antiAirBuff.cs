/*
 * Buff that adds damage to flying victims through onHit: a hit for 10 with arg 0.5 adds 5 of the
 * same type, and buffedness is raised while it lasts.
 */
using UnityEngine;

// deals arg extra damage to flyers
public class antiAirBuff : buff_script
{
	statsController target;
	float arg;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		arg = a;
		target = hookBuff(dura, mana, spell, ss);
		target.buffedness++;
		target.onHit += extra;
	}

	void extra(statsController attacker, statsController victim, d_type type, float damage)
	{
		// Only a positive hit on a non-null flyer triggers the extra damage.
		if (victim != null && victim.fly && damage > 0) victim.take_damage(type, damage*arg);
	}

	public override void dispel()
	{
		target.buffedness--;
		target.onHit -= extra;
		unhookBuff(target);
	}
}
