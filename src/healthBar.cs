/*
 * World-space bar that faces the camera and stays visible for 4.2 seconds after each setHealth
 * call.
 */
using UnityEngine;

public class healthBar : MonoBehaviour {
	private Transform camTrans;
	private Transform myTrans;
	private float timer;
	public Transform green;
	
	void Awake(){
		Camera cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		if(cam == null)		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponentInChildren<Camera>();
		camTrans = cam.transform;
		myTrans = transform;
	}
	
	void Update () {
		myTrans.LookAt(camTrans.position);
		if(Time.time>timer){
			gameObject.SetActive(false);
		}
	}
	
	public void setHealth(float percent){
		// At percent 0.5 the bar moves to x 0.21 and its depth becomes 0.0576, so it shrinks
		// toward one edge.
		green.localPosition = new Vector3(0.42f-0.42f*percent,0,0.02f);
		green.localScale = new Vector3(0.016f,1,0.1152f*percent);
		gameObject.SetActive(true);
		timer = Time.time+4.2f;
	}
}
