/*
 * Aura buff on a host. Setup raises the host's buffedness by two, attaches a butterfly effect and
 * starts a half-second loop that grants regen whenever more than one friendly unit is near. Dispel
 * reverses these and removes the buff.
 */
using UnityEngine;
using System.Collections;

public class shennongsBlessingAuraBuff : auraBuff
{
	GameObject FX;
	public void setup(IBuffEvent sourceSpell)
	{
		initIBuff(sourceSpell, null, 0);
		host.buffedness += 2;
		FX = GOM.gfxInstPOD("ButterFly", host.cc.center * 2.2f, host);
		StartCoroutine(execute());
	}

	IEnumerator execute()
	{
		eventOn = true;
		source = host.myTrans;
		sourceRange = 36;
		while (true)
		{
			if (nearbyFriendUnits (source.position, 6, 1) > 1) targetUnit += gains.regen * 200;
			yield return new WaitForSeconds(0.5f);
			activateOutOfRangeEvent();
		}
	}

	public override void dispel ()
	{
		host.removeBuff -= dispel;
		host.buffedness -= 2;
		activateDispelEvent();
		Destroy(FX);
		Destroy(this);
	}
}
