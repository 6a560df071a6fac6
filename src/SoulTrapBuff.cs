/*
 * A curse on a unit. setup sets respawnTime to 0, hooks soulTrapped onto onDeath, shows a curse
 * effect, and registers dispel with removeBuff and an optional timer. If the unit dies while
 * cursed and foeMage still exists, a soulTrapped missile is spawned 2 units above it with the foe
 * caster's stats as its source. dispel unhooks both events and removes the effect.
 */
using UnityEngine;

public class soulTrapBuff : buff_script
{
    statsController target;
    private float duration;
    private spellcasting_script foeMage;
    GameObject fx;
    public void setup(float dura, float mana, spellEnum spell, spellcasting_script cas, IBuffEvent ss)
    {
        duration = dura;
        mp = mana;
        id = spell;
        target = GetComponent<statsController>();

        target.respawnTime = 0;
        target.onDeath += soulTrapped;
        fx = GOM.gfxInstPOD("curseGFX", Vector3.zero, target);
        
        foeMage = cas;

        if ((s_script = ss) != null)
        {
            setupEvent(true);
        }

        target.removeBuff += dispel;

        // A zero duration means the curse lasts until it is removed.
        if (duration != 0)
        {
            Invoke("dispel", duration);
        }
    }

    void soulTrapped(statsController sender)
    {
        // Without a living foe caster, the death spawns nothing.
        if(foeMage != null)
        {
            GOM.missileInstH("soulTrapped", target.myTrans.position + Vector3.up * 2, 0, d_type.arcane, 10, 0, 20, target, foeMage.stats, id, mp);
        }
    }
    
    public override void dispel()
    {
        if (s_script != null)
        {
            setupEvent(false);
        }
        target.onDeath -= soulTrapped;
        target.removeBuff -= dispel;
        Destroy(fx);
        DestroyObject(this);
    }
}
