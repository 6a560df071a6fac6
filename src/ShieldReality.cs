/*
 * A reality bubble aura that covers nearby units as their shield, nullifies spells weaker than its
 * shieldMP and cannot be breached. Unless it is a network copy, it runs three loops every 0.2
 * seconds. coverUnits updates shield coverage. execute grants dispel and magic-resist gains while
 * units are in range. nerfMage silences and mana-hoses the caster in slot 5 or 45 while that
 * caster is within range. p1Nerfed and p2Nerfed record whether this bubble has added its increment
 * to each caster, so each increment is taken back once, either when the caster leaves or in
 * OnDisable.
 */
using UnityEngine;
using System.Collections;
public class shieldReality : shieldAura
{
	private Transform myTrans;    
    /// <summary>
    /// Squared radius: 36 means 6 units. The same value is passed to initIBuff and nearbyUnits.
    /// </summary>
    public float radiusSQ = 36;
    private bool p1Nerfed;
    private bool p2Nerfed;
	
	
	// Use this for initialization
	void Start () {
		myTrans = transform;
		
		if(netCopy)return;
		InvokeRepeating("coverUnits", 0, 0.2f);
        initIBuff(spellEnum.realityBubble, radiusSQ);
        StartCoroutine(execute());
        // Both flags start false, so the first nerfMage pass applies the increments to a caster
        // who is already inside.
        p1Nerfed = p2Nerfed = false;
        InvokeRepeating("nerfMage", 0, 0.2f);
	
	}
	
    IEnumerator execute()
    {
        yield return null;

        eventOn = true;
        while (true)
        {
            // In each 0.2 second cycle with at least one unit in range, targetUnit receives
            // gains.dispel scaled by shieldMP+5 and gains.magicResist scaled by shieldMP.
            if (nearbyUnits(source.position, radiusSQ) > 0)
            {
                targetUnit += gains.dispel * (shieldMP + 5);
                targetUnit += gains.magicResist * shieldMP;
            }

            yield return new WaitForSeconds(0.2f);
            // The out-of-range event fires after each wait, whether or not units were found.
            activateOutOfRangeEvent();
        }
    }

    void nerfMage()
    {
        // Slot 5 is j=0, c=1, u=0 under the j*40+c*5+u layout, and slot 45 is the same position on
        // side 1.
        if(tracker_gui.unitStats[5] != null && tracker_gui.unitStats[5].spcasting != null)
        {
            if ((tracker_gui.unitStats[5].myTrans.position - myTrans.position).sqrMagnitude < radiusSQ)
            {
                // The counters rise only on entry; a caster who stays inside is not counted again.
                if(!p1Nerfed)
                {
                    p1Nerfed = true;
                    tracker_gui.unitStats[5].spcasting.property.silenced++;
                    tracker_gui.unitStats[5].spcasting.manaAdjustment.manaHosed++;
                }
            }
            else if(p1Nerfed)
            {
                p1Nerfed = false;
                tracker_gui.unitStats[5].spcasting.property.silenced--;
                tracker_gui.unitStats[5].spcasting.manaAdjustment.manaHosed--;
            }
        }
        if (tracker_gui.unitStats[45] != null && tracker_gui.unitStats[45].spcasting != null)
        {
            if ((tracker_gui.unitStats[45].myTrans.position - myTrans.position).sqrMagnitude < radiusSQ)
            {
                if (!p2Nerfed)
                {
                    p2Nerfed = true;
                    tracker_gui.unitStats[45].spcasting.property.silenced++;
                    tracker_gui.unitStats[45].spcasting.manaAdjustment.manaHosed++;
                }
            }
            else if (p2Nerfed)
            {
                p2Nerfed = false;
                tracker_gui.unitStats[45].spcasting.property.silenced--;
                tracker_gui.unitStats[45].spcasting.manaAdjustment.manaHosed--;
            }
        }
    }
    // When the bubble ends, a caster still inside it is let go.
    void OnDisable()
    {
        for (int i = 0; i < 2; i++)
        {
            // A side is skipped if its flag is false or its slot no longer has a unit or
            // spellcaster.
            if (!(i == 0 ? p1Nerfed : p2Nerfed) || tracker_gui.unitStats[i * 40 + 5] == null || tracker_gui.unitStats[i * 40 + 5].spcasting == null)
                continue;
            tracker_gui.unitStats[i * 40 + 5].spcasting.property.silenced--;
            tracker_gui.unitStats[i * 40 + 5].spcasting.manaAdjustment.manaHosed--;
        }
        p1Nerfed = p2Nerfed = false;
    }
    /// <summary>
    /// An empty override, so breaches never remove the bubble.
    /// </summary>
    public override void breach(float strength = 500)
    {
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
        //cancel spells weaker than the shield
        if (spellpower < shieldMP)
        {
            // Example: with shieldMP 30, a spell of spellpower 29 is nullified and one of 30 gets
            // through.
            damage = 0;
            return shieldEffect.nullify;
        }

        return shieldEffect.ignore;
    }
}
