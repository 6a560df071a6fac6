/*
 * Puts the target to sleep until its wake event fires, then replaces itself with a fearBuff
 * lasting the stored duration. A removeMental event dispels it early and gives no fear.
 */
using UnityEngine;

// sleeps until attacked, then panics for the spell's duration
public class nightmareBuff : buff_script
{
	statsController target;
	float panic;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		panic = dura;
		target = hookBuff(0, mana, spell, ss);
		target.sleep = true;
		target.wakeEvent += wake;
		target.removeMental += dispel;
	}

	void wake(statsController sender)
	{
		// The fear gets this buff's mana and id, and the duration stored in setup.
		target.gameObject.AddComponent<fearBuff>().setup(panic, mp, id, null);
		dispel();
	}

	public override void dispel()
	{
		target.wakeEvent -= wake;
		target.removeMental -= dispel;
		if (target.sleep) target.sleep = false;
		unhookBuff(target);
	}
}
