/*
 * Adds 20 to the extra mana cost of this caster and of the opposing caster in the other faction's
 * slot 5, then recomputes their costs. Dispel undoes exactly that; it runs after dura seconds when
 * dura is nonzero, or when removeBuff is raised.
 */
using UnityEngine;

public class aetherStormBuff : buff_script
{
	private spellcasting_script target, foe;
	
	GameObject gfx;
	
	public void setup (float dura, spell_script ss)
	{
		mp = ss.mp;
		id = ss.id;
		gfx = GOM.gfxInstCD ("stormGFX",new Vector3(0,0,3));
		if(dura != 0.0f)
		{
			Invoke("dispel", dura);
		}

		target = gameObject.GetComponent<spellcasting_script>();
		int foeIndex = 1-target.stats.faction;
		if(tracker_gui.unitStats[foeIndex*40+(4+1)] != null && tracker_gui.unitStats[foeIndex*40+(4+1)].spcasting != null)
		{
			foe = tracker_gui.unitStats[foeIndex*40+(4+1)].spcasting;
		}
		// Dispel runs the same three calls with -20, so each stacked buff adds and later removes
		// exactly 20.
		target.manaAdjustment.additionalManaCost+=20f;
		target.refreshManaCost ();
		target.updateStats (spellcastingAction.updateAddMPCost);
		if(foe != null)
		{
			foe.manaAdjustment.additionalManaCost+=20f;
			foe.refreshManaCost ();
			foe.updateStats (spellcastingAction.updateAddMPCost);
		}
		gameObject.GetComponent<statsController>().removeBuff += new statsFloatHandler(dispel);
	}
	
	public override void dispel()
	{
		gameObject.GetComponent<statsController>().removeBuff -= new statsFloatHandler(dispel);
		target.manaAdjustment.additionalManaCost-=20f;
		target.refreshManaCost ();
		target.updateStats (spellcastingAction.updateAddMPCost);
		if(foe != null)
		{
			foe.manaAdjustment.additionalManaCost-=20f;
			foe.refreshManaCost ();
			foe.updateStats (spellcastingAction.updateAddMPCost);
		}
		Destroy (gfx);
		Destroy (this);
	}
}
