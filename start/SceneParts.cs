// The pieces every scene builder of the start makes: a child object, a label, a pressable sprite with its caption.
using UnityEngine;

public static class SceneParts
{
	public static GameObject obj(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	public static UILabel label(string name, GameObject parent, string text)
	{
		UILabel l = obj(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	// a pressable sprite with its caption in a child label
	public static GameObject sprite(string name, GameObject parent, string caption)
	{
		GameObject go = obj(name, parent);
		go.AddComponent<UISprite>();
		if (caption != null)
			label("Label", go, caption);
		return go;
	}
}
