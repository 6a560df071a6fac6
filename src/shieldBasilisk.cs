/*
 * Shield that every 0.2 s covers units within a radius scaled by its parent's x scale, and absorbs
 * hits from a health pool that regenerates once a second. Both the pool and the regeneration are
 * sized by the caster's multiplier each time it is enabled.
 */
using UnityEngine;

public class shieldBasilisk : shieldScript
{
	Transform myTrans;

	public float shieldHealth;
	public float shieldHealthMax;
	public float shieldRegen;
	public float radiusSQ = 6 * 6;

	void OnEnable ()
	{
		// With multiplier 2, the pool is 1000 and regenerates 50 per second.
		shieldHealth = shieldHealthMax = 500 * casterStats.multiplier;
		shieldRegen = 25 * casterStats.multiplier;
		myTrans = transform;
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
		// Recomputed on every tick: a parent scale of 1.5 gives radius 9, so radiusSQ is 81.
		radiusSQ = 6 * myTrans.parent.localScale.x;
		radiusSQ *= radiusSQ;
		for (int i = 0; i < 2; i++)
			for (int h = 0; h < 8; h++)
				for (int j = 0; j < 5; j++)
				{
					if (tracker_gui.unitStats[i*40+h*5+j] != null)
					{
						if ((tracker_gui.unitStats[i*40+h*5+j].myTrans.position - myTrans.position).sqrMagnitude <= radiusSQ)
						{
							// Replaces any other shield a unit in range has. Units out of range
							// are cleared only while they still point at this shield.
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
		if (damage <= shieldHealth) // if we can absorb the entire hit
		{
			shieldHealth -= damage;
			damage = 0;
			return shieldEffect.nullify;
		}
		else
		{
			// A hit larger than the pool passes through reduced by it: 300 against 120 leaves 180,
			// empties the pool and returns ignore.
			damage = damage - shieldHealth;
			shieldHealth = 0;
		}
		return shieldEffect.ignore;
	}
}
