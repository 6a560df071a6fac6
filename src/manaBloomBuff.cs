/*
 * Each new circle the mage places sets its eight mana pools to their maxima and refreshes the
 * tracker's mana display; the manaRitual effect stays until dispel destroys it.
 */
using UnityEngine;

// placing a mana circle fully refills the mage's mana
public class manaBloomBuff : buff_script
{
	spellcasting_script target;
	GameObject gfx;

	public void setup(float dura, spell_script ss)
	{
		target = hookMage(dura, ss);
		target.newCircleEvent += bloom;
		gfx = GOM.gfxInstPOD("manaRitual", Vector3.zero, target.stats);
	}

	void bloom(statsController sender)
	{
		for (int i = 0; i < 8; i++) target.cur_mp[i] = target.max_mp[i];
		tracker_gui.tracker.updateMana();
	}

	public override void dispel()
	{
		target.newCircleEvent -= bloom;
		Destroy(gfx);
		unhookBuff(target.stats);
	}
}
