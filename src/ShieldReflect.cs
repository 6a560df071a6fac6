/*
 * A reflect shield parented to its caster. Unless it is a network copy, every 0.2 seconds it marks
 * tracked units within 6 units (radiusSQ 36) as covered by it and unmarks units it covered that
 * have left. Spells of spellpower below 85 that hit a covered unit are reflected, and stronger
 * ones return ignore.
 */
using UnityEngine;
public class shieldReflect : shieldScript
{
	private Transform myTrans;    
    public float radiusSQ = 36;
	
	void Start()
	{
		myTrans = transform;
		// Parenting is done before the netCopy return, so the coverage centre follows the caster
		// on every copy.
		myTrans.parent = casterStats.myTrans;
		
		if(netCopy)return;
        InvokeRepeating("coverUnits", 0, 0.2f);
	}
	
    
    private void coverUnits()
    {
        for (int j = 0; j < 2; ++j)
        {
            for (int c = 0; c < 8; ++c)
            {
                for (int u = 0; u < 5; ++u)
                {
                    if (tracker_gui.unitStats[j * 40 + c * 5 + u] != null)
                    {
                        // The squared distance is compared with radiusSQ, and a unit exactly on
                        // the edge counts as covered.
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
