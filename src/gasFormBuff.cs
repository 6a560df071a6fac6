using UnityEngine;

/// <summary>
/// Gas form: physical damage is zeroed, the unit moves to layer 16 and its skin draws with an
/// additive shader.
/// </summary>
public class gasFormBuff : buff_script{
	private statsController target;
	private float duration;
	private int oriLayer;
	private Shader origShader;
	
	public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss){
		duration = dura;
		mp = mana;
		id = spell;
		
		target = GetComponent<statsController>();
		target.damageModifier += preventPhysDmg;
		// The previous layer is stored so dispel can restore it rather than assuming a default; a
		// gas form already on the unit holds the unit's own layer and shader.
		gasFormBuff first = GetComponent<gasFormBuff>();
		oriLayer = first != this ? first.oriLayer : gameObject.layer;
		gameObject.layer = 16;
		// gas is a counter, so overlapping gas buffs stack and release one at a time.
		target.gas++;
		if(target.skin != null){
			origShader = first != this ? first.origShader : target.skin.material.shader;
			target.skin.material.shader = Shader.Find("echoLogin/Additive/10-Fastest");
		}
		if((s_script=ss) != null)
			setupEvent(true);
		target.removeBuff += dispel;
		if(duration!=0){	Invoke("dispel",duration);	}
	}
	
	private void preventPhysDmg(statsController attacker, statsController victim, d_type type, ref float damage){
		if(type==d_type.physical)	damage = 0f;
	}
	
	public override void dispel(){
		if(s_script != null)
			setupEvent(false);
		target.removeBuff -= dispel;
		gameObject.layer = oriLayer;
		target.gas--;
		target.damageModifier -= preventPhysDmg;
		if(target.skin != null){
			// Restored only when a skin existed at dispel time, matching the guard used in setup.
			target.skin.material.shader = origShader;
		}
		Destroy(this);
	}
}
