using UnityEngine;

// immune to spells of rarity below arg (1: common, 2: common and uncommon)
public class spellImunityBuff : buff_script
{
	statsController target;
	int old;

	public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		old = target.spellImmunityRank;
		target.spellImmunityRank = Mathf.Max(old, (int)a);
		target.buffedness++;
	}

	public override void dispel()
	{
		target.spellImmunityRank = old;
		target.buffedness--;
		unhookBuff(target);
	}
}
