/*
 * Shield parented to the caster that every 0.2 s covers units within radiusSQ. It nullifies fire
 * and frost damage from spells below 65 spellpower, and all other hits pass through.
 */
using UnityEngine;

public class shieldFlame : shieldScript
{
	Transform myTrans;
	public float radiusSQ = 6 * 6;
	
	void Start ()
	{
		myTrans = transform;
		// Parenting happens before the netCopy check, so network copies still follow the caster.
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
							// Takes over from any shield the unit already has.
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
		if (spellpower < 65)
		{
			if (damageType == d_type.fire || damageType == d_type.frost)
			{
				damage = 0;
				return shieldEffect.nullify;
			}
		}
		return shieldEffect.ignore;
	}
}
