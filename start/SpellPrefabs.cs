// The spell effect prefabs: the objects spells instantiate and then read (missiles, beams, strikes, effects that
// follow a unit, shields, banners). Art is blank; each holds the component the code fetches and its editor values.
using UnityEngine;
using static SceneParts;

/// <summary>
/// Makes each spell effect prefab as a bare object with the component the spell code reads, and
/// registers it under the name spells look up.
/// </summary>
public static class SpellPrefabs
{
	public static void Register()
	{
		// Plain missiles carry only a missileScript with its default values.
		foreach (string n in new[] { "firebolt", "chaosOrb", "boltFire", "boltIce", "boltShock", "spirtBomb", "rockThrow", "fireMissle" })
			make(n).AddComponent<missileScript>();
		debuffMissile("demonFire", missileEffect.demonFire, false, 0);
		// auraDrill and peaShot also dispel shields, with powers 125 and 45; demonFire and vOrb
		// dispel none.
		debuffMissile("auraDrill", missileEffect.auraDrill, true, 125);
		debuffMissile("peaShot", missileEffect.antiOutsider, true, 45);
		debuffMissile("vOrb", missileEffect.vitriolicOrb, false, 0);
		make("slingMissile").AddComponent<slingMissile>().explodeSound = new[] { "explosion" };
		make("soulTrapped").AddComponent<homingOrb>().effect = homingEffect.manaRefill;
		// Each beam carries a LineRenderer next to its script.
		GameObject p = make("disintegrateBeam");
		p.AddComponent<LineRenderer>();
		p.AddComponent<disintegrateBeamScript>();
		foreach (string n in new[] { "beamShock", "beamHurt" })
		{
			p = make(n);
			p.AddComponent<LineRenderer>();
			p.AddComponent<beamGFX>();
		}
		foreach (string n in new[] { "zombieGrab", "twister" })
			make(n).AddComponent<instaKillUnit>();
		foreach (string n in new[] { "Lightshaft", "mist", "acidRain" })
			make(n).AddComponent<chasePlayer>();
		make("lightningStrike").AddComponent<lightningStrike>();
		p = make("manaSeed");
		manaSeed seed = p.AddComponent<manaSeed>();
		string[] parts = { "Plant", "Seed", "Glow" };
		// manaSeed.obj holds three child transforms in the order Plant, Seed, Glow; only Plant
		// starts hidden.
		for (int i = 0; i < 3; i++)
			seed.obj[i] = obj(parts[i], p).transform;
		seed.obj[0].gameObject.SetActive(false);

		// The last number is the sphere radius; the two walls get 0 and a box instead, and the two
		// stelae get 0 and no collider at all.
		shield<shieldFlame>("flameShield", spellEnum.flameShield, 6);
		shield<shieldZettai>("AT_field", spellEnum.zettaiRyouiki, 6);
		shield<shieldReflect>("reflectingShield", spellEnum.reflectingShield, 6);
		shield<shieldFrost>("frostShield", spellEnum.frostShield, 5);
		shield<shieldManaShell>("manaShell", spellEnum.manaShell, 5);
		shield<shieldDampening>("dpField", spellEnum.dampeningField, 6);
		shield<shieldCoP>("CoP", spellEnum.circleOfProtection, 5);
		shield<shieldHaven>("haven", spellEnum.haven, 6);
		shield<shieldHealingSigil>("healSigil", spellEnum.healingSigil, 6);
		shield<shieldBadBreath>("badBreath", spellEnum.badBreath, 8);
		shield<shieldReality>("realityBubble", spellEnum.realityBubble, 6);
		wall(shield<shieldWaterfall>("waterWall", spellEnum.waterWall, 0));
		wall(shield<shieldSpear>("wallOfSpears", spellEnum.wallOfSpears, 0));
		shield<shieldEruption>("eruption", spellEnum.eruption, 5);
		shield<shieldBladeStorm>("bladeStorm", spellEnum.bladeStorm, 4);
		shield<stelaLonginus>("longinus", spellEnum.longinusStela, 0);
		shield<stelaAegis>("aegis", spellEnum.aegisStela, 0);

		// the units spells make: twin tower (15 life) and the simulacrum (5 life, repeats its master's spells)
		EngineHost.RegisterPrefab("decoyTower", decoy("decoyTower", 1500));
		// Unlike decoyTower, the simulacrum is registered only after its spellcasting parts are
		// added.
		p = decoy("decoyMage", 500);
		dummySpellcasting sc = p.AddComponent<dummySpellcasting>();
		for (int i = 0; i < 2; i++)
		{
			sc.wpn[i] = obj("Hand" + i, p).transform;
			// Hand 0 sits at x 0.5 and hand 1 at x -0.5, both 1.5 up and 0.5 forward.
			sc.wpn[i].localPosition = new Vector3(0.5f - i, 1.5f, 0.5f);
		}
		EngineHost.RegisterPrefab("decoyMage", p);
	}

	/// <summary>
	/// Builds a tower body with BattleScenes.Tower and gives it full health of hp, so 1500 sets
	/// base, max and current all to 1500; the result is not registered here.
	/// </summary>
	static GameObject decoy(string name, float hp)
	{
		GameObject p = BattleScenes.Tower(name, 0);
		statsController s = p.GetComponent<statsController>();
		s.baseHP = s.max_hp = s.cur_hp = hp;
		s.unit_name = name;
		return p;
	}

	/// <summary>
	/// Each prefab made this way is registered under the same name it is given.
	/// </summary>
	static GameObject make(string name)
	{
		GameObject p = EngineHost.NewPrefab(name);
		EngineHost.RegisterPrefab(name, p);
		return p;
	}

	static void debuffMissile(string name, missileEffect effect, bool dispelShield, float dispelPower)
	{
		missileDebuffAura m = make(name).AddComponent<missileDebuffAura>();
		m.effect = effect;
		m.dispelShield = dispelShield;
		m.dispelPower = dispelPower;
	}

	// a shield, on the shield layer 15: its strength is the spell's mana cost; its area a sphere (radius > 0)
	static GameObject shield<T>(string name, spellEnum spell, float radius) where T : shieldScript
	{
		GameObject p = make(name);
		p.AddComponent<T>().shieldMP = spell.spellMP();
		p.layer = 15;
		if (radius > 0) p.AddComponent<SphereCollider>().radius = radius;
		return p;
	}

	// a wall across the caster's front
	static void wall(GameObject p)
	{
		// The box is 10 wide, 4 high and 1 deep, centred 2 up so its bottom rests at the object's
		// origin (2 - 4/2 = 0).
		BoxCollider box = p.AddComponent<BoxCollider>();
		box.size = new Vector3(10, 4, 1);
		box.center = new Vector3(0, 2, 0);
	}
}
