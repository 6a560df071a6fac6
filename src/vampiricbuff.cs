using UnityEngine;

// life steal: the unit heals a share (arg) of the damage it deals
public class vampiricbuff : buff_script
{
	statsController target;
	float arg;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		arg = a;
		target = hookBuff(dura, mana, spell, ss);
		target.onHit += drain;
	}

	void drain(statsController attacker, statsController victim, d_type type, float damage)
	{
		if (damage > 0) target.heal(damage*arg);
	}

	public override void dispel()
	{
		target.onHit -= drain;
		unhookBuff(target);
	}
}
