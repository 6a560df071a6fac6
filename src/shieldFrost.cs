/*
 * Shield that follows the caster and covers nearby units. Below 85 spellpower it nullifies frost
 * and untyped damage, reflects shock, and absorbs other types from shieldHealth, breaking 0.1 s
 * after the pool empties. Hits at 85 or above pass unchanged.
 */
using UnityEngine;

public class shieldFrost : shieldScript
{
	Transform myTrans;

	public float shieldHealth;
	public float radiusSQ = 5 * 5;
	
	void Start ()
	{
		myTrans = transform;
		myTrans.parent = casterStats.myTrans;
		if (netCopy) return;
		InvokeRepeating("coverUnits", 0.0f, 0.2f);
	}
	
	void coverUnits()
	{
		for (int i = 0; i < 2; i++)
			for (int h = 0; h < 8; h++)
				for (int j = 0; j < 5; j++)
				{
					if (tracker_gui.unitStats[i*40+h*5+j] != null)
					{
						if ((tracker_gui.unitStats[i*40+h*5+j].myTrans.position - myTrans.position).sqrMagnitude <= radiusSQ)
						{
							tracker_gui.unitStats[i*40+h*5+j].shield = this;
						}
						else if (tracker_gui.unitStats[i*40+h*5+j].shield == this)
						{
							tracker_gui.unitStats[i*40+h*5+j].shield = null;
						}
					}
				}
	}

	public override shieldEffect hitShield (d_type damageType, ref float damage, float spellpower)
	{
		if (spellpower < 85)
		{
			if (damageType == d_type.frost || damageType == d_type.none)
			{
				damage = 0;
				return shieldEffect.nullify;
			}
			else if (damageType == d_type.shock)
			{
				return shieldEffect.reflect;
			}
			// A hit equal to the remaining health also empties the pool: 50 against 50 returns
			// nullify and schedules die.
			if (damage <= shieldHealth) // if we can absorb the entire hit
			{
				shieldHealth -= damage;
				damage = 0;
				if(shieldHealth <= 0) Invoke ("die", 0.1f);
				return shieldEffect.nullify;
			}
			else
			{
				// Overflow passes through reduced by the remaining health, so 80 against 30 leaves
				// 50.
				damage = damage - shieldHealth;
				shieldHealth = 0;
				if(shieldHealth <= 0) Invoke ("die", 0.1f);
			}
		}
		return shieldEffect.ignore;
	}

	void die()
	{
		breach(500);
	}
}
