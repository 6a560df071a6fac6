using UnityEngine;

/// <summary>
/// On the main camera (a child of the camera rig): a short push of its local position and rotation that springs
/// back, and a timed earthquake. myTrans is the camera for effects placed in front of it.
/// </summary>
public class CamShake : MonoBehaviour
{
	public static Transform myTrans;
	static CamShake thisShake;
	Vector3 offset;
	Vector3 turn;
	float quakeTimer;

	void Awake()
	{
		myTrans = transform;
		thisShake = this;
	}

	public static void shake(Vector3 offset, Vector3 rotation)
	{
		thisShake.offset += offset;
		thisShake.turn += rotation;
	}

	public static void earthquake(float seconds)
	{
		thisShake.quakeTimer = Time.time + seconds;
	}

	void LateUpdate()
	{
		Vector3 quake = Time.time < quakeTimer ? Random.insideUnitSphere * 0.1f : Vector3.zero;
		myTrans.localPosition = offset + quake;
		myTrans.localRotation = Quaternion.Euler(turn);
		offset = Vector3.Lerp(offset, Vector3.zero, Time.deltaTime * 10f);
		turn = Vector3.Lerp(turn, Vector3.zero, Time.deltaTime * 10f);
	}
}
