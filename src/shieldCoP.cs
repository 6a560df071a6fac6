using UnityEngine;

public class shieldCoP : shieldScript
{
	Transform myTrans;
	spellcasting_script caster;
	/// <summary>
	/// Compared with squared distance.
	/// </summary>
	public float radiusSQ = 5 * 5;
	public float multiplier = 1.0f;
	
	void Start ()
	{
		myTrans = transform;
		// Read before the netCopy return, so network copies also keep the caster.
		caster = casterStats.spcasting;
		if (netCopy) return;
		InvokeRepeating("coverUnits", 0.0f, 0.2f);
	}
	
	void coverUnits()
	{
		for (int i = 0; i < 2; i++)
			for (int h = 0; h < 8; h++)
				for (int j = 0; j < 5; j++)
				{
					if (tracker_gui.unitStats[i*40+h*5+j] != null)
					{
						if ((tracker_gui.unitStats[i*40+h*5+j].myTrans.position - myTrans.position).sqrMagnitude <= radiusSQ)
						{
							// Only takes units that have no shield, so the modifier is added once
							// per unit and removed when it leaves.
							if (tracker_gui.unitStats[i*40+h*5+j].shield == null)
							{
								tracker_gui.unitStats[i*40+h*5+j].shield = this;
								tracker_gui.unitStats[i*40+h*5+j].damageModifier -= soakMelee;	// still there if another shield took this one's place
								tracker_gui.unitStats[i*40+h*5+j].damageModifier += soakMelee;
							}
						}
						else
						{
							// The modifier goes also when another shield took this one's place.
							if (tracker_gui.unitStats[i*40+h*5+j].shield == this)
								tracker_gui.unitStats[i*40+h*5+j].shield = null;
							tracker_gui.unitStats[i*40+h*5+j].damageModifier -= soakMelee;
						}
					}
				}
	}

	/// <summary>
	/// Melee hits on covered units cost the caster mana equal to damage / 5 / multiplier, for
	/// example 100 damage costs 20. If mana runs out the shield dies.
	/// </summary>
	void soakMelee (statsController attacker, statsController victim, d_type type, ref float damage)
	{
		if(caster.spendMana(4, damage / 5 / multiplier))
		{
			damage = 0;
		}
		else die();
	}

	public override shieldEffect hitShield (d_type damageType, ref float damage, float spellpower)
	{
		if(caster.spendMana(4, damage / 5 / multiplier))
		{
			damage = 0;
			return shieldEffect.nullify;
		}
		// The shield is breached 0.1 seconds later, outside this hit, and the hit goes through.
		Invoke ("die", 0.1f);
		return shieldEffect.ignore;
	}

	void die()
	{
		breach(500);
	}

	public override void breach (float strength = 500)
	{
		if (strength > shieldMP)
		{
			casterStats = null;
			// Clears every unit still pointing at this shield and removes its modifier from every
			// unit (one whose shield was since replaced too) before destroying it, so no unit keeps
			// a handler to a dead shield.
			for (int i = 0; i < 2; i++)
				for (int h = 0; h < 8; h++)
					for (int j = 0; j < 5; j++)
					{
						if (tracker_gui.unitStats[i*40+h*5+j] != null)
						{
							if (tracker_gui.unitStats[i*40+h*5+j].shield == this)
								tracker_gui.unitStats[i*40+h*5+j].shield = null;
							tracker_gui.unitStats[i*40+h*5+j].damageModifier -= soakMelee;
						}
					}
			destroyIt ();
		}
	}
}
