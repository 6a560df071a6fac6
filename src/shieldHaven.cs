/*
 * Aura that every 0.2 s gives beast units within radius 6 a gain of 100 to each of the five
 * resistances. It ignores hits and breaks only when breach strength exceeds shieldMP.
 */
using UnityEngine;
using System.Collections;

public class shieldHaven : shieldAura
{	
	public float radiusSQ = 6 * 6;
	void Start ()
	{
		if (netCopy) return;
		// initIBuff does not set multiplier, so it is fixed to 1 here.
		multiplier = 1;
		initIBuff(spellEnum.haven, radiusSQ);
		StartCoroutine(execute());
	}

	IEnumerator execute()
	{
		yield return null; // apply this after the unitlist has been compiled!
		eventOn = true;
		while (true)
		{
			if (nearbyBeastUnits(source.position, radiusSQ, 1) > 0) 
			{
				targetUnit += gains.fireResist * 100;
				targetUnit += gains.frostResist * 100;
				targetUnit += gains.shockResist * 100;
				targetUnit += gains.arcaneResist * 100;
				targetUnit += gains.physResist * 100;
			}
			yield return new WaitForSeconds(0.2f);
			activateOutOfRangeEvent();
		}
	}

	public override void breach (float strength = 500)
	{
		if (strength > shieldMP)
		{
			casterStats = null;
			destroyIt ();
		}
	}

	public override shieldEffect hitShield (d_type damageType, ref float damage, float spellpower)
	{
		return shieldEffect.ignore;
	}
}
