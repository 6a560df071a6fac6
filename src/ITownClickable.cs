/*
 * Unity component that tags an object with a type, defaulting to empty text and zero loot.
 */
using UnityEngine;
using Holoville.HOTween;

public class ITownClickable : MonoBehaviour {
	public clickableType type;

	public virtual string getTxt ()
	{
		return string.Empty;
	}

	public virtual int getLoot ()
	{
		return 0;
	}
}
