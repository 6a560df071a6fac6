/*
 * Sets the target's stunned flag when hooked and clears it on dispel, before unhooking.
 */
using UnityEngine;

// stunned: the unit cannot act
public class stunBuff : buff_script
{
	statsController target;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		target.stunned = true;
	}

	public override void dispel()
	{
		target.stunned = false;
		unhookBuff(target);
	}
}
