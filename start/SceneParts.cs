// The pieces every scene builder of the start makes: a child object, a label, a pressable sprite with its caption;
// and the tower's name by its side.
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

// A tower reads "Your tower" or "Enemy tower" by the side it stands on in the battle: in a duel both sides' towers are
// made from the one "playerTower" prefab, and the side is set after it is made.
public class towerName : MonoBehaviour
{
	void Start()
	{
		statsController s = GetComponent<statsController>();
		s.unit_name = s.faction == 0 ? "Your tower" : "Enemy tower";
	}
}
