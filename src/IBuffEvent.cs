using UnityEngine;

/// <summary>
/// A source of buffs (spell, shield aura, missile, aura buff) that the buffs it made listen to.
/// </summary>
public interface IBuffEvent
{
	spellcasting_script sc_script { get; set; }
	float duration { get; set; }
	bool eventOn { get; set; }
	Transform source { get; set; }
	float sourceRange { get; set; }
	spellEnum id { get; set; }
	float mp { get; set; }
	float multiplier { get; set; }
	bool notBuffed(statsController tgt);
	void enterBuff(statsController tgt);
	void leaveBuff(statsController tgt);
	event dispelBuffHandler dispelEvent;
	event dispelBuffHandler OutOfRangeEvent;
}
