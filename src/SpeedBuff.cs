/*
 * Changes a unit's speed by arg for its duration. setup applies changeSpeed(arg) and dispel
 * applies changeSpeed(-arg), so the two cancel out. Only a positive arg counts toward buffedness,
 * so slows do not raise it.
 */
using UnityEngine;

public class speedBuff : buff_script {

    statsController target;
    private float duration;
    private float arg;

    public void setup(float a, float dura, float mana, spellEnum spell, IBuffEvent ss)
    {
        arg = a;
        duration = dura;
        mp = mana;
        id = spell;
        target = GetComponent<statsController>();
        target.changeSpeed(arg);
        if ((s_script = ss) != null)
        {
            setupEvent(true);
        }

        target.removeBuff += dispel;
		if(arg > 0)
		{
			target.buffedness++;
		}
        // A zero duration means the buff lasts until removeBuff fires.
        if (duration != 0)
        {
            Invoke("dispel", duration);
        }
    }

    public override void dispel()
    {
        if (s_script != null)
        {
            setupEvent(false);
        }
        target.removeBuff -= dispel;
		if(arg > 0)
		{
			target.buffedness--;
		}
        target.changeSpeed(-arg);
        DestroyObject(this);
    }
}
