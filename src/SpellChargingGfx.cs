/*
 * Turns emission of all six charging particle emitters on or off together; every one of the six
 * slots must be assigned.
 */
using UnityEngine;

public class spellChargingGfx : MonoBehaviour
{
    public ParticleEmitter[] gfx = new ParticleEmitter[6];

    public void toggle(bool on)
    {
        gfx[0].emit = on;
        gfx[1].emit = on;
        gfx[2].emit = on;
        gfx[3].emit = on;
        gfx[4].emit = on;
        gfx[5].emit = on;
    }
}
