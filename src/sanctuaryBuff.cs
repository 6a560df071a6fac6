/*
 * Roots and cloaks the target for the buff's duration. Dispel clears both flags and lowers
 * buffedness by the one added.
 */
using UnityEngine;

// protected from attacks, but unable to move
public class sanctuaryBuff : buff_script
{
	statsController target;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		target.buffedness++;
		target.rooted = true;
		target.cloaked = true;
	}

	public override void dispel()
	{
		target.buffedness--;
		target.rooted = false;
		target.cloaked = false;
		unhookBuff(target);
	}
}
