using UnityEngine;

// when the unit's life reaches zero it heals arg of its maximum instead of dying
public class phoenixDownBuff : buff_script
{
	statsController target;
	float arg;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		arg = a;
		target = hookBuff(dura, mana, spell, ss);
		target.buffedness++;
		target.onLifeChanged += rise;
	}

	void rise(statsController sender)
	{
		if (target.cur_hp > 0) return;
		target.onLifeChanged -= rise;
		target.heal(arg*target.max_hp - target.cur_hp);
		GOM.gfxInst("BeingHealedEffect", target.myTrans.position, target.myTrans.rotation, 0);
		dispel();
	}

	public override void dispel()
	{
		target.buffedness--;
		target.onLifeChanged -= rise;
		unhookBuff(target);
	}
}
