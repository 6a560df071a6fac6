/*
 * Hooks absorb into damageModifier and skinChange into skinSet, then updateSkin applies the mat
 * index; dispel undoes each hook and updates the skin again.
 */
using UnityEngine;

// prevents the damage of the next 15 hits; a hit of arg or more breaks it
public class stoneskinBuff : buff_script
{
	statsController target;
	float arg;
	int newskin;
	int hits;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss, int mat)
	{
		arg = a;
		newskin = mat;
		target = hookBuff(dura, mana, spell, ss);
		target.buffedness += 2;
		target.damageModifier += absorb;
		target.skinSet += skinChange;
		target.updateSkin();
	}

	void absorb(statsController attacker, statsController victim, d_type type, ref float damage)
	{
		// Zero or negative damage neither counts as a hit nor breaks the skin.
		if (damage <= 0) return;
		if (damage >= arg)
		{
			// The breaking hit keeps its full damage.
			dispel();
			return;
		}
		damage = 0;
		if (++hits >= 15) dispel();
	}

	void skinChange()
	{
		target.newSkinMat = newskin;
	}

	public override void dispel()
	{
		target.buffedness -= 2;
		target.damageModifier -= absorb;
		target.skinSet -= skinChange;
		target.updateSkin();
		unhookBuff(target);
	}
}
