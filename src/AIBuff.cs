/*
 * Buff that swaps a unit's AI to a chosen type through the AIChange event; a charm can be
 * resisted, with chance charmResist, before anything is hooked.
 */
using UnityEngine;

// changes the unit's behaviour (attacker, berserk, defender, charmed, bodyguard)
public class AIBuff : buff_script
{
	statsController target;
	ai type;

	public void setup(ai a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		type = a;
		target = GetComponent<statsController>();
		if (a == ai.charmed && Random.value < target.charmResist)
		{
			Destroy(this);
			return;
		}
		hookBuff(dura, mana, spell, ss);
		target.removeMental += dispel;
		target.AIChange += apply;
		// apply is hooked before aiChange is called; dispel does the reverse, unhooking apply
		// before it calls aiChange again.
		target.aiChange();
	}

	void apply()
	{
		target.ai_type = type;
	}

	public override void dispel()
	{
		target.removeMental -= dispel;
		target.AIChange -= apply;
		target.aiChange();
		unhookBuff(target);
	}
}
