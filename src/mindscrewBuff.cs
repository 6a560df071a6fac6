/*
 * Raises drawCardTimerAdd by 10 on setup and lowers it by the same 10 on dispel, calling
 * updateStats after each change.
 */
using UnityEngine;

// curse: the mage's spells take 10 more seconds to recharge
public class mindscrewBuff : buff_script
{
	spellcasting_script target;

	public void setup(float dura, spell_script ss)
	{
		target = hookMage(dura, ss);
		target.property.drawCardTimerAdd += 10;
		target.updateStats(spellcastingAction.updateDrawTimer);
	}

	public override void dispel()
	{
		target.property.drawCardTimerAdd -= 10;
		target.updateStats(spellcastingAction.updateDrawTimer);
		unhookBuff(target.stats);
	}
}
