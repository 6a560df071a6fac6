/*
 * Applies acid rain to this caster and to the opposing caster found in the other faction's slot 5.
 * Each of them loses 2 regeneration in every mana slot it has. A coroutine also damages units
 * across both factions four times a second. Dispel gives the regeneration back, detaches from
 * removeBuff and destroys the effect and this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class acidRainBuff : buff_script
{	
	private spellcasting_script target, foe;
	
	GameObject gfx;
	
	public void setup (float dura, spell_script ss)
	{
		mp = ss.mp;
		id = ss.id;
		multiplier = ss.multiplier;
		gfx = GOM.chaseInst ("acidRain", 333, Vector3.zero);
		if(dura != 0.0f)
		{
			Invoke("dispel", dura);
		}
		target = gameObject.GetComponent<spellcasting_script>();
		// The index assumes faction 0 or 1. Each faction has a 40-entry block, so faction 0 reads
		// its foe from slot 45.
		int foeIndex = 1-target.stats.faction;
		if(tracker_gui.unitStats[foeIndex*40+(4+1)] != null && tracker_gui.unitStats[foeIndex*40+(4+1)].spcasting != null)
		{
			foe = tracker_gui.unitStats[foeIndex*40+(4+1)].spcasting;
		}

		for (int i = 0; i < 8; i++)
		{
			if(target.mp_top[i] > 0)
			{
				target.mp_regen[i] -= 2;
			}
		}
		if(foe != null)
		{
			for (int i = 0; i < 8; i++)
			{
				if(foe.mp_top[i] > 0)
				{
					foe.mp_regen[i] -= 2;
				}
			}
		}
		
		StartCoroutine(hurtStuff());
		gameObject.GetComponent<statsController>().removeBuff += new statsFloatHandler(dispel);
	}

	IEnumerator hurtStuff()
	{
		while (true)
		{
			for (int i = 0; i < 2; i++)
			{
				// j starts at 1, so slots i*40 to i*40+4 take no damage; for example, i=1, j=2,
				// k=3 is slot 53.
				for (int j = 1; j < 8; j++)
				{
					for (int k = 0; k < 5; k++)
					{
						if(tracker_gui.unitStats[i*40+j*5+k] != null)
						{
							if(tracker_gui.unitStats[i*40+j*5+k].shield!=null)
							{
								// 0.625 per tick every 0.25 seconds gives 2.5 times multiplier per
								// second.
								float damage = 0.625f*multiplier;
								// The shield can change damage through ref, and the hit lands only
								// if the shield reports ignore and the unit is spellable.
								if(tracker_gui.unitStats[i*40+j*5+k].shield.hitShield(d_type.physical,ref damage,mp) == shieldEffect.ignore && tracker_gui.unitStats[i*40+j*5+k].spellable(target.stats,id,mp))
								{
									tracker_gui.unitStats[i*40+j*5+k].take_damage(d_type.physical,damage);
								}
							}
							else if(tracker_gui.unitStats[i*40+j*5+k].spellable(target.stats,id,mp))
							{
								tracker_gui.unitStats[i*40+j*5+k].take_damage(d_type.physical,0.625f*multiplier);
							}

						}
					}
				}
			}
			yield return new WaitForSeconds (0.25f);
		}
	}
	
	public override void dispel()
	{
		// Removing a new delegate works because C# delegates compare by target and method.
		gameObject.GetComponent<statsController>().removeBuff -= new statsFloatHandler(dispel);
		for (int i = 0; i < 8; i++)
		{
			if(target.mp_top[i] > 0)
			{
				target.mp_regen[i] += 2;
			}
		}
		if(foe != null)
		{
			for (int i = 0; i < 8; i++)
			{
				if(foe.mp_top[i] > 0)
				{
					foe.mp_regen[i] += 2;
				}
			}
		}
		Destroy (gfx);
		Destroy (this);
	}
}
