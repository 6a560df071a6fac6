using UnityEngine;

// Disintegrate's beam from the caster's hand to the victim; each dealDamage burns through shields
public class disintegrateBeamScript : MonoBehaviour
{
	spellcasting_script mage;
	statsController victim;
	Vector3 height;
	float damage, mp;
	bool hit;
	LineRenderer line;

	public void setStats(spellcasting_script m, statsController v, Vector3 h, float d, float power)
	{
		mage = m;
		victim = v;
		height = h;
		damage = d;
		mp = power;
		line = GetComponent<LineRenderer>();
	}

	void LateUpdate()
	{
		if (line == null || victim == null) return;
		line.SetPosition(0, transform.position);
		line.SetPosition(1, victim.myTrans.position + height);
	}

	// units hit by it take twice as long to respawn
	public void dealDamage()
	{
		if (!hit) victim.respawnTime *= 2;
		hit = true;
		victim.take_damage(d_type.fire, damage, mage.stats, false);
	}

	public void stopBeam()
	{
		Destroy(gameObject);
	}
}
