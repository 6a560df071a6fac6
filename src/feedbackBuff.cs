/*
 * Redirects damage aimed at the host unit onto the unit stored at index faction*40+5 of
 * tracker_gui.unitStats and draws a beam between the two. It keeps doing so until dispel runs on
 * timeout or removeBuff, which unhooks both handlers and destroys the beam and itself.
 */
using UnityEngine;

public class feedbackBuff : buff_script{
	private statsController target;
	private float duration;
	private statsController mage;
	
	private GameObject fx;
	
	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss){
		duration = dura;
		mp = mana;
		id = spell;
		target = GetComponent<statsController>();
		int opposite = target.faction;
		// Each faction owns 40 slots, so for faction 1 this reads index 45.
		if(tracker_gui.unitStats[opposite*40+5]!=null){	mage = tracker_gui.unitStats[opposite*40+5];	}
		if(mage!=null){
			fx = GOM.beamInst("beamHurt",target,target.cc.center,mage,mage.cc.center);
			target.damageModifier += transferDamage;
		}
		if((s_script=ss) != null)
			setupEvent(true);
		target.removeBuff += dispel;
		if(duration!=0){	Invoke("dispel",duration);	}
	}
	
	private void transferDamage(statsController attacker, statsController victim, d_type type, ref float damage){
		mage.take_damage(type, damage);
		// Zeroing the ref value cancels the hit on the host after the mage has taken the full
		// amount.
		damage = 0;
	}
	
	public override void dispel(){
		if(s_script != null)
			setupEvent(false);
		target.removeBuff -= dispel;
		target.damageModifier -= transferDamage;
		Destroy(fx);
		Destroy(this);
	}
}
