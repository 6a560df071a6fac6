/*
 * On enable, drops the object onto a layer 13 hit within 10 units below.
 */
using UnityEngine;

public class groundGFX : MonoBehaviour {
	void OnEnable(){
		RaycastHit hit;
		if(Physics.Raycast(transform.position, -Vector3.up,out hit,10f,1<<13)){
			transform.position = hit.point;
		}
	}
}
