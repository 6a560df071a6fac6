/*
 * Turns off the host's death handling and adds two to buffedness; dispel reverses both.
 */
using UnityEngine;

public class godModeBuff : buff_script {
	private statsController target;
	
	public void setup(float duration, float mana, spellEnum spell, IBuffEvent ss){
		mp = mana;
		id = spell;
		target = GetComponent<statsController>();
		target.toggleDeathHandler(false);
		if((s_script=ss) != null)	setupEvent(true);
		target.removeBuff += dispel;
		// The +2 must match the -2 in dispel.
		target.buffedness+=2;
		if(duration!=0)	Invoke("dispel",duration);
	}
	
	public override void dispel(){
		if(s_script != null)	setupEvent(false);
		target.removeBuff-=dispel;
		target.buffedness-=2;
		target.toggleDeathHandler(true);
		Destroy(this);
	}
}
