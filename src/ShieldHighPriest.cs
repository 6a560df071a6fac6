/*
 * A shield that, every 0.2 seconds from the moment it is enabled, marks each tracked unit within
 * its radius as covered by this shield and clears that mark from units it covered that have since
 * moved out. The radius is scaled by the parent's x scale. Spells reaching a covered unit are
 * reflected when their spellpower is below 85. A breach destroys the shield only when its strength
 * exceeds shieldMP.
 */
using UnityEngine;
public class shieldHighPriest : shieldScript
{
    private Transform myTrans;
    public float radiusSQ = 36;
	
	void OnEnable()
	{
		myTrans = transform;
        InvokeRepeating("coverUnits", 0, 0.2f);

	}
    public override void breach(float strength = 500)
    {
        // A breach equal to or weaker than shieldMP leaves the shield in place.
        if (strength > shieldMP)
        {
            casterStats = null;
            destroyIt();
        }
    }
    private void coverUnits()
    {
        // The base radius of 6 is scaled by the parent's x scale, then squared so it can be
        // compared with sqrMagnitude without a square root. For example, a scale of 1.5 gives a
        // radius of 9 and a radiusSQ of 81.
        radiusSQ = 6 * myTrans.parent.localScale.x;
        radiusSQ *= radiusSQ;
        for (int j = 0; j < 2; ++j)
        {
            for (int c = 0; c < 8; ++c)
            {
                for (int u = 0; u < 5; ++u)
                {
                    // The index j*40+c*5+u treats j as one of two sides, c as one of eight groups
                    // and u as one of five slots, so side 0 uses 0..39 and side 1 uses 40..79.
                    if (tracker_gui.unitStats[j * 40 + c * 5 + u] != null)
                    {
                        if ((tracker_gui.unitStats[j * 40 + c * 5 + u].myTrans.position - myTrans.position).sqrMagnitude <= radiusSQ)
                        {
                            tracker_gui.unitStats[j * 40 + c * 5 + u].shield = this;
                        }
                        else if (tracker_gui.unitStats[j * 40 + c * 5 + u].shield == this)
                        {
                            tracker_gui.unitStats[j * 40 + c * 5 + u].shield = null;
                        }
                    }
                }
            }
        }
    }
    public override shieldEffect hitShield(d_type damageType, ref float damage, float spellpower)
    {
        //reflect spells below 85 spellpower
        if (spellpower < 85)
            return shieldEffect.reflect;

        return shieldEffect.ignore;
    }

}
