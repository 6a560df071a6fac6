using UnityEngine;

// enemy units attack this unit if they can
public class lureBuff : buff_script
{
	statsController target;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		target.lure = true;
	}

	public override void dispel()
	{
		target.lure = false;
		unhookBuff(target);
	}
}
