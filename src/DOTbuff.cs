using UnityEngine;
using System.Collections;

// damage over time: arg damage at once, then every second, while the duration lasts (0 = until dispelled)
public class DOTbuff : buff_script
{
	statsController target;
	d_type type;
	float arg;

	public void setup(d_type t, float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		type = t;
		arg = a;
		target = hookBuff(0, mana, spell, ss);
		StartCoroutine(hurt(dura));
	}

	IEnumerator hurt(float dura)
	{
		for (int n = Mathf.CeilToInt(dura); dura == 0 || n > 0; n--)
		{
			target.take_damage(type, arg);
			yield return new WaitForSeconds(1f);
		}
		dispel();
	}

	public override void dispel()
	{
		unhookBuff(target);
	}
}
