using UnityEngine;
using System.Collections;

// grabs the victim (bury, entomb, twister): it dies at once and its body sinks away
public class instaKillUnit : MonoBehaviour
{
	statsController victim;

	public void setup(statsController v, bool netCopy)
	{
		victim = v;
		if (!netCopy) victim.instaKill();
		StartCoroutine(sink());
	}

	IEnumerator sink()
	{
		float end = Time.time + 2f;
		while (Time.time < end)
		{
			victim.myTrans.position -= Vector3.up*Time.deltaTime;
			yield return null;
		}
		victim.gameObject.SetActive(false);
		Destroy(gameObject);
	}
}
