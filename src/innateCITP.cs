/*
 * Innate unit abilities, chosen by the effect field and applied through auraBuff's targetUnit and
 * unit-loop helpers. The first OnEnable fills the aura fields from pactDb. Each enable then
 * applies the chosen effect: an instant heal or mana change, a coroutine repeating every interval
 * seconds after a random 1 to 3 second delay, or summon handlers that extend the aura. OnDisable
 * fires the dispel event and undoes the subscriptions and mana drain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class innateCITP : auraBuff 
{
	private bool initialized;
	
	public innateCitpType effect;
	public float effectDuration;

	public float interval = 20.5f;
	int X;
	
	void OnEnable()
	{
		if (GOM.multiplayer && GOM.playerFaction == 1) {
			return;
		}

		if(!initialized)
		{
			host = GetComponent<statsController>();
			mp = pactDb.id[(int)host.id].mp;
			multiplier = host.multiplier;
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
			duration = effectDuration;
			buffedList = new List<statsController>();
			eventOn = false;
			targetUnit = new creature(this);
			targetUnit.casterStats = host;
			initialized = true;
		}

		switch(effect)
		{
		case innateCitpType.leopardHaste:
			if(validTarget(host))
			{
				targetUnit += gains.speed * 100;
			}
			break;
		// Covers both factions at positions 1 to 7. duration is set to 1.9 first, so these shocks
		// use it rather than effectDuration.
		case innateCitpType.lightningElemental:
			GOM.gfxInstC("stormGFX",new Vector3(0,0,3), 2);
			duration = 1.9f;
			for(int t = 0; t < 2; t++)
			{
				for(int i = 1; i < 8; i++)
				{
					if(loopThroughUnits(t, i) > 0)
					{
						targetUnit += gains.shockDOT * 100;
					}
				}
			}
			break;
		case innateCitpType.earthElemental:
			StartCoroutine (earthy ());
			break;
		case innateCitpType.marshal:
			duration = 0;
			eventOn = true;
			int faction = host.faction;
			int notj = host.position;
			for(int j = 2;j < 8; j++)
			{
				if(j != notj && loopThroughUnits(faction, j) > 0)
				{
					targetUnit += eff.attacker;
				}
			}
			tracker_gui.summonEvent += marshalSummonHandler;
			break;
		case innateCitpType.rangeLifeGain:
			// Unit slots are indexed faction*40 + position*5 + slot, and faction*40+5 is read as
			// the mage. The heal is 100 per living beast in positions 2 to 7, times multiplier.
			// For example, 3 beasts at multiplier 1.5 heal 450.
			int faction2 = host.faction;
			if (tracker_gui.unitStats[faction2 * 40 + 5] != null) {
				int count = 0;
				for(int j = 2; j < 8; j++)
				{
					for(int i = 0; i < 5; i++)
					{
						if(tracker_gui.unitStats[faction2 * 40 + j * 5 + i] != null && !tracker_gui.unitStats[faction2 * 40 + j * 5 + i].dead
						   && tracker_gui.unitStats[faction2 * 40 + j * 5 + i].creatureType == creature_type.beast)
						{
							count++;
						}
					}
				}
				if(count > 0)
				{
					tracker_gui.unitStats[faction2 * 40 + 5].heal((count * 100) * multiplier);
					GOM.gfxInstP("BeingHealedEffect", Vector3.up * 2,
					             tracker_gui.unitStats[host.faction * 40 + 5], 0);
				}
			}
			break;
		case innateCitpType.antelopeLifeGain:
			if (tracker_gui.unitStats[host.faction * 40 + 5] != null) {
				tracker_gui.unitStats[host.faction * 40 + 5].heal (233.3334f * multiplier);
				GOM.gfxInstP ("BeingHealedEffect", Vector3.up * 2, tracker_gui.unitStats [host.faction * 40 + 5], 0);
			}
			break;
		case innateCitpType.treefolkEntangle:
			host.lure = true;
			StartCoroutine(entangle());
			break;
		case innateCitpType.gasForm:
			host.gas = 1;
			break;
		case innateCitpType.dispelInvisible:
			StartCoroutine(dispelInvis());
			break;
		case innateCitpType.breakShield:
			StartCoroutine(breakShield());
			break;
		// Lowers max_mp by 50 for every type with mp_top above 0 on both mages. OnDisable adds 50
		// back under the same test.
		case innateCitpType.voidMageMPDrain:
			for(int i = 0; i < 2; i++)
			{
				if(tracker_gui.unitStats[i * 40 + 5] != null)
				{
					spellcasting_script mage = tracker_gui.unitStats[i * 40 + 5].spcasting;
					if(mage != null)
					{
						for(int j = 0; j < 8; j++)
						{
							if(mage.mp_top[j] > 0)
							{
								mage.max_mp[j] -= 50;
							}
						}
					}
				}
			}
			break;
		case innateCitpType.manticoreFear:
			StartCoroutine(scary());
			break;
		// Mana index 7 regains 40, capped at max. For example, 180 of 200 becomes 200, not 220.
		case innateCitpType.cultistMPRefund:
			if(tracker_gui.unitStats[host.faction * 40 + 5] != null &&
			   tracker_gui.unitStats[host.faction * 40 + 5].spcasting != null &&
			   tracker_gui.unitStats[host.faction * 40 + 5].spcasting.cur_mp[7]
			               < tracker_gui.unitStats[host.faction * 40 + 5].spcasting.max_mp[7])
			{
				tracker_gui.unitStats[host.faction * 40 + 5].spcasting.cur_mp[7] =
					Mathf.Min(tracker_gui.unitStats[host.faction * 40 + 5].spcasting.cur_mp[7] + 40,
					          tracker_gui.unitStats[host.faction * 40 + 5].spcasting.max_mp[7]);
			}
			break;
		}
	}

	IEnumerator scary()
	{
		yield return new WaitForSeconds(Random.Range(1f,3f));
		while (true)
		{
			if(nearbyFoeUnits(host.myTrans.position, 10, 2) > 0)
			{
				targetUnit += eff.fear;
			}
			yield return new WaitForSeconds(interval);
		}
	}

	IEnumerator dispelInvis()
	{
		yield return new WaitForSeconds(Random.Range(1f,3f));
		while(true)
		{
			for(int fac = 0; fac < 2; fac++)
			{
				for(int po = 2; po < 8; po++)
				{
					for(int i = 0; i < 5; i++)
					{
						if(tracker_gui.unitStats[fac * 40 + po * 5 + i] != null && !tracker_gui.unitStats[fac * 40 + po * 5 + i].dead
						   && tracker_gui.unitStats[fac * 40 + po * 5 + i].cloaked)
						{
							// sqrMagnitude below 225 means within 15 units (15 * 15), with no
							// square root.
							if((tracker_gui.unit[fac * 40 + po * 5 + i].position - host.myTrans.position).sqrMagnitude < 225)
							{
								tracker_gui.unitStats[fac * 40 + po * 5 + i].dispelInvis();
							}
						}
					}
				}
			}
			yield return new WaitForSeconds(interval);
		}
	}

	IEnumerator breakShield()
	{
		yield return new WaitForSeconds(Random.Range(1f,3f));
		while (true)
		{
			GOM.gfxInst("GroundFX_Fire01", host.myTrans.position, host.myTrans.rotation, 0);
			// Mask 32768 is 1 << 15, so only colliders on layer 15 are returned. Each one's
			// shieldScript is breached by 125.
			Collider[] shields = Physics.OverlapSphere(host.myTrans.position, 15, 32768);
			if(shields.Length > 0)
			{
				for(int i = 0; i < shields.Length; i++)
				{
					shields[i].GetComponent<shieldScript>().breach(125);
				}
			}
			yield return new WaitForSeconds(interval);
		}
	}

	IEnumerator entangle()
	{
		yield return new WaitForSeconds(Random.Range(1f,3f));
		while (true)
		{
			if(findRootTarget())
			{
				targetUnit += eff.entangled;
			}
			yield return new WaitForSeconds(interval);
		}
	}

	bool findRootTarget()
	{
		// A charmed host roots its own faction; otherwise it roots 1 - faction. Only the first
		// living, grounded, unrooted unit within 15 units becomes targetUnit's sole target.
		int faction = host.ai_type == ai.charmed ? host.faction : 1 - host.faction;
		for(int p = 2; p < 8; p++)
		{
			for(int i = 0; i < 5; i++)
			{
				if(tracker_gui.unitStats[faction * 40 + p * 5 + i] != null && !tracker_gui.unitStats[faction * 40 + p * 5 + i].dead
				   && !tracker_gui.unitStats[faction * 40 + p * 5 + i].fly && !tracker_gui.unitStats[faction * 40 + p * 5 + i].rooted)
				{
					if((tracker_gui.unit[faction * 40 + p * 5 + i].position - host.myTrans.position).sqrMagnitude < 225)
					{
						targetUnit.init(this);
						targetUnit.target.Add(tracker_gui.unitStats[faction * 40 + p * 5 + i]);
						return true;
					}
				}
			}
		}
		return false;
	}

	IEnumerator earthy()
	{
		yield return null;
		yield return null;
		duration = 0;
		eventOn = true;
		// After a two-frame wait, X is 1% of max_hp divided by multiplier, truncated. For example,
		// max_hp 3000 at multiplier 1.5 gives 30 / 1.5 = 20.
		X = (int)(host.max_hp * .01f / host.multiplier);
		int faction = host.faction;
		int notj = host.position;
		for(int j = 2; j < 8; j++)
		{
			if(j != notj && loopThroughUnits(faction, j) > 0)
			{
				targetUnit += eff.reanimate + X;
			}
		}
		tracker_gui.summonEvent += earthySummonHandler;
	}

	/// <summary>
	/// Only summons into the host's faction at a position with a positive unit count get the
	/// effect.
	/// </summary>
	void earthySummonHandler(int i, int j)
	{
		if(i == host.faction && loopThroughUnits(i, j) > 0)
		{
			targetUnit += eff.reanimate + X;
		}
	}

	void marshalSummonHandler(int i, int j)
	{
		if(i == host.faction && loopThroughUnits(i, j) > 0)
		{
			targetUnit += eff.attacker;
		}
	}

	void OnDisable()
	{
		if (GOM.multiplayer && GOM.playerFaction == 1) {
			return;
		}

		// The dispel event runs for every effect. Only summon subscriptions and the mana drain
		// need undoing by hand.
		activateDispelEvent();
		switch (effect) {
		case innateCitpType.earthElemental:
			tracker_gui.summonEvent -= earthySummonHandler;
			break;
		case innateCitpType.marshal:
			tracker_gui.summonEvent -= marshalSummonHandler;
			break;
		case innateCitpType.voidMageMPDrain:
			for(int i = 0; i < 2; i++)
			{
				if(tracker_gui.unitStats[i * 40 + 5] != null)
				{
					spellcasting_script mage = tracker_gui.unitStats[i * 40 + 5].spcasting;
					if(mage != null)
					{
						for(int j = 0; j < 8; j++)
						{
							if(mage.mp_top[j] > 0)
							{
								mage.max_mp[j] += 50;
							}
						}
					}
				}
			}
			break;
		}
	}
}
