public class fearBuff : buff_script {
    statsController target;
    float duration;
    public void setup(float dura, float mana, spellEnum spell, IBuffEvent ss) {
        this.duration = dura;
        this.mp = mana;
        this.id = spell;
        // Fear is set on the statsController attached to this same object, and dispel clears it
        // again.
        this.target = GetComponent<statsController>();
        this.target.fear = true;
        if ((this.s_script = ss) != null) {
            setupEvent(true);
        }
        this.target.removeBuff += new statsFloatHandler(dispel);
        this.target.removeMental += new dispelBuffHandler(dispel);
        // A zero duration schedules no timed end, so fear lasts until one of the target's removal
        // events calls dispel.
        if (this.duration != 0) {
            Invoke("dispel", this.duration);
        }
    }
    public override void dispel() {
        if (s_script != null) {
            this.setupEvent(false);
        }
        this.target.fear = false;
        // Removing with newly built delegates works because delegate equality compares target and
        // method.
        this.target.removeBuff -= new statsFloatHandler(dispel);
        this.target.removeMental -= new dispelBuffHandler(dispel);
        Destroy(this);
    }
}
