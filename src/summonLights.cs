using UnityEngine;
using System.Collections;

/// <summary>
/// A summoning light: moved to the summon point, it brings the preloaded unit of that slot into battle. ready is
/// false while it is busy.
/// </summary>
public class summonLights : MonoBehaviour
{
	public bool ready = true;
	public GameObject glow;
	Transform myTrans;

	void Awake()
	{
		myTrans = transform;
	}

	public void move(Vector3 pos)
	{
		myTrans.position = pos;
	}

	public void setup(string prefab, float multiplier, int faction, int position, int sub)
	{
		StartCoroutine(summon(prefab, multiplier, faction, position, sub));
	}

	IEnumerator summon(string prefab, float multiplier, int faction, int position, int sub)
	{
		ready = false;
		Vector3 pos = myTrans.position;
		if(glow != null) glow.SetActive(true);
		statsController s = tracker_gui.unitStats[faction * 40 + position * 5 + sub];
		yield return new WaitForSeconds(1f);
		if(s != null)
		{
			s.setSide(faction, position, sub, prefab, multiplier);
			s.transform.position = pos;
			Vector3 d = tracker_gui.baseLocation[1 - faction].position - pos;
			d.y = 0;
			s.transform.rotation = Quaternion.LookRotation(d);
			s.gameObject.SetActive(true);
			s.init();
		}
		yield return new WaitForSeconds(1.5f);
		if(glow != null) glow.SetActive(false);
		ready = true;
	}
}
