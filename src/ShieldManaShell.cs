/*
 * A mana shell that spends its caster's mana to cancel damage. On start it parents itself under
 * the host unit. Unless it is a network copy, it also hooks soakMelee into the host's
 * damageModifier and refreshes shield coverage of nearby units every 0.2 seconds. Both melee
 * damage to the host and spell hits on covered units cost damage/5/multiplier mana. When spendMana
 * fails, die removes the hook and breaches the shell.
 */
using UnityEngine;
public class shieldManaShell : shieldScript
{
    private Transform myTrans;
    public statsController host;
    private spellcasting_script caster;
    /// <summary>
    /// Squared distance: 25 means a coverage radius of 5 units.
    /// </summary>
    public float radiusSQ = 25;
    public float multiplier = 1;
    

    void Start()
    {
        myTrans = transform;
        myTrans.parent = host.myTrans;
        // caster is set before the netCopy return, so hitShield can spend mana on network copies
        // as well.
        caster = casterStats.spcasting;

        if (netCopy) return;
        host.damageModifier += soakMelee;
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
	
	void soakMelee(statsController attacker, statsController victim, d_type type, ref float damage)
    {        
        // Example: 50 damage with multiplier 1 costs 10 mana; with multiplier 2 it costs 5. If the
        // mana is spent, the whole hit is cancelled.
        if (caster.spendMana(7, damage / 5 / multiplier))   //spend damage/5 mana
        {
            damage = 0;
        }
        else
        {
            die();
        }
        
    }
    public override shieldEffect hitShield(d_type damageType, ref float damage, float spellpower)
    {
        if (caster.spendMana(7, damage / 5 / multiplier))   //spend damage/5 mana
        {
            damage = 0;
            return shieldEffect.nullify;
        }
        else
        {
            // This hit passes through as ignore, and the shell breaks 0.1 seconds later.
            Invoke("die", 0.1f);
            return shieldEffect.ignore;
        }        
    }
    void die()
    {
        // The hook is removed before breaching so the host no longer routes its damage through
        // this shell.
        host.damageModifier -= soakMelee;
        breach();
    }
}
