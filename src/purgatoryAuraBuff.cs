using UnityEngine;

// Purgatory: dispels effects of 100 mana or lower on all mages and units, then burns them for 1 fire damage over 20 seconds
public class purgatoryAuraBuff : auraBuff
{
	GameObject FX;

	public void setup(IBuffEvent sourceSpell)
	{
		initIBuff(sourceSpell);
		host.removeBuff -= dispel;
		for (int i = 0; i < 2; i++)
			for (int j = 1; j < 8; j++)
				if (loopThroughUnits(i, j) > 0) targetUnit += gains.dispel * 105;
		host.removeBuff += dispel;
		FX = GOM.chaseInst("acidRain", 333, Vector3.zero);
		duration = 20;
		eventOn = true;
		for (int i = 0; i < 2; i++)
			for (int j = 1; j < 8; j++)
				if (loopThroughUnits(i, j) > 0) targetUnit += gains.fireDOT * 5;
		Invoke("dispel", duration);
	}

	public override void dispel()
	{
		Destroy(FX);
		base.dispel();
	}
}
