/*
 * Area effect that for 40 ticks of 0.25 s (10 seconds) deals physical damage to living units whose
 * collider bounds intersect its own, skipping row 0 of each faction. It then destroys itself. Hits
 * on it are always ignored.
 */
using UnityEngine;
using System.Collections;

public class shieldBladeStorm : shieldScript
{
	Bounds myBounds;
	public float dps;

	void Start ()
	{
		if (netCopy) return;
		// The bounds are captured once, so moving the object later does not move the damage area.
		myBounds = collider.bounds;
		StartCoroutine(hitUnits());
	}

	IEnumerator hitUnits()
	{
		for (int l = 0; l < 40; l++) // 10 seconds
		{
			for (int i = 0; i < 2; i++)
				for (int j = 1; j < 8; j++)
					for (int k = 0; k < 5; k++)
					{
						if (tracker_gui.unitStats[i*40+j*5+k] != null && !tracker_gui.unitStats[i*40+j*5+k].dead
						    && myBounds.Intersects(tracker_gui.unitStats[i*40+j*5+k].cc.bounds))
						{
							// dps is applied per tick, so a unit standing inside takes four times
							// dps each second.
							tracker_gui.unitStats[i*40+j*5+k].take_damage(d_type.physical, dps);
						}
					}
			yield return new WaitForSeconds(0.25f);
		}
		breach(500);
	}

	public override void breach (float strength = 500)
	{
		casterStats = null;
		destroyIt ();
	}

	public override shieldEffect hitShield (d_type damageType, ref float damage, float spellpower)
	{
		return shieldEffect.ignore;
	}
}
