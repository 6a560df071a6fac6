/*
 * A shield that also acts as a buff source. initIBuff prepares the shared state: the caster's
 * spellcasting script, the mp and the targetUnit creature. The nearby* methods then rebuild
 * targetUnit's target list from tracker_gui.unitStats and return how many units they found, so
 * subclasses can apply gains to those units. buffedList records entering and leaving units after a
 * short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class shieldAura : shieldScript, IBuffEvent
{
	// units that are currently buffed
	[HideInInspector]
	public List<statsController> buffedList;
	protected tracker_gui tracker;
	protected creature targetUnit;
	protected statsController host;
	protected statsController[] target = new statsController[5];
	
	spellcasting_script _sc_script;
	bool _eventOn;
	Transform _source;
	float _sourceRange;
	float _duration;
	spellEnum _id;
	float _mp;
	float _multiplier;

	public event dispelBuffHandler dispelEvent;
	public event dispelBuffHandler OutOfRangeEvent;
	
	public spellcasting_script sc_script
	{
		get{return _sc_script;}
		set{_sc_script = value;}
	}
	
	public float duration
	{
		get{return _duration;}
		set{_duration = value;}
	}
	
	public bool eventOn
	{
		get{return _eventOn;}
		set{_eventOn = value;}
	}

	public Transform source
	{
		get{return _source;} 
		set{_source = value;}
	}

	public float sourceRange
	{
		get{return _sourceRange;}
		set{_sourceRange = value;}
	}

	public spellEnum id
	{
		get{return _id;}
		set{_id = value;}
	}

	public float mp
	{
		get{return _mp;}
		set{_mp = value;}
	}

	public float multiplier
	{
		get{return _multiplier;}
		set{_multiplier = value;}
	}

	/// <summary>
	/// While eventOn is false, every unit counts as not buffed and buffedList is never read.
	/// </summary>
	public bool notBuffed(statsController tgt)
	{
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

	/// <summary>
	/// The list changes only after a 0.15 s delay. An add rechecks notBuffed at that moment, so two
	/// quick enters for one unit store it once while eventOn is true.
	/// </summary>
	IEnumerator updateBuffedList(statsController itm, bool add)
	{
		yield return new WaitForSeconds(0.15f);
		if (add)
		{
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

	/// <summary>
	/// Must run before the nearby* methods, notBuffed and updateBuffedList, which rely on
	/// targetUnit, sc_script and the buffedList created here.
	/// </summary>
	protected void initIBuff(spellEnum sid, float range)
	{
		source = transform;
		sourceRange = range;
		mp = shieldMP;
		sc_script = casterStats.spcasting;
		id = sid;
		duration = 0;
		buffedList = new List<statsController>();
		eventOn = true;
		targetUnit = new creature(this);
		targetUnit.casterStats = casterStats;
	}

	// counts living units within range of pos and adds them as targets
	protected int nearbyUnits(Vector3 pos, float range, int start = 2)
	{
		int count = 0;
		targetUnit.init(this);
		// unitStats is read as 2 faction blocks of 8 rows of 5, at index i*40 + h*5 + j. start
		// skips leading rows: start 1 omits indices 0-4 and 40-44.
		for (int i = 0; i < 2; i++)
			for (int h = start; h < 8; h++)
				for (int j = 0; j < 5; j++)
				{
					var unit = tracker_gui.unitStats[i*40+h*5+j];
					// range is compared with the squared distance, so callers pass a squared
					// radius, such as 36 for 6 units.
					if (unit != null && !unit.dead && (unit.myTrans.position - pos).sqrMagnitude <= range)
					{
						targetUnit.target.Add(unit);
						count++;
					}
				}
		return count;
	}

	// same as nearbyUnits, but only beasts
	protected int nearbyBeastUnits(Vector3 pos, float range, int start = 2)
	{
		int count = 0;
		targetUnit.init(this);
		for (int i = 0; i < 2; i++)
			for (int h = start; h < 8; h++)
				for (int j = 0; j < 5; j++)
				{
					var unit = tracker_gui.unitStats[i*40+h*5+j];
					if (unit != null && !unit.dead && unit.creatureType == creature_type.beast
					    && (unit.myTrans.position - pos).sqrMagnitude <= range)
					{
						targetUnit.target.Add(unit);
						count++;
					}
				}
		return count;
	}

	// same as nearbyUnits, but only the caster's faction
	protected int nearbyFriendUnits(Vector3 pos, float range, int start = 2)
	{
		int count = 0;
		targetUnit.init(this);
		// Only the caster's faction block is scanned. For faction 1 with start 1, that is indices
		// 45 to 79.
		int faction = sc_script.stats.faction;
		for (int h = start; h < 8; h++)
			for (int j = 0; j < 5; j++)
			{
				var unit = tracker_gui.unitStats[faction*40+h*5+j];
				if (unit != null && !unit.dead && (unit.myTrans.position - pos).sqrMagnitude <= range)
				{
					targetUnit.target.Add(unit);
					count++;
				}
			}
		return count;
	}

	protected void and(bool t)
	{
	}
}
