using UnityEngine;

// Base of every buff component. mp is the buff's strength: only a stronger dispel removes it.
public class buff_script : MonoBehaviour
{
	public float mp{get;set;}
	public spellEnum id{get;set;}
	public float multiplier{get;set;}
	// the spell that owns the buff (null for one-shot spells)
	public IBuffEvent s_script;

	// ties the buff to its spell's dispel and out-of-range events (on) or unties it (off)
	protected void setupEvent(bool on)
	{
		statsController host = GetComponent<statsController>();
		if (on)
		{
			s_script.dispelEvent += dispel;
			s_script.OutOfRangeEvent += rangeCheck;
			s_script.enterBuff(host);
		}
		else
		{
			s_script.dispelEvent -= dispel;
			s_script.OutOfRangeEvent -= rangeCheck;
			s_script.leaveBuff(host);
		}
	}

	void rangeCheck()
	{
		if (s_script.source != null && (transform.position - s_script.source.position).sqrMagnitude > s_script.sourceRange)
			dispel();
	}

	// the common part of a unit buff's setup: strength, owner spell, dispel hooks and timer
	protected statsController hookBuff(float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		mp = mana;
		id = spell;
		statsController t = GetComponent<statsController>();
		if ((s_script = ss) != null) setupEvent(true);
		t.removeBuff += dispel;
		if (dura != 0) Invoke("dispel", dura);
		return t;
	}

	// the common part of a mage buff's setup (spell_script calls setup(duration, this) on a mage)
	protected spellcasting_script hookMage(float dura, spell_script ss)
	{
		mp = ss.mp;
		id = ss.id;
		multiplier = ss.multiplier;
		GetComponent<statsController>().removeBuff += dispel;
		if (dura != 0) Invoke("dispel", dura);
		return GetComponent<spellcasting_script>();
	}

	// the common part of a buff's dispel
	protected void unhookBuff(statsController t)
	{
		if (s_script != null) setupEvent(false);
		t.removeBuff -= dispel;
		Destroy(this);
	}

	public virtual void dispel()
	{
		Destroy(this);
	}

	// removeBuff handler: only a dispel stronger than the buff removes it
	public void dispel(statsController sender, float power)
	{
		if (power > mp) dispel();
	}
}
