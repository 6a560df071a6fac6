/*
 * Mage buff that multiplies castingTimeFactor by 1.5 and lowers water max mana, index 1, by 20;
 * dispel undoes both.
 */
using UnityEngine;

// spells recharge 50% faster, max water mana lowered by 20
public class concentrationBuff : buff_script
{
	spellcasting_script target;

	public void setup(float dura, spell_script ss)
	{
		target = hookMage(dura, ss);
		target.property.castingTimeFactor *= 1.5f;
		target.updateStats(spellcastingAction.updateSpellRecharge);
		target.max_mp[1] -= 20;
		// Current water mana is cut to the new cap; dispel raises only the cap, so the mana cut
		// here is not given back.
		target.cur_mp[1] = Mathf.Min(target.cur_mp[1], target.max_mp[1]);
	}

	public override void dispel()
	{
		target.property.castingTimeFactor /= 1.5f;
		target.updateStats(spellcastingAction.updateSpellRecharge);
		target.max_mp[1] += 20;
		unhookBuff(target.stats);
	}
}
