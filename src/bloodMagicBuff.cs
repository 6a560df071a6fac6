using UnityEngine;

// the mage spends life as mana (spendMana turns the cost into life lost)
public class bloodMagicBuff : buff_script
{
	spellcasting_script target;

	public void setup(float dura, spell_script ss)
	{
		target = hookMage(dura, ss);
		target.manaAdjustment.bloodMagic++;
		target.updateStats(spellcastingAction.updateBloodMagic);
	}

	public override void dispel()
	{
		target.manaAdjustment.bloodMagic--;
		target.updateStats(spellcastingAction.updateBloodMagic);
		unhookBuff(target.stats);
	}
}
