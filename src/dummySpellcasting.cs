/*
 * Drives a Simulacrum construct as an AI caster: mirrorTarget subscribes repeat to the master's
 * spellCastedEvent, so each spell the master casts is set up again on this construct's
 * spell_script for the same hand, and Update copies the master's eight mana pools every frame.
 * OnDisable removes the subscription.
 */
using UnityEngine;

// Simulacrum: a construct that mirrors its master's mana and casts every spell the master casts
public class dummySpellcasting : spellcasting_script
{
	spellcasting_script master;

	protected override void Start()
	{
		isAI = true;
		property.castingTimeFactor = 1f;
		property.saveDifficulty = 1f;
		manaAdjustment.manaRegenFactor = 1f;
		manaAdjustment.cirManaRate = 1f;
		stats = GetComponent<statsController>();
		stats.spcasting = this;
		myTrans = transform;
		tracker = tracker_gui.tracker;
		// Two spell_script components, one per casting hand, reused by repeat.
		spells[0] = gameObject.AddComponent<spell_script>();
		spells[1] = gameObject.AddComponent<spell_script>();
	}

	public void mirrorTarget(spellcasting_script sc)
	{
		master = sc;
		master.spellCastedEvent += repeat;
	}

	void repeat(spell_script ss)
	{
		if (stats == null || stats.dead) return;
		int h = ss.casting_hand;
		activeSpell[h] = Mathf.Max(0, master.activeSpell[h]);
		// A player master's targets come from the tracker's current selection rather than its own
		// selectedTarget.
		selectedTarget[0] = master.isAI ? master.selectedTarget[0] : tracker.unitSelected[0];
		selectedTarget[1] = master.isAI ? master.selectedTarget[1] : tracker.unitSelected[1];
		spells[h].setup(ss.id, this, h, tracker, ss.mp, ss.multiplier);
	}

	protected override void Update()
	{
		if (master == null) return;
		for (int i = 0; i < 8; i++)
		{
			cur_mp[i] = master.cur_mp[i];
			max_mp[i] = master.max_mp[i];
			mp_top[i] = master.mp_top[i];
		}
		for (int i = 0; i < 2; i++)
			if (master.activeSpell[i] == -1) activeSpell[i] = -1;
	}

	public override void finishSpell(int idx)
	{
		activeSpell[idx] = -1;
	}

	public override void drawCard(int handSlot)
	{
	}

	void OnDisable()
	{
		if (master != null) master.spellCastedEvent -= repeat;
	}
}
