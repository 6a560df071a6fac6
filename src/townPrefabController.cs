/*
 * Serialized list of prefabs, each with a position and rotation, that the town spawns under its
 * root.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class townItem {
	public GameObject prefab;
	public Vector3 pos;
	public Quaternion rot;
}

[Serializable]
public class townPrefabController : MonoBehaviour {
	public List<townItem> prefabList = new List<townItem>();
}
