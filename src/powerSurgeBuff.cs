/*
 * Adds 40 to max and current mana of each slot whose mp_top is positive; dispel takes 40 back off
 * max only.
 */
using UnityEngine;

// +40 max and current mana of every mana type the mage has
public class powerSurgeBuff : buff_script
{
	spellcasting_script target;

	public void setup(float dura, spell_script ss)
	{
		target = hookMage(dura, ss);
		for (int i = 0; i < 8; i++)
		{
			if (target.mp_top[i] > 0)
			{
				target.max_mp[i] += 40;
				target.cur_mp[i] += 40;
			}
		}
	}

	public override void dispel()
	{
		for (int i = 0; i < 8; i++)
		{
			if (target.mp_top[i] > 0)
			{
				target.max_mp[i] -= 40;
				// Current mana is clamped, not reduced: 30 of 90 stays 30 of 50, while 80 of 90
				// becomes 50 of 50.
				target.cur_mp[i] = Mathf.Min(target.cur_mp[i], target.max_mp[i]);
			}
		}
		unhookBuff(target.stats);
	}
}
