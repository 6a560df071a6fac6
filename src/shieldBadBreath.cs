/*
 * Aura shield that every 0.2 s gives units near it a speed penalty of 50 and a physical
 * damage-over-time gain of 5. Hits on it are ignored, and it breaks only when breach strength
 * exceeds shieldMP.
 */
using UnityEngine;
using System.Collections;

public class shieldBadBreath : shieldAura
{	
	public float radiusSQ = 8 * 8;
	void Start ()
	{
		if (netCopy) return;
		initIBuff(spellEnum.badBreath, radiusSQ);
		StartCoroutine(execute());
	}

	IEnumerator execute()
	{
		yield return null; // apply this after the unitlist has been compiled!
		eventOn = true;
		while (true)
		{
			// radiusSQ is passed as range because nearbyUnits compares squared distances. start 1
			// skips only the first row of each faction.
			if (nearbyUnits(source.position, radiusSQ, 1) > 0) 
			{
				targetUnit += gains.speed * -50;
				targetUnit += gains.physDOT * 5;
			}
			yield return new WaitForSeconds(0.2f);
			activateOutOfRangeEvent();
		}
	}

	public override void breach (float strength = 500)
	{
		if (strength > shieldMP)
		{
			activateDispelEvent();
			casterStats = null;
			destroyIt ();
		}
	}

	public override shieldEffect hitShield (d_type damageType, ref float damage, float spellpower)
	{
		return shieldEffect.ignore;
	}
}
