using UnityEngine;

// all enemy units, also those summoned later, get -1&atk and become demoralized
public class despairAuraBuff : auraBuff
{
	public void setup(IBuffEvent sourceSpell)
	{
		initIBuff(sourceSpell);
		host.buffedness += 2;
		eventOn = true;
		for (int j = 2; j < 8; j++) summoned(1 - host.faction, j);
		tracker_gui.summonEvent += summoned;
	}

	void summoned(int i, int j)
	{
		if (i == host.faction || loopThroughUnits(i, j) == 0) return;
		targetUnit += gains.timid * 0.5f;
		and(targetUnit - 1 | 0);
	}

	public override void dispel()
	{
		host.buffedness -= 2;
		tracker_gui.summonEvent -= summoned;
		base.dispel();
	}
}
