/*
 * Pools a caster's secondary mana into its primary type while active. For each used slot 1 to 4 of
 * mp_type (-1 marks an unused slot), setup adds max, current and regen to slot 0's pool and zeroes
 * the donor, saving the donor's max and regen. If slot 0 is -1, nothing moves. dispel subtracts
 * the saved values from the primary pool and returns them to the donors.
 */
using UnityEngine;

public class immixBuff : buff_script 
{
	spellcasting_script target;
	GameObject gfx;

	float[] tempMax = new float[5];
	float[] tempRegen = new float[5];

	public void setup(float dura, spell_script ss)
	{
		mp = ss.mp;
		id = ss.id;
		if(dura != 0)
		{
			Invoke("dispel", dura);
		}
		target = GetComponent<spellcasting_script>();
		if(target.mp_type[0] != -1)
		{
			for(int i = 1; i < 5; i++)
			{
				if(target.mp_type[i] != -1)
				{
					tempMax[i] = target.max_mp[target.mp_type[i]];
					tempRegen[i] = target.mp_regen[target.mp_type[i]];
					target.max_mp[target.mp_type[0]] += target.max_mp[target.mp_type[i]];
					target.cur_mp[target.mp_type[0]] += target.cur_mp[target.mp_type[i]];
					target.mp_regen[target.mp_type[0]] += target.mp_regen[target.mp_type[i]];
					target.max_mp[target.mp_type[i]] = 0;
					target.cur_mp[target.mp_type[i]] = 0;
					target.mp_regen[target.mp_type[i]] = 0;
				}
			}
		}

		gfx = GOM.gfxInstPOD("manaRitual", Vector3.zero, target.stats);

		GetComponent<statsController>().removeBuff += dispel;
	}
	
	public override void dispel()
	{
		GetComponent<statsController>().removeBuff -= dispel;
		
		if(target.mp_type[0] != -1)
		{
			for(int i = 1; i < 5; i++)
			{
				if(target.mp_type[i] != -1)
				{
					target.max_mp[target.mp_type[0]] -= tempMax[i];
					target.mp_regen[target.mp_type[0]] -= tempRegen[i];
					target.max_mp[target.mp_type[i]] = tempMax[i];
					target.mp_regen[target.mp_type[i]] = tempRegen[i];
				}
			}
			// Donors get their max and regen back but restart at zero current mana. The primary's
			// current mana is capped: for example, max 100 plus a donor's 50 gives 150, and
			// current 140 falls to 100 at dispel.
			target.cur_mp[target.mp_type[0]] = Mathf.Min(target.cur_mp[target.mp_type[0]], target.max_mp[target.mp_type[0]]);
		}

		Destroy(gfx);
		Destroy(this);
	}
}
