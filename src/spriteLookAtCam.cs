/*
 * Turns this object every frame to face the main camera's position, as a billboard sprite.
 */
using UnityEngine;

public class spriteLookAtCam : MonoBehaviour {
    private Transform camTrans;
    private Transform myTrans;

	void Awake () {
        Camera tempCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        if (tempCam == null)
        {
            // Falls back to a camera on a child when the tagged object has none itself.
            tempCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponentInChildren<Camera>();
        }
        camTrans = tempCam.transform;
        myTrans = transform;
	}

    void LateUpdate()
    {
        myTrans.LookAt(camTrans.position);
    }
}
