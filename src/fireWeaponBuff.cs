/*
 * Turns the host's equipped weapons in all four slots to fire damage, spawns a fire effect on each
 * and raises buffedness by one. Dispel writes back the stored elements, destroys the effects and
 * removes the buff.
 */
using UnityEngine;
using System.Collections.Generic;

public class fireWeaponBuff : buff_script{
	private statsController target;
	private float duration;
	private d_type[] originalWeaponElement;
	private List<GameObject> gfx = new List<GameObject>();
	
	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss){
		duration = dura;
		mp = mana;
		id = spell;
		
		target = GetComponent<statsController>();
		// Each slot's own element is kept, and dispel writes it back to that slot.
		originalWeaponElement = target.wpn_dmgtype;
		// Empty slots are skipped, so gfx gets one effect per equipped weapon and may stay empty.
		for(int i=0;i<4;++i){
			if(target.wpn[i]!=null){
				target.wpn[i].damage_type = d_type.fire;
				gfx.Add(GOM.gfxInstWpn("Fire1",target,i));
			}
		}
		if((s_script=ss) != null)
			setupEvent(true);
		target.removeBuff += dispel;
		target.buffedness++;
		if(duration!=0){	Invoke("dispel",duration);	}
	}
	
	public override void dispel(){
		if(s_script != null)
			setupEvent(false);
		target.removeBuff -= dispel;
		// This matches the increment in setup; a dispel without a prior setup would leave
		// buffedness off by one.
		target.buffedness--;
		for(int i=0;i<4;++i){
			if(target.wpn[i]!=null){
				target.wpn[i].damage_type = originalWeaponElement[i];
			}
		}
		if(gfx.Count>0){
			for(int i=0; i<gfx.Count; ++i){
				Destroy(gfx[i]);
			}
		}
		Destroy(this);
	}
}
