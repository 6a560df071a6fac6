using UnityEngine;

// all the caster's folk units, also those summoned later, get +1&atk and +1&def
public class valorAuraBuff : auraBuff
{
	public void setup(IBuffEvent sourceSpell)
	{
		initIBuff(sourceSpell);
		host.buffedness += 2;
		eventOn = true;
		for (int j = 2; j < 8; j++) summoned(host.faction, j);
		tracker_gui.summonEvent += summoned;
	}

	void summoned(int i, int j)
	{
		if (i != host.faction || loopThroughUnits(i, j) == 0) return;
		targetUnit.target.RemoveAll(u => u.creatureType != creature_type.folk);
		and(targetUnit + 1 | 1);
	}

	public override void dispel()
	{
		host.buffedness -= 2;
		tracker_gui.summonEvent -= summoned;
		base.dispel();
	}
}
