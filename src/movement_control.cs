/*
 * Moves the player mage toward a point tapped on layer 13, turning it to face the way it walks.
 * Each frame Update first reads a new tap, then steps toward destination until it is close, and
 * then stops through standGround. standGround and setDestination also switch the run animation, so
 * other code can stop or send the mage the same way.
 */
using UnityEngine;

/// <summary>
/// On the player mage: a tap on the ground (layer 13) walks it there; standGround stops it.
/// </summary>
public class movement_control : MonoBehaviour
{
	public float move_speed = 5f;
	public bool moving;
	public Vector3 destination;
	statsController stats;
	CharacterController cc;
	Animator anim;
	Transform myTrans;

	void Start()
	{
		stats = GetComponent<statsController>();
		cc = GetComponent<CharacterController>();
		anim = GetComponent<Animator>();
		myTrans = transform;
	}

	public void standGround()
	{
		moving = false;
		if(anim != null) anim.SetBool(an.runBool, false);
	}

	public void setDestination(Vector3 pos)
	{
		destination = pos;
		moving = true;
		if(anim != null) anim.SetBool(an.runBool, true);
	}

	void Update()
	{
		// Only a living unit of faction 0 reacts to taps or keeps walking.
		if(stats.faction != 0 || stats.dead) return;
		// A touch that UI code claimed this frame (mouseTakenTime equals the current frame) does
		// not move the mage.
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && tracker_gui.mouseTakenTime != Time.frameCount)
		{
			RaycastHit hit;
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit, 1000f, 1 << 13))
				setDestination(hit.point);
		}
		if(!moving) return;
		Vector3 dir = destination - myTrans.position;
		dir.y = 0;
		// 0.09 is 0.3 squared, so the mage arrives within 0.3 units horizontally; height is
		// ignored because dir.y was zeroed.
		if(dir.sqrMagnitude < 0.09f)
		{
			standGround();
			return;
		}
		if(!stats.canWalk()) return;
		myTrans.rotation = Quaternion.LookRotation(dir);
		// The step is capped at the remaining distance so it never overshoots: speed 5 at 0.1 s
		// gives 0.5, but 0.2 left gives 0.2.
		Vector3 step = dir.normalized * Mathf.Min(move_speed * Time.deltaTime, dir.magnitude);
		if(cc != null && cc.enabled) cc.Move(step);
		else myTrans.position += step;
	}
}
