/*
 * Runs the same 0.2 s cycle as the Aegis banner, but passes targetUnit + 2 | 0 to and instead of a
 * resistance.
 */
using UnityEngine;
using System.Collections;

// Longinus banner: the caster's units near it get +2&atk
public class stelaLonginus : shieldAura
{
	public float radiusSQ = 8 * 8;

	void Start()
	{
		if (netCopy) return;
		initIBuff(spellEnum.longinusStela, radiusSQ);
		StartCoroutine(execute());
	}

	IEnumerator execute()
	{
		yield return null;
		while (true)
		{
			if (nearbyFriendUnits(source.position, radiusSQ, 2) > 0) and(targetUnit + 2 | 0);
			yield return new WaitForSeconds(0.2f);
			activateOutOfRangeEvent();
		}
	}

	public override void breach(float strength = 500)
	{
		// Only a breach stronger than shieldMP removes the banner, after the dispel event.
		// hitShield ignores every hit.
		if (strength > shieldMP)
		{
			activateDispelEvent();
			casterStats = null;
			destroyIt();
		}
	}

	public override shieldEffect hitShield(d_type damageType, ref float damage, float spellpower)
	{
		return shieldEffect.ignore;
	}
}
