/*
 * Whenever the host is targeted and validTarget accepts it, grants the host a cost-reduction
 * effect through targetUnit. The aura fields are filled from pactDb only once, but multiplier is
 * re-read from the host on each enable. The onTargeted subscription is added in OnEnable and
 * removed in OnDisable, so enable and disable must stay paired.
 */
using UnityEngine;
using System.Collections.Generic;

public class innateChimera : auraBuff 
{
	private bool initialized;

	void OnEnable()
	{
		if (GOM.multiplayer && GOM.playerFaction == 1) {
			return;
		}

		if(!initialized)
		{
			host = GetComponent<statsController>();
			mp = pactDb.id[(int)host.id].mp;
			switch(pactDb.id[(int)host.id].element)
			{
			case 0: id = spellEnum.unitSpellFire; break;
			case 1: id = spellEnum.unitSpellWater; break;
			case 2: id = spellEnum.unitSpellAir; break;
			case 3: id = spellEnum.unitSpellEarth; break;
			case 4: id = spellEnum.unitSpellGold; break;
			case 5: id = spellEnum.unitSpellWood; break;
			case 6: id = spellEnum.unitSpellEther; break;
			case 7: id = spellEnum.unitSpellQuicksilver; break;
			}
			duration = 0;
			buffedList = new List<statsController>();
			eventOn = false;
			targetUnit = new creature(this);
			initialized = true;
		}
		multiplier = host.multiplier;
		host.onTargeted += buff;
	}
	void buff(statsController victim, spellcasting_script caster, spellEnum spellID)
	{
		if(validTarget(host))
		{
			targetUnit += new effArg(eff.costReduc, 2);
		}
	}
	void OnDisable()
	{
		if (GOM.multiplayer && GOM.playerFaction == 1) {
			return;
		}

		host.onTargeted -= buff;
	}
}
