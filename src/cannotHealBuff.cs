/*
 * Buff that turns the unit's heal handler off while it lasts and back on when dispelled.
 */
using UnityEngine;

// heals do nothing while it lasts
public class cannotHealBuff : buff_script
{
	statsController target;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		target.toggleHealHandler(false);
	}

	public override void dispel()
	{
		target.toggleHealHandler(true);
		unhookBuff(target);
	}
}
