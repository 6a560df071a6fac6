using UnityEngine;
using System.Collections;

// the unit's summoner pays 2 mana a second for it; the unit dies when the summoner cannot pay
public class umbilicusBuff : buff_script
{
	statsController target;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		StartCoroutine(upkeep());
	}

	IEnumerator upkeep()
	{
		int element = pactDb.id[(int)target.id].element;
		while (true)
		{
			yield return new WaitForSeconds(1f);
			statsController mage = tracker_gui.unitStats[target.faction*40+5];
			if (mage == null || mage.spcasting == null || !mage.spcasting.spendMana(element, 2))
			{
				dispel();
				target.loseLife(target, target.cur_hp + 1000);
				yield break;
			}
		}
	}

	public override void dispel()
	{
		unhookBuff(target);
	}
}
