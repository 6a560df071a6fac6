/*
 * Buff that, every 3 seconds while it lasts, teleports its unit next to its AI target and leaves a
 * flash effect at the spot it left.
 */
using UnityEngine;
using System.Collections;

// teleportation: every few seconds the unit jumps next to the unit it is after
public class blinkBuff : buff_script
{
	statsController target;

	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		target = hookBuff(dura, mana, spell, ss);
		target.buffedness++;
		StartCoroutine(blink());
	}

	IEnumerator blink()
	{
		while (true)
		{
			yield return new WaitForSeconds(3f);
			// Jumps only for a living unit that can walk and whose target is more than 4 units
			// away, since 16 is 4 squared.
			if (target.ai_script != null && target.ai_script.target != null && target.canWalk() && !target.dead
				&& (target.ai_script.target.position - target.myTrans.position).sqrMagnitude > 16f)
			{
				GOM.gfxInst("flash", target.myTrans.position, target.myTrans.rotation, 0);
				target.teleport(target.ai_script.target.position, 1.5f);
			}
		}
	}

	public override void dispel()
	{
		target.buffedness--;
		unhookBuff(target);
	}
}
