using UnityEngine;

/// <summary>
/// A unit that fights with its weapons: in reach of its target it faces it and swings every rot
/// seconds; the unit's weapons land the swing and set hitSuccessful, which ends the Attack animation.
/// </summary>
public class ai_meleefighter : ai_base
{
	[HideInInspector]
	public int swing;
	[HideInInspector]
	public statsController victim;

	public override void init()
	{
		hitSuccessful = true;
		base.init();
	}

	protected override bool fight()
	{
		statsController tgt;
		if(target == null || (tgt = target.GetComponent<statsController>()) == null || !tgt.attackable(stats))
			return false;
		if((target.position - myTransform.position).sqrMagnitude > stopDist)
			return false;
		move_vector = target.position;
		move_vector.Set(move_vector.x, myTransform.position.y, move_vector.z);
		myTransform.LookAt(move_vector);
		anim.SetBool(an.runBool, false);
		anim.SetBool(an.lostBool, false);
		anim.SetBool(an.battleBool, true);
		if(Time.time > attackTimer)
		{
			attackTimer = Time.time + stats.rot;
			victim = tgt;
			hitSuccessful = false;
			swing++;
			anim.SetBool(an.attackBool, true);
			StartCoroutine(stopAttack());
		}
		return true;
	}
}
