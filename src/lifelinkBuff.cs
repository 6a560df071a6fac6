/*
 * Each positive hit the unit lands heals its mage, found at unitStats[faction*40+5], by that
 * damage; a missing or dead mage gets nothing. Dispel unhooks the handler.
 */
using UnityEngine;

// the unit's summoner heals the damage the unit deals
public class lifelinkBuff : buff_script
{
	statsController target;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		target.buffedness++;
		target.onHit += link;
	}

	void link(statsController attacker, statsController victim, d_type type, float damage)
	{
		statsController mage = tracker_gui.unitStats[target.faction*40+5];
		if (mage != null && !mage.dead && damage > 0) mage.heal(damage);
	}

	public override void dispel()
	{
		target.buffedness--;
		target.onHit -= link;
		unhookBuff(target);
	}
}
