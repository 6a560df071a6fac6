// Stand-in for NGUI's NGUITools: the two helpers the game calls.
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// Depth stays 0 in this stub, whereas NGUI's AddWidget places the new widget above the
	/// parent's other widgets.
	/// </summary>
	public static T AddWidget<T>(GameObject parent) where T : UIWidget
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.layer = parent.layer;
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go.AddComponent<T>();
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		Transform t = go.transform;
		while (t != null && t.GetComponent<T>() == null) t = t.parent;
		return t == null ? null : t.GetComponent<T>();
	}
}
