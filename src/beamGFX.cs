using UnityEngine;

// a beam between two moving ends (a transform plus offset, or a fixed point); gone after ttl seconds
public class beamGFX : MonoBehaviour
{
	public bool netCopy;
	Transform src, tgt;
	Vector3 srcOff, tgtOff;
	LineRenderer line;

	public void setup(Transform s, Vector3 sOff, Vector3 targetPos, float ttl)
	{
		setup(s, sOff, null, targetPos, ttl);
	}

	public void setup(Transform s, Vector3 sOff, Transform t, Vector3 tOff, float ttl)
	{
		src = s;
		srcOff = sOff;
		tgt = t;
		tgtOff = tOff;
		line = GetComponent<LineRenderer>();
		if (ttl > 0) Destroy(gameObject, ttl);
		LateUpdate();
	}

	void LateUpdate()
	{
		Vector3 a = src != null ? src.position + srcOff : transform.position;
		Vector3 b = tgt != null ? tgt.position + tgtOff : tgtOff;
		transform.position = a;
		if (line == null) return;
		line.SetPosition(0, a);
		line.SetPosition(1, b);
	}
}
