using UnityEngine;

/// <summary>
/// A pulsing highlight sprite: setActive(true) shows it and makes it pulse, false hides it.
/// </summary>
public class animateSprite : MonoBehaviour
{
	public UISprite sprite;
	public float speed = 4f;
	public bool active;

	public void setActive(bool on)
	{
		if(on == active) return;
		active = on;
		sprite.enabled = on;
	}

	void Update()
	{
		if(active) sprite.alpha = 0.6f + 0.4f * Mathf.Sin(Time.time * speed);
	}
}
