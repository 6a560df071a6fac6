using UnityEngine;

/// <summary>
/// NGUI label that stays over a fixed world point, growing as the camera nears and hiding beyond
/// 175 units or behind the camera.
/// </summary>
public class hoverText : MonoBehaviour{
	private Vector3 target;
	private Transform myTrans;
	private UILabel myLabel;
	private Camera cam;
	private Transform mainCam;
	private float tempDist;
	
	public void setup(Transform t, Vector3 o){
		// The point is taken once, so the label does not follow t afterwards.
		target = t.position+o;
	}
	void Start(){
		myTrans = transform;
		myLabel = GetComponent<UILabel>();
		cam = miniMapController.thisCon.guiCam;
		mainCam = miniMapController.thisCon.mainCam;
	}
	void Update(){
		if((tempDist = (target-mainCam.position).magnitude)>175 || Vector3.Dot(target-mainCam.position, mainCam.forward) < 0){
			myLabel.enabled = false;	return;
		}
		else myLabel.enabled = true;
		// At distance 0 it is 65x520, shrinking linearly to 25x200 at distance 175.
		myLabel.height = (int)(25+40*(1-tempDist/175));
		myLabel.width = (int)(200+320*(1-tempDist/175));
		// Projects through the main camera, then unprojects through the GUI camera to place the
		// label.
		myTrans.position = cam.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(target));
		// Zeroing local z keeps the label on the UI plane.
		myTrans.localPosition = new Vector3(myTrans.localPosition.x,myTrans.localPosition.y,0);
	}
}
