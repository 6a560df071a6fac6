/*
 * Buff that sets the unit's blind flag while it lasts and clears it on dispel.
 */
using UnityEngine;

// blinded
public class blindBuff : buff_script
{
	statsController target;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		target.blind = true;
	}

	public override void dispel()
	{
		target.blind = false;
		unhookBuff(target);
	}
}
