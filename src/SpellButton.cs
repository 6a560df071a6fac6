/*
 * A hand-slot button. Pressing records the current frame in mouseTakenTime, and releasing asks the
 * player script to initialize the spell in slot handIdx.
 */
using UnityEngine;

public class spellButton : MonoBehaviour
{
    private tracker_gui tracker;
    public int handIdx;

    void Start()
    {
        // This needs an object tagged UI that carries a tracker_gui when the button starts.
        tracker = GameObject.FindWithTag("UI").GetComponent<tracker_gui>();
    }

    void Update()
    {
    }
    void OnPress(bool ispressed)
    {
        if (ispressed)
        {
			tracker_gui.mouseTakenTime = Time.frameCount;
        }
        else
        {
            tracker.playerscript.initializeSpell(handIdx);
        }
    }
}
