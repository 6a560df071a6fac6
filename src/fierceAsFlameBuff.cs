/*
 * Raises element power slot 0 of the host's spellcasting_script by one and refreshes its stats,
 * undoing both on dispel.
 */
using UnityEngine;

public class fierceAsFlameBuff : buff_script{
	private spellcasting_script target;
	
	public void setup(float dura, spell_script ss){
		mp = ss.mp;
		id = ss.id;
		if(dura!=0){	Invoke("dispel",dura);	}
		target = GetComponent<spellcasting_script>();
		// Each setup adds one and each dispel removes one.
		target.spellElementPower[0]++;
		target.updateStats(spellcastingAction.updateSpElemPower);
		GetComponent<statsController>().removeBuff += dispel;
	}
	
	public override void dispel(){
		GetComponent<statsController>().removeBuff -= dispel;
		target.spellElementPower[0]--;
		target.updateStats(spellcastingAction.updateSpElemPower);
		Destroy(this);
	}
}
