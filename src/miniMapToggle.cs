/*
 * Switches a camera between a mini and a normal view when a left click hits its first child. Start
 * adds a mesh collider so the layer-30 raycast can hit it.
 */
using UnityEngine;

public class miniMapToggle : MonoBehaviour {
	public Camera	cam;
	public float 	normalSize;
	public Rect		normalRect;
	public float	miniSize;
	public Rect		miniRect;
	bool			mini;
	
	void Start(){
		Transform c = gameObject.transform.GetChild(0);
		if(c.collider == null) {
			c.gameObject.AddComponent<MeshCollider>();
		}
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			if(Physics.Raycast(cam.camera.ScreenPointToRay(Input.mousePosition),1000f, 1<<30)){
				toggle();
				tracker_gui.mouseTakenTime = Time.frameCount;
			}
		}
	}
	
	void toggle(){
		mini=!mini;
		if(mini){
			cam.orthographicSize=miniSize;
			cam.rect=miniRect;
		} else {
			cam.orthographicSize=normalSize;
			cam.rect=normalRect;
		}
	}
}
