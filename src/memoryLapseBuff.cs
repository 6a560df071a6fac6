using UnityEngine;

// curse: the mage loses a spell whenever it casts one
public class memoryLapseBuff : buff_script
{
	spellcasting_script target;

	public void setup(float dura, spell_script ss)
	{
		target = hookMage(dura, ss);
		target.spellCastedEvent += forget;
	}

	void forget(spell_script spellUsed)
	{
		target.loseSpell(1);
	}

	public override void dispel()
	{
		target.spellCastedEvent -= forget;
		unhookBuff(target.stats);
	}
}
