/*
 * A button that toggles a panel between startPos and endPos. On release it plays a click and
 * starts a coroutine that moves slideTrans over about 1/slideSpeed seconds. sliding blocks new
 * presses while the panel is moving, and slided records which end it rests at.
 */
using UnityEngine;
using System.Collections;

public class slideButton : MonoBehaviour
{
    public Transform slideTrans;
	public Vector3 startPos;
    public Vector3 endPos;
    bool slided;
    bool sliding;
    public float slideSpeed = 1;
    // Use this for initialization
    void Start()
    {
        // Only x and z come from the inspector. y is taken from the panel's current height, so the
        // slide never changes its height.
        startPos.y = slideTrans.localPosition.y;
        endPos.y = slideTrans.localPosition.y;
    }
	
	void OnPress(bool ispressed)
    {
        // This is set before the menu and alert checks, so a click is consumed even when it is
        // ignored.
        worldMapTower.skipClick = true;
		if(saveData.menuMode || mapAlertPanel.alerting )return;
        // The slide starts on release only, and never while one is already running.
        if (!ispressed && !sliding)
        {
            UISound.play(UISoundClip.click);
            sliding = true;
            StartCoroutine(slide());
        }
    }

    IEnumerator slide()
    {
        float t = 0;
        if (slided)
        {
            // t can pass 1 on the last frame, but Vector3.Lerp clamps it, so the panel stops
            // exactly at the target.
            while (t <= 1)
            {
                t += Time.deltaTime * slideSpeed;
                slideTrans.localPosition = Vector3.Lerp(endPos, startPos, t);
                yield return null;
            }
            slided = false;
            sliding = false;
        }
        else
        {
            while (t <= 1)
            {
                t += Time.deltaTime * slideSpeed;
                slideTrans.localPosition = Vector3.Lerp(startPos, endPos, t);
                yield return null;
            }
            slided = true;
            sliding = false;
        }
    }

}
