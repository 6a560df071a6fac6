/*
 * Animates one sword swing around the up axis, then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class sbGFX : MonoBehaviour
{
	Transform myTrans;

	void Start ()
	{
		myTrans = transform;
		myTrans.Rotate(Vector3.up * -100);
		StartCoroutine(swingSword());
	}

	IEnumerator swingSword()
	{
		float timer = 0;
		// About 0.5 s at 400 degrees per second sweeps roughly 200 degrees, starting from the -100
		// set in Start.
		while (timer <= 0.5f)
		{
			myTrans.Rotate(Vector3.up * 400 * Time.deltaTime);
			timer += Time.deltaTime;
			yield return null;
		}
		Destroy(gameObject);
	}
}
