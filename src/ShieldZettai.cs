/*
 * A shield parented to its caster that, except on network copies, marks tracked units within 6
 * units as covered every 0.2 seconds and releases units it covered that have left. Every hit on a
 * covered unit is nullified with its damage set to zero, whatever the type or spellpower.
 */
using UnityEngine;
public class shieldZettai : shieldScript
{
	private Transform myTrans;    
    public float radiusSQ = 36;
	
	void Start()
	{
		myTrans = transform;
		// Parenting makes the coverage centre follow the caster.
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
        damage = 0;
        return shieldEffect.nullify;
    }
}
