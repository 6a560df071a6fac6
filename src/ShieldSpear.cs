/*
 * A spear barrier with two roles. Unless it is a network copy, every 0.2 seconds it deals dps
 * physical damage to each tracked unit whose controller bounds intersect its collider bounds, and
 * every second it regenerates shieldHealth by shieldRegen up to shieldHealthMax. As a shield, it
 * absorbs hits from that health pool and lets any excess through. A breach destroys it only above
 * shieldMP.
 */
using UnityEngine;

public class shieldSpear : shieldScript
{
	private Bounds myBounds;
	public float shieldHealth;
	public float shieldHealthMax;
	public float shieldRegen;
	public float dps;
	
	void Start () {
		if(netCopy)return;
		// Bounds is a struct, so the hit box is fixed where the collider was at start.
		myBounds = collider.bounds;
		InvokeRepeating("hitUnits", 0, 0.2f);
		InvokeRepeating("regen", 0, 1f);
	}
	
    
    private void hitUnits()
    {
        for (int j = 0; j < 2; ++j)
        {
            // c starts at 1, so group 0 (slots 0-4 and 40-44) is never hit.
            for (int c = 1; c < 8; ++c)
            {
                for (int u = 0; u < 5; ++u)
                {
                    if (tracker_gui.unitStats[j * 40 + c * 5 + u] != null && myBounds.Intersects(tracker_gui.unitStats[j * 40 + c * 5 + u].cc.bounds))
                    {
                        // dps is applied once per 0.2 second tick, which is five times each
                        // second.
                        tracker_gui.unitStats[j * 40 + c * 5 + u].take_damage(d_type.physical, dps);
                    }
                }
            }
        }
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
        if (damage <= shieldHealth)
        {
            shieldHealth -= damage;
            damage = 0;
            return shieldEffect.nullify;
        }
        else
        {
            // Example: with 30 health, a 50 damage hit lets 20 through and leaves the health at 0.
            damage = damage - shieldHealth;
            shieldHealth = 0;
            return shieldEffect.ignore;
        }
        
    }
}
