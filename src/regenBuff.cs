/*
 * Heals the target once a second while it lives, one twentieth of arg each time, until dispelled.
 */
using UnityEngine;

// regenerates arg life per 20 seconds, a twentieth each second
public class regenBuff : buff_script
{
	statsController target;
	float arg;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss = null)
	{
		arg = a;
		target = hookBuff(dura, mana, spell, ss);
		target.buffedness++;
		InvokeRepeating("regen", 1f, 1f);
	}

	void regen()
	{
		// With arg 40 each tick heals 2, so 40 over 20 seconds; a dead target gets nothing.
		if (!target.dead) target.heal(arg/20);
	}

	public override void dispel()
	{
		CancelInvoke("regen");
		target.buffedness--;
		unhookBuff(target);
	}
}
