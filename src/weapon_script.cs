using UnityEngine;

/// <summary>
/// A unit's weapon: each swing of its fighter lands once on the swing's victim and sets the
/// fighter's hitSuccessful.
/// </summary>
public class weapon_script : MonoBehaviour
{
	public float damage;
	public d_type damage_type;
	protected statsController owner;
	protected ai_meleefighter fighter;
	protected int struck;

	protected virtual void Start()
	{
		Transform t = transform;
		while((owner = t.GetComponent<statsController>()) == null)
			t = t.parent;
		fighter = owner.GetComponent<ai_meleefighter>();
	}

	protected virtual void Update()
	{
		if(fighter == null || struck == fighter.swing)
			return;
		struck = fighter.swing;
		if(fighter.victim.attackable(owner))
			strike(fighter.victim);
		fighter.hitSuccessful = true;
	}

	protected virtual void strike(statsController victim)
	{
		victim.take_damage(damage_type, damage, owner, true);
	}

	public void attachNetView(int viewID)
	{
		gameObject.AddComponent<PhotonView>().viewID = viewID;
	}
}
