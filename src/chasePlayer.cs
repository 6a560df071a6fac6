using UnityEngine;

// keeps an effect at its target's position plus offset
public class chasePlayer : MonoBehaviour
{
	public Transform target;
	public Vector3 offset;
	public bool netCopy;

	void LateUpdate()
	{
		if (target != null) transform.position = target.position + offset;
	}
}
