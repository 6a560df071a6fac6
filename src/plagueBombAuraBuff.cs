using UnityEngine;

// when the unit dies, the other units of its side get -2&atk and -2&def for 20 seconds
public class plagueBombAuraBuff : auraBuff
{
	GameObject FX;

	public void setup(IBuffEvent sourceSpell)
	{
		initIBuff(sourceSpell);
		FX = GOM.gfxInstPOD("curseGFX", Vector3.zero, host);
		host.onDeath += explode;
	}

	void explode(statsController sender)
	{
		duration = 20;
		for (int j = 2; j < 8; j++)
		{
			if (loopThroughUnits(host.faction, j) == 0) continue;
			targetUnit.target.Remove(host);
			and(targetUnit - 2 | -2);
		}
		dispel();
	}

	public override void dispel()
	{
		host.onDeath -= explode;
		Destroy(FX);
		base.dispel();
	}
}
