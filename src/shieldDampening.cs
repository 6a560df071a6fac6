/*
 * Shield that covers each unit within radiusSQ every 0.2 s and absorbs hits from shieldHealth.
 * shieldHealth regenerates by shieldRegen each second, up to shieldHealthMax. breach destroys the
 * shield only when strength exceeds shieldMP.
 */
using UnityEngine;

public class shieldDampening : shieldScript
{
	Transform myTrans;

	public float shieldHealth;
	public float shieldHealthMax;
	public float shieldRegen;
	public float radiusSQ = 6 * 6;
	
	void Start ()
	{
		myTrans = transform;
		// Network copies stop here, so they neither cover units nor regenerate.
		if (netCopy) return;
		InvokeRepeating("coverUnits", 0.0f, 0.2f);
		InvokeRepeating("regen", 0.0f, 1.0f);
	}

	public override void breach (float strength = 500)
	{
		if (strength > shieldMP)
		{
			casterStats = null;
			destroyIt ();
		}
	}

	void regen()
	{
		shieldHealth = Mathf.Min(shieldHealthMax, shieldHealth + shieldRegen);
	}
	
	void coverUnits()
	{
		for (int i = 0; i < 2; i++)
			for (int h = 0; h < 8; h++)
				for (int j = 0; j < 5; j++)
				{
					if (tracker_gui.unitStats[i*40+h*5+j] != null)
					{
						if ((tracker_gui.unitStats[i * 40 + h * 5 + j].myTrans.position - myTrans.position).sqrMagnitude <= radiusSQ)
						{
							tracker_gui.unitStats[i * 40 + h * 5 + j].shield = this;
						}
						else if (tracker_gui.unitStats[i * 40 + h * 5 + j].shield == this)
						{
							tracker_gui.unitStats[i * 40 + h * 5 + j].shield = null;
						}
					}
				}
	}

	/// <summary>
	/// Whole hits are absorbed while the pool lasts. A larger hit passes through reduced by the
	/// remaining health: 300 against 120 leaves 180 and empties the pool.
	/// </summary>
	public override shieldEffect hitShield (d_type damageType, ref float damage, float spellpower)
	{
		if (damage <= shieldHealth) // if we can absorb the entire hit
		{
			shieldHealth -= damage;
			damage = 0;
			return shieldEffect.nullify;
		}
		else
		{
			damage = damage - shieldHealth;
			shieldHealth = 0;
		}
		return shieldEffect.ignore;
	}
}
