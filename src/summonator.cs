using UnityEngine;
using System.Collections;

/// <summary>
/// The enemy's summoner in eradicate, assassinate and siege battles: it has no mage, only its leader and units.
/// Where the enemy mage is in battle, the mage summons the army; where it is not (siege), the summonator summons it
/// at its own spot as the mage would, with no mana to spend.
/// </summary>
public class summonator : MonoBehaviour
{
	public statsController leader;

	// the enemy's pacts; element -1 once summoned (the tracker respawns them after)
	pact[] army = new pact[6];
	float aiTimer;
	// summon light 5, 4, 3 spots (forward, right) for 1, 2 or 3 subunits, as ai_spellcasting.summonCoroutine
	static float[][] spot = { new float[] { 3f, 0f }, new float[] { 3f, 2f, 3f, -2f }, new float[] { 4f, 0f, 3f, 2f, 3f, -2f } };

	void Start(){
		if (saveData.currentBattle.enemyMagePrefab != null){
			enabled = false;
			return;
		}
		for (int i = 0; i < 6; i++){
			if (saveData.currentBattle.enemyUnit[i] == pactEnum.none){
				continue;
			}
			army[i] = pactDb.id[(int)saveData.currentBattle.enemyUnit[i]];
			for (int j = 0; j < army[i].subunits; j++){
				GOM.unitPreload(army[i].prefab,(int)saveData.currentBattle.enemyUnit[i],1,i+2,j,false);
			}
			tracker_gui.readySummon(1, i+2, "unknown");
		}
		aiTimer = Time.time;
	}

	// The next decision comes 3–7 s later, at random: the first pact not yet summoned, while summon light 5 is free.
	void Update(){
		if (Time.time > aiTimer){
			aiTimer = Time.time + Random.Range(3f,7f);
			for (int i = 0; i < 6 && tracker_gui.tracker.summonLights[5].ready; i++){
				if (army[i].subunits > 0 && army[i].element != -1){
					StartCoroutine(summonCoroutine(i));
					break;
				}
			}
		}
	}

	IEnumerator summonCoroutine(int idx){
		int ele = army[idx].element;
		army[idx].element = -1;
		float power = saveData.currentBattle.elementalAffinity[ele] * saveData.currentBattle.pactElementPower[ele];
		float[] s = spot[army[idx].subunits - 1];
		for (int i = 0; i < army[idx].subunits; i++){
			yield return null;
			tracker_gui.tracker.summonLights[5-i].move(summonPos(s[i*2],s[i*2+1]));
			tracker_gui.tracker.summonLights[5-i].setup(army[idx].prefab,power,1,idx+2,i);
		}
		yield return new WaitForSeconds(2.75f);
		tracker_gui.tracker.newSummon(1, idx + 2);
	}

	// on the ground in front of the summonator, or of the teleport trap where one is set
	Vector3 summonPos(float fwd, float rght){
		Transform t = tracker_gui.teleportTrap != null ? tracker_gui.teleportTrap : transform;
		Vector3 p = t.position + t.forward*fwd + t.right*rght;
		RaycastHit hit;
		if (Physics.Raycast(p + Vector3.up*50, -Vector3.up, out hit, 100f, 1<<13)){
			return hit.point;
		}
		return p;
	}
}
