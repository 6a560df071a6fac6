/*
 * Applies a skin material to a unit. setup subscribes skinChange to the target's skinSet event,
 * where it writes the stored material into newSkinMat, and then calls updateSkin. dispel
 * unsubscribes before calling updateSkin again, so this buff's material no longer takes part.
 */
using UnityEngine;

public class skinBuff : buff_script
{

    statsController target;
    int newskin;
    float duration;
    public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss, int mat)
    {
        duration = dura;
        mp = mana;
        id = spell;
        target = GetComponent<statsController>();
        
        // This assigns and tests s_script in one step, so the event is set up only when a source
        // is given.
        if ((s_script = ss) != null)
        {
            setupEvent(true);
        }

        target.removeBuff += dispel;

        if (duration != 0)
        {
            Invoke("dispel", duration);
        }

        // The material is stored before subscribing and updating, so skinChange never writes an
        // unset value.
        newskin = mat;
        target.skinSet += skinChange;
        target.updateSkin();
    }

    public void skinChange()
    {
        target.newSkinMat = newskin;
    }

    public override void dispel()
    {
        if (s_script != null)
        {
            setupEvent(false);
        }
        target.removeBuff -= dispel;
        target.skinSet -= skinChange;
        target.updateSkin();
        DestroyObject(this);
    }
}
