/*
 * Shows a mana bar for one element. setActive stores the element index and tints the bar and two
 * sprites from spellMethods.color, or hides the object. setValue displays a 0–1 fraction as a
 * whole percentage. setGrow toggles the flash orb only when the match state changes.
 */
using UnityEngine;

public class manaGUI : MonoBehaviour
{
    public UIFillProgressBar bar;
    public UILabel label;
    public UISprite[] sprite = new UISprite[4];
    public animateSprite flashOrb;
    private int ele = 0;
    private bool growing;

    public void setActive(bool on, int element = 0)
    {
        if(on)
        {
            ele = element;
            setColor(element);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void setGrow(int element)
    {
        // Flash turns on when the given element matches the stored one; the growing flag makes
        // repeated calls with the same result do nothing.
        if(element == ele && !growing)
        {
            flashOrb.setActive(true);
            growing = true;
        }
        if (element != ele && growing)
        {
            flashOrb.setActive(false);
            growing = false;
        }
    }

    public void setValue(float val)
    {
        // For example, 0.456 becomes 45.6 and rounds to 46; anything above 1 gives 100.
        bar.SetValueCurrent(Mathf.RoundToInt(Mathf.Clamp(val, 0, 1) * 100));
    }

    void setColor(int element)
    {
        Color color = spellMethods.color[element];
        bar.changeColor(color);
        sprite[1].color = color;
        // The burn color and sprite[2] use the same hue at 0.4 alpha.
        bar.changeBurnColor(new Color(color.r, color.g, color.b, 0.4f));
        sprite[2].color = new Color(color.r, color.g, color.b, 0.4f);
    }
}
