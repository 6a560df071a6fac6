/*
 * Each frame checks whether the master stands within radius plus the caster's cirRadAdd on the
 * ground plane, setting sc.boostedElement on entry and -1 on exit; setMaster must run first.
 */
using UnityEngine;

/// <summary>
/// A placed mana circle (the "manaCircle" prefab). While its mage stands inside, the mage's boostedElement is this
/// circle's element.
/// </summary>
public class stelaeScript : MonoBehaviour
{
	public Transform myTrans;
	public int element;
	public float radius = 4f;
	public Renderer ring;
	GameObject master;
	spellcasting_script sc;
	Transform masterTrans;
	bool inside;
	float flashTimer;

	public void setMaster(GameObject master, spellcasting_script sc, int element)
	{
		this.master = master;
		this.sc = sc;
		this.element = element;
		masterTrans = master.transform;
		myTrans = transform;
	}

	public void flash()
	{
		flashTimer = Time.time + 1f;
	}

	public void disable()
	{
		if(inside) sc.boostedElement = -1;
		sc.removeManaSource(element);
		sc.manaCirlceList.Remove(this);
		Destroy(gameObject);
	}

	void Update()
	{
		if(master == null) return;
		Vector3 d = masterTrans.position - myTrans.position;
		d.y = 0;
		// For example, radius 4 and cirRadAdd 1 give r = 5, so the mage is inside at a squared
		// distance of 25 or less.
		float r = radius + sc.property.cirRadAdd;
		if(d.sqrMagnitude <= r * r)
		{
			if(!inside || sc.boostedElement == -1) sc.boostedElement = element;
			inside = true;
		}
		else if(inside)
		{
			inside = false;
			// Cleared only while it still holds this element, so the boost of an overlapping
			// circle stays.
			if(sc.boostedElement == element) sc.boostedElement = -1;
		}
		if(ring != null) ring.enabled = Time.time > flashTimer || (int)(Time.time * 8) % 2 == 0;
	}
}
