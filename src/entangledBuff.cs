/*
 * Roots a unit for the buff's duration by setting rooted, and clears it when dispelled.
 */
using UnityEngine;

// rooted: the unit cannot walk
public class entangledBuff : buff_script
{
	statsController target;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		target.rooted = true;
	}

	public override void dispel()
	{
		target.rooted = false;
		unhookBuff(target);
	}
}
