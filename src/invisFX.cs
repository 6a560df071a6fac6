using UnityEngine;

/// <summary>
/// The dissolve effect of a portal jump: moved to the given point and played for a moment.
/// </summary>
public class invisFX : MonoBehaviour
{
	public float duration = 1f;
	float timer;

	public void play(Vector3 position)
	{
		transform.position = position;
		gameObject.SetActive(true);
		timer = Time.time + duration;
	}

	void Update()
	{
		if(Time.time > timer) gameObject.SetActive(false);
	}
}
