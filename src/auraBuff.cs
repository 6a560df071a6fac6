/*
 * A buff that is also an IBuffEvent source: it copies strength, duration and caster from the spell
 * that made it, tracks which units its own buffs sit on, and fires dispel and out-of-range events
 * to them. Subclasses call initIBuff first, then use the nearby and loop helpers, which add living
 * units from tracker_gui.unitStats to targetUnit.target and return how many they added. Dispelling
 * the aura fires dispelEvent before the component is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// A buff that is itself a buff source (the buff-side twin of shieldAura): the IBuffEvent state the creature
// operators copy, and spell_script's target helpers.
public class auraBuff : buff_script, IBuffEvent
{
	// units that are currently buffed by this aura
	[HideInInspector]
	public List<statsController> buffedList;
	/// <summary>
	/// The unit carrying the aura; set in initIBuff, where the aura is hooked to its removeBuff.
	/// </summary>
	protected statsController host;
	protected creature targetUnit;

	public spellcasting_script sc_script{get;set;}
	public float duration{get;set;}
	public bool eventOn{get;set;}
	public Transform source{get;set;}
	public float sourceRange{get;set;}

	public event dispelBuffHandler dispelEvent;
	public event dispelBuffHandler OutOfRangeEvent;

	public bool notBuffed(statsController tgt)
	{
		// Until a subclass sets eventOn, every unit counts as not buffed.
		if (!eventOn) return true;
		return !buffedList.Contains(tgt);
	}

	public void enterBuff(statsController tgt)
	{
		StartCoroutine(updateBuffedList(tgt, true));
	}

	public void leaveBuff(statsController tgt)
	{
		StartCoroutine(updateBuffedList(tgt, false));
	}

	IEnumerator updateBuffedList(statsController itm, bool add)
	{
		// List changes land 0.15 seconds later, so a notBuffed check made right after enterBuff
		// still returns true.
		yield return new WaitForSeconds(0.15f);
		if (add)
		{
			// Checked again after the wait so a unit entered twice is listed once; removing a unit
			// that is not listed does nothing.
			if (notBuffed(itm)) buffedList.Add(itm);
		}
		else buffedList.Remove(itm);
	}

	protected void activateDispelEvent()
	{
		if (dispelEvent != null) dispelEvent();
	}

	protected void activateOutOfRangeEvent()
	{
		if (OutOfRangeEvent != null) OutOfRangeEvent();
	}

	// copies the spell's values now (its spell_script is reused by the next cast) and hooks the host's dispel
	protected void initIBuff(IBuffEvent src, Transform src2 = null, float range = 0)
	{
		host = GetComponent<statsController>();
		mp = src.mp;
		id = src.id;
		multiplier = src.multiplier;
		duration = src.duration;
		sc_script = src.sc_script;
		source = src2;
		sourceRange = range;
		buffedList = new List<statsController>();
		eventOn = false;
		targetUnit = new creature(this);
		// The caster is the spell's mage when there is one, otherwise the aura's host; ownFaction
		// picks the faction the same way.
		targetUnit.casterStats = sc_script != null ? sc_script.stats : host;
		host.removeBuff += dispel;
	}

	int ownFaction()
	{
		return sc_script != null ? sc_script.stats.faction : host.faction;
	}

	bool inRange(statsController u, Vector3 pos, float rangeSQ)
	{
		// Null and dead units never count; the check compares squared distances, so callers must
		// square the range first.
		return u != null && !u.dead && (u.myTrans.position - pos).sqrMagnitude <= rangeSQ;
	}

	// living units of both factions within range (radius) of pos, ranks start..7
	protected int nearbyUnits(Vector3 pos, float range, int start = 2, bool notSelf = false)
	{
		int val = 0;
		targetUnit.init(this);
		// Squared once so inRange can compare against sqrMagnitude: a range of 3 becomes 9.
		range *= range;
		for (int f = 0; f < 2; f++)
			for (int i = start; i < 8; i++)
				for (int k = 0; k < 5; k++)
				{
					// unitStats holds 40 slots per faction and 5 per rank: faction 1, rank 2, slot
					// 3 is 40 + 10 + 3 = 53. Ranks below start are skipped, and both factions are
					// scanned.
					statsController u = tracker_gui.unitStats[f*40 + i*5 + k];
					if (inRange(u, pos, range) && (!notSelf || u != host))
					{
						targetUnit.target.Add(u);
						val++;
					}
				}
		return val;
	}

	protected int nearbyFoeUnits(Vector3 pos, float range, int start = 2)
	{
		// Faction ids are 0 and 1, so 1 minus the own faction is the other side.
		return nearbyFactionUnits(1 - ownFaction(), pos, range, start);
	}

	protected int nearbyFriendUnits(Vector3 pos, float range, int start = 2)
	{
		return nearbyFactionUnits(ownFaction(), pos, range, start);
	}

	int nearbyFactionUnits(int f, Vector3 pos, float range, int start)
	{
		int val = 0;
		targetUnit.init(this);
		range *= range;
		for (int i = start; i < 8; i++)
			for (int k = 0; k < 5; k++)
			{
				statsController u = tracker_gui.unitStats[f*40 + i*5 + k];
				if (inRange(u, pos, range))
				{
					targetUnit.target.Add(u);
					val++;
				}
			}
		return val;
	}

	// the living units of one rank of one faction
	protected int loopThroughUnits(int i, int j)
	{
		// A negative faction or rank returns 0 without touching targetUnit.
		if (i < 0 || j < 0) return 0;
		targetUnit.init(this);
		int cnt = 0;
		for (int k = 0; k < 5; k++)
		{
			statsController u = tracker_gui.unitStats[i*40 + j*5 + k];
			if (u != null && !u.dead)
			{
				targetUnit.target.Add(u);
				cnt++;
			}
		}
		return cnt;
	}

	protected bool validTarget(statsController sender)
	{
		targetUnit.init(this);
		// A missing or dead sender adds no target and returns false.
		if (sender != null && !sender.dead)
		{
			targetUnit.target.Add(sender);
			return true;
		}
		return false;
	}

	public override void dispel()
	{
		// Unhooked from the host first, then dispelEvent runs the dispel of every buff subscribed
		// to this aura, before the component is destroyed.
		host.removeBuff -= dispel;
		activateDispelEvent();
		Destroy(this);
	}

	protected void and(bool t)
	{
	}
}
