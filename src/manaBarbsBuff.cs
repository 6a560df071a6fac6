using UnityEngine;

// curse: the mage takes 1 fire damage per 50 mana it spends
public class manaBarbsBuff : buff_script
{
	spellcasting_script target;

	public void setup(float dura, spell_script ss)
	{
		target = hookMage(dura, ss);
		target.manaSpentEvent += barb;
	}

	void barb(spellcasting_script caster, int element, float amount)
	{
		target.stats.take_damage(d_type.fire, amount*2*multiplier);
	}

	public override void dispel()
	{
		target.manaSpentEvent -= barb;
		unhookBuff(target.stats);
	}
}
