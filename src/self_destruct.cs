/*
 * Destroys its GameObject time_to_die seconds after Awake, three seconds by default.
 */
using UnityEngine;

public class self_destruct : MonoBehaviour
{
	public float time_to_die = 3.0f;

	void Awake ()
	{
		Destroy(gameObject, time_to_die);
	}
}
