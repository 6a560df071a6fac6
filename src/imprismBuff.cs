/*
 * Encases the host in a shell that absorbs damage. setup freezes the unit, swaps its skin through
 * skinSet, and hooks a modifier that zeroes every hit while subtracting it from arg. When arg
 * reaches 0 or below, the duration ends or removeBuff fires, dispel unhooks everything, unfreezes
 * the unit and restores the skin.
 */
using UnityEngine;

public class imprismBuff : buff_script 
{		
	statsController target;
	int newskin;
	float duration;

	float arg;

	public void setup(float a, float dura,
	                  float mana, spellEnum spell,
			          IBuffEvent ss, int mat)
	{
		arg = a;
		duration = dura;
		mp = mana;
		id = spell;
		target = GetComponent<statsController>();
		if((s_script = ss) != null)
		{
			setupEvent(true);
		}
		target.removeBuff += dispel;
		if(duration != 0)
		{
			Invoke("dispel", duration);
		}
		newskin = mat;
		target.skinSet += skinChange;
		target.updateSkin();
		target.frozen = true;

		target.damageModifier += imprismProtection;
	}

	void imprismProtection(statsController attacker, statsController victim, d_type type, ref float damage)
	{
		arg -= damage;
		damage = 0;
		if(arg <= 0)
		{
			dispel();
		}
	}

	public void skinChange()
	{
		target.newSkinMat = newskin;
	}

	public override void dispel()
	{
		if(s_script != null)
		{
			setupEvent(false);
		}

		target.removeBuff -= dispel;
		target.frozen = false;
		target.skinSet -= skinChange;
		target.updateSkin();

		target.damageModifier -= imprismProtection;
		
		Destroy(this);
	}
}
