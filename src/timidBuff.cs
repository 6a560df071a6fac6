using UnityEngine;

// demoralized: the unit panics while its life is below arg of its maximum
public class timidBuff : buff_script
{
	statsController target;
	float arg;
	bool panic;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		arg = a;
		target = hookBuff(dura, mana, spell, ss);
		target.removeMental += dispel;
		target.onLifeChanged += morale;
		morale(target);
	}

	void morale(statsController sender)
	{
		bool low = target.cur_hp < arg*target.max_hp;
		if (low != panic) target.fear = panic = low;
	}

	public override void dispel()
	{
		if (panic) target.fear = false;
		target.removeMental -= dispel;
		target.onLifeChanged -= morale;
		unhookBuff(target);
	}
}
