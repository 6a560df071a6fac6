/*
 * On Awake, instantiates the BattleUI prefab from Resources and gives its tracker_gui a
 * back-reference plus three scene objects.
 */
using UnityEngine;

public class StartingPosition : MonoBehaviour {
	public Transform[] p1SpawnPoint = new Transform[6];
	public Transform p1TowerPos;
	public Transform p1Pos;
	public Transform[] p2SpawnPoint = new Transform[6];
	public Transform p2TowerPos;
	public Transform p2Pos;
	public Vector4 ambientColor;
	public GameObject[] sceneObject = new GameObject[3];

	public tracker_gui tracker;

	void Awake () {
		tracker = ((GameObject)Instantiate(Resources.Load("BattleUI"))).GetComponent<tracker_gui>();
		// Tracker indices are offset by one, so slot 0 there is left untouched.
		tracker.sceneObject[1] = sceneObject[0];
		tracker.sceneObject[2] = sceneObject[1];
		tracker.sceneObject[3] = sceneObject[2];
		tracker.startingPosition = this;
	}
}
