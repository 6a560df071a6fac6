/*
 * Keeps a pool of rocks on the hooked mage. A coroutine checks once a second and, if a rock is
 * left and a foe is near, throws one as an arc missile at the closest visible foe. It schedules
 * that rock's return 20 seconds later.
 */
using UnityEngine;
using System.Collections;

// 3 rocks that each shoot an enemy unit in range for 1 damage; a spent rock comes back after 20 seconds
public class rockHaloBuff : buff_script
{
	spellcasting_script target;
	int rocks = 3;

	public void setup(float dura, spell_script ss)
	{
		target = hookMage(dura, ss);
		StartCoroutine(shoot());
	}

	IEnumerator shoot()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			statsController foe = closestFoe();
			if (rocks > 0 && foe != null)
			{
				rocks--;
				// The missile starts 3 units above the mage and deals 100 times the buff's
				// multiplier as physical damage.
				GOM.missileInstA("rockThrow", target.stats.myTrans.position + Vector3.up*3f, 100*multiplier, d_type.physical, 20, 0, 5, target.stats, foe, mp, missileType.arc, spellEnum.rockHalo);
				Invoke("regrow", 20f);
			}
		}
	}

	void regrow()
	{
		rocks++;
	}

	statsController closestFoe()
	{
		statsController best = null;
		float bestD = 400f;
		// The foe side is the other faction: 0 gives 1 and 1 gives 0.
		int f = 1 - target.stats.faction;
		for (int i = 2; i < 8; i++)
		{
			for (int k = 0; k < 5; k++)
			{
				// Each side has 40 slots, 5 per row, so side 1, row 2, unit 0 reads slot 50.
				statsController u = tracker_gui.unitStats[f*40+i*5+k];
				// 400 is 20 squared: only foes within 20 units count, and the bound shrinks to
				// each closer find.
				if (u != null && !u.dead && !u.cloaked && (u.myTrans.position - target.stats.myTrans.position).sqrMagnitude < bestD)
				{
					best = u;
					bestD = (u.myTrans.position - target.stats.myTrans.position).sqrMagnitude;
				}
			}
		}
		return best;
	}

	public override void dispel()
	{
		unhookBuff(target.stats);
	}
}
