/*
 * Runs one artifact ability as a never-ending aura on the caster's GameObject. setup copies the
 * caster's stats into the inherited auraBuff state and starts one coroutine chosen by ability
 * type. The three unit auras add an effect to the shared targetUnit every half second, while
 * breakShield periodically breaches shields near the caster.
 */
using UnityEngine;
using System.Collections;

public class artifactAura : auraBuff {
	
	public artifactAura() {
	}
	
	/// <summary>
	/// Must run right after AddComponent, since the coroutines read host, which is set here; types
	/// without a case leave the component idle.
	/// </summary>
	public void setup(spellcasting_script mage, artiAbilityType effect) {
		
		host = mage.stats;
		mp = 200f;
		id = spellEnum.special;
		buffedList = new System.Collections.Generic.List<statsController>();
		eventOn = false;
		targetUnit = new creature(this);
		targetUnit.casterStats = host;
		
		duration = 0f;
		
		switch (effect) {
		case artiAbilityType.pacifism:
			StartCoroutine(pacifism());
			break;
		case artiAbilityType.slowMoBubble:
			StartCoroutine(speedAura(-0.5f));
			break;
		case artiAbilityType.fastMoBubble:
			StartCoroutine(speedAura(1f));
			break;
		case artiAbilityType.berserkAura:
			StartCoroutine(berserkAura());
			break;
		case artiAbilityType.shieldBreaker:
			StartCoroutine(breakShield());
			break;
		}
	}

	private IEnumerator breakShield() {
		// The first pulse waits 1 to 3 seconds, then pulses repeat every 10, each breaching
		// shields within 15 units on physics layer 15 by 125.
		yield return new WaitForSeconds(Random.Range(1f,3f));
		while (true) {
			GOM.gfxInst("GroundFX_Fire01",host.myTrans.position,host.myTrans.rotation,0f);
			Collider[] shields = Physics.OverlapSphere(host.myTrans.position, 15f, 1<<15);
			if (shields.Length>0) {
				for (int i=0; i<shields.Length; i++) {
					shields[i].GetComponent<shieldScript>().breach(125f);
				}
			}
			yield return new WaitForSeconds(10f);
		}
	}
	
	private IEnumerator berserkAura() {
		eventOn=true;
		source = host.myTrans;
		sourceRange = 36f;
		while (true) {
			if (nearbyUnits(source.position,6f,2, false)>1) {
				targetUnit +=eff.berserk;
			}
			
			yield return new WaitForSeconds(0.5f);
			activateOutOfRangeEvent();
		}
	}
	
	private IEnumerator speedAura(float change) {
		eventOn=true;
		source = host.myTrans;
		sourceRange = 36f;
		while (true) {
			if (nearbyUnits(source.position,6f,1, false)>1) {
				targetUnit += gains.speed*change;
			}
			
			yield return new WaitForSeconds(0.5f);
			activateOutOfRangeEvent();
		}
	}

	private IEnumerator pacifism() {
		eventOn=true;
		source = host.myTrans;
		sourceRange = 36f;
		while (true) {
			if (nearbyUnits(source.position,6f,2, false)>1) {
				targetUnit +=eff.stun;
			}
			
			yield return new WaitForSeconds(0.5f);
			activateOutOfRangeEvent();
		}
	}
}
