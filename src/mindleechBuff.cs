using UnityEngine;

// curse: for each of the next 3 spells the cursed mage casts, the caster recharges a spell
public class mindleechBuff : buff_script
{
	spellcasting_script target, leecher;
	int count = 3;

	public void setup(float dura, spell_script ss)
	{
		leecher = ss.sc_script;
		target = hookMage(dura, ss);
		target.spellCastedEvent += leech;
	}

	void leech(spell_script spellUsed)
	{
		leecher.gainSpell(1);
		if (--count <= 0) dispel();
	}

	public override void dispel()
	{
		target.spellCastedEvent -= leech;
		unhookBuff(target.stats);
	}
}
