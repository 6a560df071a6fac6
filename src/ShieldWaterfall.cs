/*
 * A water shield whose health pool regenerates by shieldRegen each second up to shieldHealthMax,
 * except on network copies. Fire damage is nullified without using health. Other damage is
 * absorbed from the pool, and any excess passes through. A breach destroys it only above shieldMP.
 */
using UnityEngine;
public class shieldWaterfall : shieldScript
{
    public float shieldHealth;
    public float shieldHealthMax;
    public float shieldRegen;
	
	void Start () {
		if(netCopy)return;
		InvokeRepeating("regen", 0, 1f);
	}
	
	private void regen()
    {
        shieldHealth = Mathf.Min(shieldHealthMax, shieldHealth + shieldRegen);
    }
    public override void breach(float strength = 500)
    {
        if (strength > shieldMP)
        {
            casterStats = null;
            destroyIt();
        }
    }
    
    public override shieldEffect hitShield(d_type damageType, ref float damage, float spellpower)
    {
        // Fire is checked first, so it never drains shieldHealth.
        if (damageType == d_type.fire)
        {
            damage = 0;
            return shieldEffect.nullify;
        }
        if (damage <= shieldHealth)
        {
            shieldHealth -= damage;
            damage = 0;
            return shieldEffect.nullify;
        }
        else
        {
            // Example: with 10 health, a 25 damage hit passes 15 on and empties the pool.
            damage = damage - shieldHealth;
            shieldHealth = 0;
            return shieldEffect.ignore;
        }
        
    }
}
