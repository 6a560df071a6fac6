/*
 * A tappable container that most often removes itself when it wakes; if kept, it pays coins only
 * once, then removes itself.
 */
using UnityEngine;
using System.Collections;

public class townLoot : ITownClickable {
	bool looted;
	public string containerName = "Crate";
	public int minCoin = 10, maxCoin = 300;
	
	public float chanceToAppear = 0.2f;
	
	void Awake () {
		// With chanceToAppear 0.2, about 80% of containers are removed here.
		if (Random.value > chanceToAppear) {
			Destroy(this);
		}
	}
	
	public override string getTxt () {
		return containerName;
	}
	
	public override int getLoot () {
		if (looted)
			return 0;
		
		looted = true;
		
		StartCoroutine(selfDestruct());
		
		// The +1 makes maxCoin reachable, giving 10 to 300 by default.
		return Random.Range(minCoin,maxCoin+1);
	}
	
	IEnumerator selfDestruct () {
		yield return null;
		Destroy(this);
	}
}
