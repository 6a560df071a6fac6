/*
 * Blinds every unit the loops find for both sides, rows 2 to 7, when cast. It keeps the same
 * handler on the summon event so units summoned later are blinded too. Dispel unhooks it and
 * removes the mist.
 */
using UnityEngine;

// all units, also those summoned later, are blinded
public class mistAuraBuff : auraBuff
{
	GameObject FX;

	public void setup(IBuffEvent sourceSpell)
	{
		initIBuff(sourceSpell);
		// Raised by 2 here and lowered by 2 in dispel, so the count returns to its earlier value.
		host.buffedness += 2;
		FX = GOM.chaseInst("mist", 444, new Vector3(0,-3,0));
		eventOn = true;
		for (int i = 0; i < 2; i++)
			for (int j = 2; j < 8; j++) summoned(i, j);
		tracker_gui.summonEvent += summoned;
	}

	void summoned(int i, int j)
	{
		if (loopThroughUnits(i, j) > 0) targetUnit += eff.blind;
	}

	public override void dispel()
	{
		host.buffedness -= 2;
		tracker_gui.summonEvent -= summoned;
		Destroy(FX);
		base.dispel();
	}
}
