/*
 * While active, this buff zeroes the host caster's casting time. setup saves castingTimeFactor,
 * sets it to 0, pushes the change through updateStats, spawns a visual and subscribes dispel to
 * removeBuff. dispel restores the saved factor and destroys both the visual and this component.
 */
using UnityEngine;

public class illuminationBuff : buff_script
{
	GameObject gfx;
	spellcasting_script target;
	float origCastTime;

	public void setup(float dura, spell_script ss)
	{
		mp = ss.mp;
		id = ss.id;
		if(dura != 0)
		{
			Invoke("dispel", dura);
		}
		target = GetComponent<spellcasting_script>();
		origCastTime = target.property.castingTimeFactor;
		target.property.castingTimeFactor = 0;
		target.updateStats(spellcastingAction.updateCastTime);

		gfx = GOM.gfxInstPOD("visionGFX", Vector3.zero, target.stats);

		GetComponent<statsController>().removeBuff += dispel;
	}

	public override void dispel()
	{
		GetComponent<statsController>().removeBuff -= dispel;
		target.property.castingTimeFactor = origCastTime;
		target.updateStats(spellcastingAction.updateCastTime);

		Destroy(gfx);
		Destroy(this);
	}
}
