using UnityEngine;

// Thunderstorm's bolt: strikes a unit for shock damage unless its shield stops it
public class lightningStrike : MonoBehaviour
{
	public spellcasting_script caster;

	public void strike(statsController target, float damage, float mp)
	{
		transform.position = target.myTrans.position;
		if (!target.spellable(caster.stats, spellEnum.thunderstorm, mp)) return;
		if (target.shield == null || target.shield.hitShield(d_type.shock, ref damage, mp) == shieldEffect.ignore)
			target.take_damage(d_type.shock, damage, caster.stats, false);
	}
}
