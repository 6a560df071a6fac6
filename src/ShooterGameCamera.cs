using UnityEngine;

/// <summary>
/// The battle camera rig: follows the player mage from behind and above; zoomOut pulls it back while a mana
/// circle is being placed.
/// </summary>
public class ShooterGameCamera : MonoBehaviour
{
	static ShooterGameCamera thisCam;
	public Transform target;
	public float distance = 8f;
	public float height = 5f;
	public float zoomedDistance = 16f;
	bool zoomed;
	Transform myTrans;

	void Awake()
	{
		thisCam = this;
		myTrans = transform;
	}

	public static void followPlayer(Transform player)
	{
		thisCam.target = player;
	}

	public static void zoomOut()
	{
		thisCam.zoomed = true;
	}

	public static void zoomIn()
	{
		thisCam.zoomed = false;
	}

	void LateUpdate()
	{
		if(target == null) return;
		float d = zoomed ? zoomedDistance : distance;
		Vector3 goal = target.position - target.forward * d + Vector3.up * (zoomed ? height * 2f : height);
		myTrans.position = Vector3.Lerp(myTrans.position, goal, Mathf.Min(1f, Time.deltaTime * 5f));
		myTrans.LookAt(target.position + Vector3.up);
	}
}
