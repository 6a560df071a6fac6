using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's tower on the world map. A tap on a neighbour town walks the road to it (days pass on the way) and
/// enters it; a tap on the tower's own town enters it; a tap on a battle marker walks to it and opens its event.
/// </summary>
public class worldMapTower : MonoBehaviour
{
	public static miniMapTown currentTown;
	public static bool skipClick;
	public static worldMapTower tower;
	static bool active;
	static List<Vector3> savedPath;	// the rest of a trip cut short by an ambush
	static int savedTarget;

	public float speed = 20f;
	public float daysPerSecond = 0.5f;
	public UILabel coinLabel;
	List<Vector3> path = new List<Vector3>();
	miniMapTown target;
	mapLocation targetLoc;

	void Awake()
	{
		tower = this;
		active = true;
		skipClick = false;
	}

	void Start()
	{
		miniMapController map = miniMapController.thisCon;
		transform.position = saveData.towerV3 == Vector3.zero ? map.towns[0].transform.position : saveData.towerV3;
		currentTown = map.towns[0];
		for (int i = 0; i < map.towns.Length; i++)
		{
			if ((map.towns[i].transform.position - transform.position).sqrMagnitude < (currentTown.transform.position - transform.position).sqrMagnitude)
				currentTown = map.towns[i];
		}
		saveData.towerLocation = currentTown;
		if (saveData.wentIntoBattle && savedPath != null)
		{
			path = savedPath;
			target = map.towns[savedTarget];
		}
		saveData.wentIntoBattle = false;
		savedPath = null;
		for (int i = 0; i < saveData.quests.Count; i++)
		{
			if (saveData.quests[i].marker == null)
				saveData.quests[i].placeMarker();
		}
	}

	public static void deactivate()
	{
		active = false;
	}

	public static void activate()
	{
		active = true;
	}

	public void savePath()
	{
		if (target == null)
			return;
		savedPath = new List<Vector3>(path);
		savedTarget = target.townID;
	}

	// back where it stood after a declined event
	public void backToTown()
	{
		path.Clear();
		targetLoc = null;
		transform.position = currentTown.transform.position;
	}

	void Update()
	{
		coinLabel.text = "Coins: " + saveData.gold;
		if (!active)
			return;
		if (path.Count > 0)
		{
			move();
			return;
		}
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			if (skipClick || saveData.menuMode || mapAlertPanel.alerting)
				skipClick = false;
			else
				click(Input.GetTouch(0).position);
		}
	}

	void click(Vector2 pos)
	{
		RaycastHit hit;
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(pos), out hit, Mathf.Infinity))
			return;
		mapLocation loc = hit.collider.GetComponent<mapLocation>();
		miniMapTown town = hit.collider.GetComponent<miniMapTown>();
		if (loc != null)
		{
			leave();
			target = null;	// no town at the end of this walk: an ambush on it leaves the tower on the road
			targetLoc = loc;
			path.Add(loc.transform.position);
		}
		else if (town == currentTown)
		{
			if (transform.position == town.transform.position)
				miniMapController.thisCon.loadScene(town);
			else
				walk(town, new List<Vector3>());
		}
		else if (town != null)
		{
			for (int k = 0; k < currentTown.neighbors.Length; k++)
			{
				if (currentTown.neighbors[k] == town)
				{
					leave();
					if (transform.position != currentTown.transform.position)
						path.Add(currentTown.transform.position);
					walk(town, currentTown.paths[k].waypoint);
				}
			}
		}
	}

	void walk(miniMapTown town, List<Vector3> road)
	{
		target = town;
		path.AddRange(road);
		path.Add(town.transform.position);
	}

	void leave()
	{
		miniMapController.thisCon.clearTown();
	}

	void move()
	{
		Vector3 d = path[0] - transform.position;
		float step = speed * Time.deltaTime;
		if (d.magnitude <= step)
		{
			transform.position = path[0];
			path.RemoveAt(0);
		}
		else
		{
			transform.position += d.normalized * step;
		}
		miniMapController.timeMove(Time.deltaTime * daysPerSecond);
		if (path.Count == 0 && active)
			arrive();
	}

	void arrive()
	{
		saveData.towerV3 = transform.position;
		if (targetLoc != null)
		{
			mapLocation loc = targetLoc;
			targetLoc = null;
			loc.reached();
			return;
		}
		if (target == null)
			return;	// the marker's quest ran out on the way: the tower stands where it stopped
		currentTown = saveData.towerLocation = target;
		for (int i = saveData.quests.Count - 1; i >= 0; i--)
		{
			if (!saveData.quests[i].isBattle() && saveData.quests[i].toTown == target.townID)
				saveData.quests[i].complete();
		}
		miniMapController.thisCon.loadScene(target);
	}
}
