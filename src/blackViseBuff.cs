using UnityEngine;

// curse: 1 arcane damage every 10 seconds while any of the mage's mana is above 50
public class blackViseBuff : buff_script
{
	spellcasting_script target;
	statsController caster;

	public void setup(float dura, spell_script ss)
	{
		caster = ss.sc_script.stats;
		target = hookMage(dura, ss);
		InvokeRepeating("squeeze", 10f, 10f);
	}

	void squeeze()
	{
		for (int i = 0; i < 8; i++)
		{
			if (target.cur_mp[i] > 50)
			{
				target.stats.take_damage(d_type.arcane, 100*multiplier, caster, false);
				return;
			}
		}
	}

	public override void dispel()
	{
		CancelInvoke("squeeze");
		unhookBuff(target.stats);
	}
}
