/*
 * Fire area lasting 20 ticks of 0.25 s (5 seconds) that damages living units whose bounds
 * intersect its own, with flying units taking a third. It then destroys itself, and it always
 * ignores hits on itself.
 */
using UnityEngine;
using System.Collections;

public class shieldEruption : shieldScript
{
	Bounds myBounds;
	public float dps;

	void Start ()
	{
		if (netCopy) return;
		myBounds = collider.bounds;
		StartCoroutine(hitUnits());
	}

	IEnumerator hitUnits()
	{
		for (int l = 0; l < 20; l++) // 5 seconds
		{
			for (int i = 0; i < 2; i++)
				for (int j = 0; j < 8; j++)
					for (int k = 0; k < 5; k++)
					{
						if (tracker_gui.unitStats[i*40+j*5+k] != null && !tracker_gui.unitStats[i*40+j*5+k].dead
						    && myBounds.Intersects(tracker_gui.unitStats[i*40+j*5+k].cc.bounds))
						{
							// dps applies per tick: with dps 30, a grounded unit takes 30 per tick
							// (120 a second) and a flying one takes 10.
							if (tracker_gui.unitStats[i*40+j*5+k].fly) tracker_gui.unitStats[i*40+j*5+k].take_damage(d_type.fire, dps / 3);
							else tracker_gui.unitStats[i*40+j*5+k].take_damage(d_type.fire, dps);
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
