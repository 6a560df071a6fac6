/*
 * Aura that every 0.2 s grants regen to the caster's faction within radius 6. When it starts, it
 * breaches other shields within shieldBreakRadius with strength 65. A breach above shieldMP raises
 * the dispel event and destroys it.
 */
using UnityEngine;
using System.Collections;

public class shieldHealingSigil : shieldAura
{	
	public float radiusSQ = 6 * 6;
	public float shieldBreakRadius = 2 * 3;
	void Start ()
	{
		if (netCopy) return;
		initIBuff(spellEnum.healingSigil, radiusSQ);
		StartCoroutine(execute());
		
		// The mask 1 << 15 limits the search to layer 15. The sphere radius is shieldBreakRadius
		// itself (6), not a squared value.
		Collider[] colls = Physics.OverlapSphere(transform.position, shieldBreakRadius, 1 << 15);
		for(int i = 0; i < colls.Length; i ++)
		if (colls[i] != collider) colls[i].GetComponent<shieldScript>().breach(65); // if it's the same shield, don't breach (LOL!)
	}

	IEnumerator execute()
	{
		yield return null; // apply this after the unitlist has been compiled!
		eventOn = true;
		while (true)
		{
			if (nearbyFriendUnits(source.position, radiusSQ, 1) > 0) targetUnit += gains.regen * 300;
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
