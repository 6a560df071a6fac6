using UnityEngine;

/// <summary>
/// A ranged unit's weapon: a swing fires the missile prefab at the victim, which deals the damage.
/// </summary>
public class rangedWeaponScript : weapon_script
{
	public string missile = "rockThrow";
	public float speed = 20f;
	public float accel;
	public float life = 3f;
	public missileType type = missileType.straight;
	public int element;

	protected override void strike(statsController victim)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load(missile), transform.position, transform.rotation);
		go.GetComponent<missileScript>().set_stats(damage, damage_type, speed, accel, life, owner, victim.transform, 0, type, this, element);
	}
}
