using UnityEngine;

// the unit dies when the time is up; a dispel only removes the doom
public class doomBuff : buff_script
{
	statsController target;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(0, mana, spell, ss);
		Invoke("doom", dura);
	}

	void doom()
	{
		dispel();
		target.loseLife(target, target.cur_hp + 1000);
	}

	public override void dispel()
	{
		unhookBuff(target);
	}
}
