using UnityEngine;

// adds arg to one damage resistance (1 = immune, above 1 heals, below 0 takes more)
public class dmgResistBuff : buff_script
{
	statsController target;
	d_type type;
	float arg;

	public void setup(d_type t, float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		type = t;
		arg = a;
		target = hookBuff(dura, mana, spell, ss);
		target.dmgResist[(int)type] += arg;
		if (arg > 0) target.buffedness++;
	}

	public override void dispel()
	{
		target.dmgResist[(int)type] -= arg;
		if (arg > 0) target.buffedness--;
		unhookBuff(target);
	}
}
