/*
 * Mage buff that, once a second until dispelled, deals 10 × multiplier physical damage to each
 * living foe unit within 3 units of the mage.
 */
using UnityEngine;
using System.Collections;

// damages enemy units in melee range around the mage, 2 damage per 20 seconds
public class bladeBarrierBuff : buff_script
{
	spellcasting_script target;

	public void setup(float dura, spell_script ss)
	{
		target = hookMage(dura, ss);
		StartCoroutine(cut());
	}

	IEnumerator cut()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			int foe = 1 - target.stats.faction;
			// Rank 0 is skipped; ranks 1 to 7 of the other faction are checked.
			for (int i = 1; i < 8; i++)
			{
				for (int k = 0; k < 5; k++)
				{
					statsController u = tracker_gui.unitStats[foe*40+i*5+k];
					// 9 is 3 squared, matched against the squared distance.
					if (u != null && !u.dead && (u.myTrans.position - target.stats.myTrans.position).sqrMagnitude <= 9f)
						u.take_damage(d_type.physical, 10*multiplier, target.stats, false);
				}
			}
		}
	}

	public override void dispel()
	{
		unhookBuff(target.stats);
	}
}
