/*
 * A silence buff on a spellcaster. setup raises the target's silenced counter, spawns a mute
 * effect, and registers dispel with removeBuff and, when dura is nonzero, with a timer. dispel
 * undoes each of these. Targets with vocalize reject the buff.
 */
using UnityEngine;

public class silenceBuff : buff_script
{
	
    spellcasting_script target;
    GameObject gfx;

    public void setup(float dura, spell_script ss)
    {
        mp = ss.mp;
        id = ss.id;
        target = GetComponent<spellcasting_script>();
		if(target.property.vocalize)
		{
			// This returns before the counter changes or any dispel is registered, so nothing is
			// left to undo.
			DestroyObject(this);
			return;
		}
        // A zero duration means no timer, so the buff lasts until removeBuff fires.
        if (dura != 0)
        {
            Invoke("dispel", dura);
        }

        target.property.silenced++;
        gfx = GOM.gfxInstPOD("muteGFX", target.stats.cc.center * 2.2f, target.stats);

        GetComponent<statsController>().removeBuff += dispel;
    }

    public override void dispel()
    {
        GetComponent<statsController>().removeBuff -= dispel;
        target.property.silenced--;
        DestroyObject(gfx);
        DestroyObject(this);
    }
}
