/*
 * After one frame, every 0.2 s it applies gains.physResist * 50 to targetUnit when
 * nearbyFriendUnits finds any unit within radiusSQ of source, then raises the out-of-range event.
 */
using UnityEngine;
using System.Collections;

// Aegis banner: the caster's units near it get 50% physical damage resistance
public class stelaAegis : shieldAura
{
	public float radiusSQ = 8 * 8;

	void Start()
	{
		// Network copies run neither the setup nor the loop.
		if (netCopy) return;
		initIBuff(spellEnum.aegisStela, radiusSQ);
		StartCoroutine(execute());
	}

	IEnumerator execute()
	{
		yield return null;
		while (true)
		{
			if (nearbyFriendUnits(source.position, radiusSQ, 2) > 0) targetUnit += gains.physResist * 50;
			yield return new WaitForSeconds(0.2f);
			activateOutOfRangeEvent();
		}
	}

	public override void breach(float strength = 500)
	{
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
