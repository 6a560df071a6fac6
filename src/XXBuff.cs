/*
 * Applies a power and toughness buff or debuff to the statsController on the same object. setup
 * stores and scales the values, attaches a particle and subscribes updatePower and updateToughness
 * to the target's PowerAdd and ToughAdd events. dispel undoes each subscription and destroys the
 * particle and the component, so setup must run before it.
 */
using UnityEngine;

public class XXBuff : buff_script {
	statsController target;
	float	power, toughness, duration;
	
	GameObject gfx;
	int buffedness;
	
	//Buff setup function
	public void setup(float p, float t, float dura, float mana,
		spellEnum spell, IBuffEvent ss)
	{
		//Setup parameters
		power		= p;
		toughness	= t;
		duration	= dura;
		mp			= mana;
		id			= spell;
		
		target = GetComponent<statsController>();
		
		//Adjust buffs and spells according to team
		preprocessPowerToughness();
		
		//Special events on buff/debuff
		if ((s_script = ss) != null) setupEvent(true);
		
		//Buffedness: 1 for +Hp or +Power, 2-3 for stronger buffs
		if (p+t > 0) {
			buffedness = 1;
			// Example: p+t of 300 gives 1, 600 gives 2 and 1000 gives 3; a total of zero or less
			// leaves 0.
			if (p+t > 500) {
				buffedness++;
				if (p+t > 900) buffedness++;
			}
		}
		
		//Particle
		if (p+t >= 0) gfx = GOM.gfxInstPOD(
			"FallingStars", Vector3.up*1f, target);
		else gfx = GOM.gfxInstPOD(
			"minusDebuff", Vector3.up*0.5f, target);
		gfx.transform.parent = target.myTrans;
		
		//Buff
		target.buffedness	+= buffedness;
		target.removeBuff	+= dispel;
		// A zero duration schedules no timed dispel, so the buff lasts until removeBuff fires.
		if (duration != 0f) Invoke("dispel", duration);
		
		//Buff: updates combat stats even if buff amount = 0 atm
		if (power != 0f) {
			target.PowerAdd		+= updatePower;
			target.powerBuff();
		}
		if (toughness != 0f) {
			target.ToughAdd		+= updateToughness;
			target.toughnessBuff();
		}
	}
	
	void preprocessPowerToughness() {
		if (target == null) return;
		// Counts occupied unit slots among the five at faction*40+position*5; with 2 units, power
		// 100 becomes 50.
		int units = 0;
		for (int i=0; i<5; i++)
			if (tracker_gui.unit[target.faction*40+
				target.position*5+i] != null) units++;
		
		power		= power/units;
		toughness	= toughness/units;
		
		if (power == 0f) return;
		power = power*target.base_rot/20f;
		// Divides by the index of the first empty slot after slot 0, e.g. weapons in slots 0 and 1
		// only divide by 2, so each weapon gets a share.
		for (int i=0; i<4; i++) {
			if (target.wpn[i] == null && i > 0) {
				power = power/(i);
				return;
			}
		}
		power = power/4;
	}
		
	//Update combat stats
	public void updatePower() {
		for (int i=0;i<4;i++) {
			if (target.wpn[i] != null) {
				target.wpn[i].damage	+= power;
			}
		}
	}
	public void updateToughness() {
		target.max_hp	+= toughness;
		target.cur_hp	+= toughness;
	}
	
	//General dispel method
	public override void dispel() {
		//Dispel methods 
		if (s_script != null) setupEvent(false);
		
		target.buffedness -= buffedness;
		target.removeBuff -= dispel;
		if (power != 0f) {
			target.PowerAdd -= updatePower;
			target.powerBuff();
		}
		if (toughness != 0f) {
			if (toughness > 0) target.cur_hp += toughness;
			
			target.ToughAdd	-= updateToughness;
			target.toughnessBuff();
		}
		
		//Remove particle
		Destroy(gfx);
		Destroy(this);
	}
}
