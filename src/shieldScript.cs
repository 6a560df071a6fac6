using UnityEngine;

public class shieldScript : MonoBehaviour
{
    public statsController casterStats;

    public event shieldHandler shieldBreak;

    public int casting_hand;//If spell with 2 sub-parts, state which shield casted it.

    public int activeSpell;

    public float shieldMP;//mana points for the shield as determined by the spell.

    public bool netCopy = false;

    public virtual void breach(float strength = 500f)
    {
        // Equal strength does not break the shield; the default 500 breaks any shield under 500
        // mana.
        if (strength > shieldMP)
        {
            destroyIt();
        }
    }

    protected void shieldBreakEventTrigger()
    {
        if (shieldBreak != null)
        {
            shieldBreak(this);
        }
    }

    protected void destroyIt()
    {
        // Listeners are told before the spell is interrupted and the object destroyed, while the
        // shield is still valid.
        shieldBreakEventTrigger();
        if (casterStats != null && casterStats.spcasting != null)
        {
            casterStats.spcasting.interruptSpell(casting_hand);
        }
        Destroy(this.gameObject);
        Destroy(this);
    }

    public virtual shieldEffect hitShield(d_type damageType, ref float damage, float spellpower)//by reference to be able to change it.
    {
        // Writes through the ref so the caller's damage becomes zero.
        damage = 0;
        return shieldEffect.nullify;//default is full nullify the damage.
    }

    void OnDestroy()
    {
        if (!netCopy && GOM.multiplayer)
        {
            // Buffered so players who join later also remove their copy; only the owning instance
            // sends it, since copies have netCopy set.
            GetComponent<PhotonView>().RPC("dieToo", PhotonTargets.OthersBuffered);
        }
    }

    [RPC]
    void dieToo()
    {
        Destroy(gameObject);
    }
}
