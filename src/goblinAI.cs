/*
 * Melee AI that decides again every half second, by priority: fear first, then charm, the faction
 * banner, low health, and last the configured ai_type.
 */
using UnityEngine;

public class goblinAI : ai_meleefighter {
	public float fleeThreshold = 0.5f;
	protected override aiTask ai_main(){
		aiTimer = Time.time + 0.5f;
		
		if(p2Skip)
			return base.task;
		if(!cc.enabled)			return aiTask.idle;	
		if(!nav_agent.enabled)	return aiTask.idle;
		
		if(stats.fear){					return panicAI();	}
		if(stats.ai_type == ai.charmed){
			// A charmed unit follows the other faction's banner.
			if(tracker_gui.banner[1-stats.faction])		return bannerAI();
			else										return charmedAI();
		}
		if(tracker_gui.banner[stats.faction])			return bannerAI();
		// This check comes before the ai_type switch, so every type falls back to defenderAI at or
		// below fleeThreshold.
		if(stats.cur_hp/stats.max_hp<=fleeThreshold)	return defenderAI();
		switch (stats.ai_type) {
		case ai.defender:	return defenderAI();
		case ai.attacker:	return attackerAI();
		case ai.bodyguard:	return bodyguardAI();
		case ai.assassin:	return assassinAI();
		case ai.sieger:		return siegerAI();
		case ai.berserk:	return berserkAI();
		default:	return aiTask.idle;
		}
	}
}
