/*
 * Scales the target to baseScale times arg, e.g. 1.5 for half again, and dispel sets it back to
 * baseScale.
 */
using UnityEngine;

// grows (or shrinks) the unit by arg
public class resizeBuff : buff_script
{
	statsController target;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		target.reSize(Vector3.one*target.baseScale*a);
	}

	public override void dispel()
	{
		target.reSize(Vector3.one*target.baseScale);
		unhookBuff(target);
	}
}
