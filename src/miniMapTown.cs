/*
 * A town on the world map with up to five neighbor towns, road slots, quests, map locations and
 * buildings. While its renderer is visible it owns a name label under the map controller's GUI. It
 * spawns battle markers nearby at positions found by dropping a ray onto layer 30, and getNeighbor
 * picks a random town a given number of steps away.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class road{
	public List<Vector3> waypoint=new List<Vector3>();
}

public class miniMapTown : MonoBehaviour{
	public int id;
	public UILabel label;
	public MeshRenderer circle;
	public circleColor color;
	public artifactShop artiShop;
	public dojo djo;
	public barracks barrcks;
	public academy acadmy;
	public int townID;
	public int minQuestSR;
	public float reputation;

	/// <summary>
	/// Shared by both getEventPosition methods; each raycast overwrites it.
	/// </summary>
	RaycastHit hit;
	
	public string[] sceneString = new string[1];
	public miniMapTown[] neighbors = new miniMapTown[5];
	public road[] paths = new road[5];
	
	public List<mapLocation> locationList = new List<mapLocation>();
	
	public List<quest> quests = new List<quest>();

	void Start(){
		
	}
	
	void Update(){
		
	}
	
	void OnBecameVisible(){
		
		// The label is parented to the controller's GUI rather than the town, so it must be
		// destroyed separately; a new one is made on each visible event.
		label = NGUITools.AddWidget<UILabel>(miniMapController.thisCon.gui.gameObject);
		label.bitmapFont = miniMapController.thisCon.font;
		label.text = this.name;
		label.fontSize = 40;
		label.height = 35;
		label.width = 250;
		label.effectStyle = UILabel.Effect.Outline;
		label.depth = 0;
		
		label.gameObject.AddComponent<hoverText>().setup(this.transform, Vector3.zero);
		label.enabled = false;
	}
	
	void OnBecameInvisible(){
		if(label != null){
			Destroy(label.gameObject);
		}
	}
	
	public mapLocation createMapEvent(string eventTitle, string eventText){
		// LookRotation(Vector3.forward) is the identity rotation; setup ties the new marker to
		// this town.
		mapLocation ml=((GameObject)GameObject.Instantiate(Resources.Load("mapBattle"), getEventPosition(), Quaternion.LookRotation(Vector3.forward))).GetComponent<mapLocation>();
		ml.setup(eventTitle, eventText, this);
		return ml;
	}
	
	public mapLocation createMapEvent(string eventTitle, string eventText, Vector3 pos){
		mapLocation ml=((GameObject)GameObject.Instantiate(Resources.Load("mapBattle"), pos, Quaternion.LookRotation(Vector3.forward))).GetComponent<mapLocation>();
		ml.setup(eventTitle, eventText, this);
		return ml;
	}

	public void createCampaignEvent(string eventTitle, string eventText, battlePlot plot, float angle, float distance, quest q){
		// Uses the mapBattleQ prefab at a fixed angle and distance, which getEventPosition clamps,
		// and attaches plot and quest; nothing is returned.
		mapLocation ml=((GameObject)GameObject.Instantiate(Resources.Load("mapBattleQ"), getEventPosition(angle, distance), Quaternion.LookRotation(Vector3.forward))).GetComponent<mapLocation>();
		ml.setup(eventTitle, eventText, this);
		ml.plot = plot;
		ml.mQuest = q;
	}
		
	public Vector3 getEventPosition(){
		Vector3 v;
		do{
			// Random point 16 to 30 units out in any horizontal direction (6.28 is about two pi
			// radians), 200 units above the town.
			float angle=UnityEngine.Random.Range(0f,6.28f);
			float distance=UnityEngine.Random.Range(16f,30f);
			v=transform.position+Vector3.up*200+new Vector3(Mathf.Sin(angle),0,Mathf.Cos(angle))*distance;
			// A hit is kept only above height 293.94, else the loop draws again; with no hit the
			// point takes the town's height. E.g. a town at y 100 casts from y 300, accepts a hit
			// at y 295 and retries at y 290.
			if(Physics.Raycast(v,-Vector3.up,out hit,300,1<<30)){
				if(hit.point.y>293.94f){
					return hit.point;
				}
			} else {
				return new Vector3(v.x,transform.position.y,v.z);
			}
		}while(true);
	}
	
	public Vector3 getEventPosition(float angle, float distance){
		// E.g. angle 7 becomes 6.28 and distance 40 becomes 30; unlike the random version, any hit
		// is accepted.
		angle = Mathf.Clamp(angle, 0, 6.28f);
		distance = Mathf.Clamp(distance, 16f, 30f);
		Vector3 v = transform.position + Vector3.up * 200 + new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle)) * distance;
		if(Physics.Raycast(v,-Vector3.up,out hit,300,1<<30)){
			return hit.point;
		} else {
			return new Vector3(v.x, transform.position.y, v.z);
		}
	}
	
	/// <summary>
	/// Breadth-first walk over neighbors that returns a random town exactly "distance" steps away
	/// and never one already reached at a shorter step. For distance 2 with neighbors A and B, it
	/// picks among A's and B's neighbors other than this town, A and B. When a step finds no new
	/// towns, the walk stops and a town of the last step found is picked (this town if it has no
	/// neighbors).
	/// </summary>
	public miniMapTown getNeighbor(int distance=1){
		// Zero or negative distance returns this town.
		if(distance<1)
			return this;
		List<miniMapTown> peek = new List<miniMapTown>();
		peek.Add(this);
		List<miniMapTown> peek2;
		List<miniMapTown> len = new List<miniMapTown>();
		len.Add(this);
		for(int i=0; i<distance; ++i){
			peek2 = new List<miniMapTown>();
			for(int j=0; j<peek.Count; ++j)
				for(int k=0; k<peek[j].neighbors.Length; ++k)
					if(peek[j].neighbors[k] != null && !len.Contains(peek[j].neighbors[k]))
						peek2.Add(peek[j].neighbors[k]);
						
			if(peek2.Count == 0)
				break;
			len.AddRange(peek2);
			peek = peek2;
		}
		// The int Random.Range excludes its upper bound, so indices 0 to Count-1 are possible.
		return peek[UnityEngine.Random.Range(0, peek.Count)];
	}
}
