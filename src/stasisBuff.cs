/*
 * Applies a stasis buff that raises the mana-hosed counter on its target and on the unit in an
 * opposing tracker slot. It drains the target's mana every quarter second and ends on timeout, a
 * failed spend or the removeBuff event, undoing both counters.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class stasisBuff : buff_script {
	spellcasting_script target, foe;
	GameObject gfx;
	public void setup (float dura, spell_script ss){
		mp = ss.mp;
		id = ss.id;
		if (dura != 0) Invoke ("dispel", dura);
		target = GetComponent<spellcasting_script> ();
		gfx = GOM.gfxInstPOD("stasisGFX", Vector3.zero, target.stats);
		// Flips faction 0 and 1, so faction 0 reads slot 45 and faction 1 reads slot 5.
		int opposingFaction = 1 - target.stats.faction;
		if(tracker_gui.unitStats[opposingFaction*40+5]!=null && tracker_gui.unitStats[opposingFaction*40+5].spcasting!=null)
			foe = tracker_gui.unitStats[opposingFaction*40+5].spcasting;
		++target.manaAdjustment.manaHosed;
		if(foe!=null) ++foe.manaAdjustment.manaHosed;
		StartCoroutine (upkeep ());
		GetComponent<statsController>().removeBuff += new statsFloatHandler(dispel);
	}
	IEnumerator upkeep () {
		while (target.spendMana (6, 0.25f)) yield return new WaitForSeconds (.25f);
		dispel ();
	}
	public override void dispel ()
	{
		GetComponent<statsController>().removeBuff -= new statsFloatHandler(dispel);
		--target.manaAdjustment.manaHosed;
		if(foe!=null) --foe.manaAdjustment.manaHosed;
		Destroy(gfx);
		Destroy (this);
	}
}
