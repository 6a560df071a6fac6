/*
 * On release, tells the selector to add or drop a spell according to addSpell, and plays a click.
 */
using UnityEngine;

public class spellAddDropButton : MonoBehaviour
{
    public spellSelector selector;
    public bool addSpell;
    void OnPress(bool isPressed)
    {
        if (!isPressed)
        {
			selector.addSpell(addSpell);
			UISound.play(UISoundClip.click);            
        }
    }
}
