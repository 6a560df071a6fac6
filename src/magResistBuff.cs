/*
 * Adds arg to the unit's magicReistance and counts as a buff; dispel subtracts the same arg, so
 * stacked buffs each remove only their own share.
 */
using UnityEngine;

// immune to spells of arg mana or lower
public class magResistBuff : buff_script
{
	statsController target;
	float arg;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		arg = a;
		target = hookBuff(dura, mana, spell, ss);
		target.magicReistance += arg;
		target.buffedness++;
	}

	public override void dispel()
	{
		target.magicReistance -= arg;
		target.buffedness--;
		unhookBuff(target);
	}
}
