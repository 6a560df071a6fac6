// The battle maps (every name the world map and the online start load) and the prefabs the battle code loads and
// reads: "BattleUI" (the HUD, paths "BattleUI(Clone)/HUD/..."), the player and enemy mages, the towers, the
// summonators' leaders, one unit per pactDb prefab (stored inactive), "healthBar", "manaCircle", "dissolveFX".
// The two sides face each other along z: faction 0 at z -30 (its tower at -40), faction 1 at z 30 (tower at 40).
using UnityEngine;
using System.Collections.Generic;
using static SceneParts;

/// <summary>
/// Builds the battle scenes and prefabs in code and registers them with EngineHost under the names
/// the battle code loads. Boot calls Register before the first scene opens.
/// </summary>
public static class BattleScenes
{
	/// <summary>
	/// maps and ambient are parallel arrays, so ambient[m] is the light colour of maps[m]. Each map
	/// is registered under all six variant suffixes, which gives 30 scene names; for example
	/// "snowBattleB2" gets the bluish second colour. The empty suffix registers the plain map name.
	/// </summary>
	static string[] maps = { "mountainBattle", "snowBattle", "forestBattle", "desertBattle", "lakeBattle" };
	static string[] variants = { "", "2", "3", "4", "B1", "B2" };
	static Vector4[] ambient = { new Vector4(0.8f, 0.75f, 0.7f, 1), new Vector4(0.8f, 0.85f, 1f, 1), new Vector4(0.6f, 0.8f, 0.6f, 1),
		new Vector4(1f, 0.9f, 0.7f, 1), new Vector4(0.7f, 0.8f, 0.9f, 1) };

	public static void Register()
	{
		for(int m = 0; m < maps.Length; m++)
		{
			// The colour is copied into a local inside the loop body so that each lambda captures
			// its own map's colour. A C# for-loop variable is one shared variable, so a lambda
			// reading ambient[m] would see m equal to 5 and index past the end.
			Vector4 color = ambient[m];
			// Each scene name gets a builder rather than a built object, so battleMap runs with
			// that colour when the name is loaded.
			foreach(string v in variants)
				EngineHost.RegisterScene(maps[m] + v, () => battleMap(color));
		}
		EngineHost.RegisterPrefab("BattleUI", battleUI());
		EngineHost.RegisterPrefab("healthBar", healthBarPrefab());
		EngineHost.RegisterPrefab("manaCircle", manaCircle());
		// The dissolve effect is only an empty prefab carrying invisFX, so it is built inline.
		GameObject fx = EngineHost.NewPrefab("dissolveFX");
		fx.AddComponent<invisFX>();
		EngineHost.RegisterPrefab("dissolveFX", fx);
		EngineHost.RegisterPrefab("playerMage", Mage("playerMage", 0, false));
		EngineHost.RegisterPrefab("playerTower", Tower("playerTower", 0));
		// One set of names covers mages, towers, leaders and pact units. HashSet.Add returns false
		// for a name it already holds, so each name is built and registered once and its first
		// definition wins. For example, enemies that share a tower register it only once, and a
		// pact prefab with a leader's name keeps the leader version.
		HashSet<string> done = new HashSet<string>();
		foreach(enemy e in mageList.id)
		{
			if(done.Add(e.mage)) EngineHost.RegisterPrefab(e.mage, Mage(e.mage, 1, true));
			if(done.Add(e.tower)) EngineHost.RegisterPrefab(e.tower, Tower(e.tower, 1));
			if(done.Add(e.leader))
			{
				// A leader is a Unit with pactEnum.none and 600 HP, so its sprite and name come
				// from its prefab name and its creature type is folk. With 600 HP its weapon deals
				// 2 + 600/60 = 12.
				GameObject l = Unit(e.leader, pactEnum.none, 600, false);
				statsController s = l.GetComponent<statsController>();
				s.faction = 1;
				s.position = 1;
				s.sub_unit = 4;
				s.respawnTime = 0;
				s.unit_name = e.leader;
				// Unit stores its prefab inactive; the leader prefab is switched back on before
				// registration, unlike the pact units.
				l.SetActive(true);
				EngineHost.RegisterPrefab(e.leader, l);
			}
		}
		// Index 0 is skipped, and i doubles as the pactEnum value. HP grows with the pact's mp: mp
		// 5 gives 60 + 40 = 100 HP and so 2 + 100/60 ≈ 3.67 damage. A unit is ranged only if its
		// prefab name starts with "archer" or is exactly "ranger".
		for(int i = 1; i < pactDb.id.Length; i++)
		{
			pact p = pactDb.id[i];
			if(done.Add(p.prefab))
				EngineHost.RegisterPrefab(p.prefab, Unit(p.prefab, (pactEnum)i, 60 + 8 * p.mp, p.prefab.StartsWith("archer") || p.prefab == "ranger"));
		}
	}

	// a battle map: the starting positions and spawn points of both sides, the ground (layer 13), the camera rig and
	// a light, the last three hidden until the tower room shows the battle
	static void battleMap(Vector4 color)
	{
		// The root stays inactive while its fields are wired and is switched on only at the end,
		// as a loaded scene's objects would be.
		GameObject root = new GameObject("Battle");
		root.SetActive(false);
		StartingPosition sp = root.AddComponent<StartingPosition>();
		sp.ambientColor = color;
		sp.p1Pos = point("P1Pos", root, new Vector3(0, 0, -30), 0);
		sp.p1TowerPos = point("P1TowerPos", root, new Vector3(0, 0, -40), 0);
		// Faction 1's points get yaw 180 so that they face back along -z toward faction 0.
		sp.p2Pos = point("P2Pos", root, new Vector3(0, 0, 30), 180);
		sp.p2TowerPos = point("P2TowerPos", root, new Vector3(0, 0, 40), 180);
		// There are six spawn points a side, in a row across x at -10, -6, -2, 2, 6 and 10, just
		// in front of each tower (z ±34).
		for(int i = 0; i < 6; i++)
		{
			sp.p1SpawnPoint[i] = point("P1Spawn" + i, root, new Vector3(-10 + 4 * i, 0, -34), 0);
			sp.p2SpawnPoint[i] = point("P2Spawn" + i, root, new Vector3(-10 + 4 * i, 0, 34), 180);
		}

		GameObject field = obj("Battlefield", root);
		GameObject ground = obj("Ground", field);
		ground.layer = 13;
		BoxCollider box = ground.AddComponent<BoxCollider>();
		// The ground is a 400 by 400 box one unit thick. Its centre is 0.5 below the origin, so
		// its top face lies at y 0, where the points stand.
		box.size = new Vector3(400, 1, 400);
		box.center = new Vector3(0, -0.5f, 0);

		GameObject rig = obj("CameraRig", root);
		rig.AddComponent<ShooterGameCamera>();
		// The camera rig starts behind faction 0's mage (z -30), between it and its tower (z -40).
		rig.transform.position = new Vector3(0, 5, -38);
		GameObject cam = obj("Main Camera", rig);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().farClipPlane = 1000;
		cam.AddComponent<CamShake>();

		GameObject light = obj("Light", root);
		light.AddComponent<Light>();

		// The battlefield, the camera rig and the light go into sceneObject slots 0 to 2 and are
		// hidden here. The root's other children, the position and spawn points, stay active.
		sp.sceneObject[0] = field;
		sp.sceneObject[1] = rig;
		sp.sceneObject[2] = light;
		foreach(GameObject go in sp.sceneObject)
			go.SetActive(false);
		root.SetActive(true);
	}

	// the battle HUD: hand, mana globes, feat buttons, both sides' portraits, message line, result, crosshairs,
	// summoning lights
	static GameObject battleUI()
	{
		// The root is tagged "UI", which Commands.show uses to leave these objects out of its tap
		// list.
		GameObject p = EngineHost.NewPrefab("BattleUI");
		p.tag = "UI";
		tracker_gui t = p.AddComponent<tracker_gui>();
		GameObject hud = obj("HUD", p);
		t.sceneObject[0] = hud;
		// There are five hand slots. The same index also builds the player's mana globe and the
		// foe's mana globe, so there are five globes a side, and only the player's globes get a
		// manaButton.
		for(int i = 0; i < 5; i++)
		{
			GameObject s = obj("Spell" + i, hud);
			s.AddComponent<BoxCollider>();
			t.spellSprite[i] = s.AddComponent<UISprite>();
			s.AddComponent<spellButton>().handIdx = i;
			t.spellLabel[i] = label("Name", s, "");
			t.spellBox[i] = obj("Ready", s).AddComponent<animateSprite>();
			t.spellBox[i].sprite = t.spellBox[i].gameObject.AddComponent<UISprite>();
			t.spellBox[i].sprite.enabled = false;
			t.spellCharge[i] = bar("Charge", s);
			t.spellCast[i] = obj("Cast", s).AddComponent<UISprite>();
			t.spellCast[i].enabled = false;
			t.manaSprite[i] = mana("Mana" + i, hud);
			t.manaSprite[i].gameObject.AddComponent<manaButton>().slot = i;
			t.foeManaSprite[i] = mana("FoeMana" + i, hud);
		}
		// The feat number is the index into this array: circle 0, pact 1, spell 2.
		string[] feat = { "CircleFeat", "PactFeat", "SpellFeat" };
		for(int i = 0; i < 3; i++)
		{
			GameObject f = obj(feat[i], hud);
			f.AddComponent<BoxCollider>();
			f.AddComponent<UISprite>();
			t.featButton[i] = f.AddComponent<battleFeatButton>();
			t.featButton[i].featNumber = i;
			t.featButton[i].bar = bar("Cooldown", f);
		}
		// Two sides of eight unit icons each. Every icon knows its faction and position, which
		// match its place in sprite_team and dead_sprite.
		for(int f = 0; f < 2; f++)
		{
			GameObject team = obj("Team" + f, hud);
			t.sprite_team[f] = new unit_sprite();
			t.dead_sprite[f] = new unit_dsprite();
			for(int u = 0; u < 8; u++)
			{
				GameObject go = obj("Unit" + u, team);
				go.AddComponent<BoxCollider>();
				unitIcon icon = go.AddComponent<unitIcon>();
				icon.mySprite = go.AddComponent<UISprite>();
				icon.faction = f;
				icon.position = u;
				icon.health = bar("Health", go);
				icon.hpLabel = label("HP", go, "");
				t.sprite_team[f].unit[u] = icon;
				t.dead_sprite[f].unit[u] = obj("Dead", go).AddComponent<UISprite>();
				// The death overlay starts hidden on positions 0 and 1 and shown on positions 2 to
				// 7.
				t.dead_sprite[f].unit[u].enabled = u > 1;
			}
		}
		t.messageLabel = label("Message", hud, "");
		t.label_txt[0] = label("Distance", hud, "");
		t.label_txt[0].enabled = false;
		t.resultLabel = label("Result", hud, "");
		t.resultLabel.gameObject.SetActive(false);
		// The crosshairs, the selection mark and the summon lights are children of the prefab
		// root, not of HUD. Hiding the HUD at the end therefore does not hide them, so each is
		// hidden on its own.
		for(int h = 0; h < 2; h++)
		{
			t.crosshair[h] = obj("Crosshair" + h, p).transform;
			t.crosshair[h].gameObject.SetActive(false);
		}
		t.selectionMark = obj("Selection", p).transform;
		t.selectionMark.gameObject.SetActive(false);
		for(int i = 0; i < 6; i++)
		{
			GameObject l = obj("SummonLight" + i, p);
			t.summonLights[i] = l.AddComponent<summonLights>();
			t.summonLights[i].glow = obj("Glow", l);
			t.summonLights[i].glow.SetActive(false);
		}
		// Each skin slot gets a fresh Material. The array's length comes from tracker_gui.
		for(int i = 0; i < t.unitSkins.Length; i++)
			t.unitSkins[i] = new Material();
		// These circle and arrow prefabs are made but not registered, so they can only be reached
		// through tracker_gui's fields.
		t.cirBlue = EngineHost.NewPrefab("cirBlue");
		t.cirBlueBig = EngineHost.NewPrefab("cirBlueBig");
		t.cirRed = EngineHost.NewPrefab("cirRed");
		t.cirRedBig = EngineHost.NewPrefab("cirRedBig");
		t.cirWhite = EngineHost.NewPrefab("cirWhite");
		t.arrWhite = EngineHost.NewPrefab("arrWhite");
		hud.SetActive(false);
		return p;
	}

	static manaGUI mana(string name, GameObject parent)
	{
		// A mana globe is a tap target with a fill bar and its burn overlay, an amount label, four
		// sprites and a flash animation that starts hidden.
		GameObject go = obj(name, parent);
		go.AddComponent<BoxCollider>();
		manaGUI m = go.AddComponent<manaGUI>();
		m.bar = bar("Bar", go);
		m.bar.burn = obj("Burn", m.bar.gameObject).AddComponent<UISprite>();
		m.label = label("Amount", go, "");
		for(int i = 0; i < 4; i++)
			m.sprite[i] = obj("Sprite" + i, go).AddComponent<UISprite>();
		m.flashOrb = obj("Flash", go).AddComponent<animateSprite>();
		m.flashOrb.sprite = m.flashOrb.gameObject.AddComponent<UISprite>();
		m.flashOrb.sprite.enabled = false;
		return m;
	}

	static UIFillProgressBar bar(string name, GameObject parent)
	{
		GameObject go = obj(name, parent);
		// The fill sprite sits on the bar's own object rather than on a child.
		UIFillProgressBar b = go.AddComponent<UIFillProgressBar>();
		b.fill = go.AddComponent<UISprite>();
		return b;
	}

	static GameObject healthBarPrefab()
	{
		GameObject p = EngineHost.NewPrefab("healthBar");
		// The bar's green part is a child transform that healthBar holds.
		p.AddComponent<healthBar>().green = obj("green", p).transform;
		return p;
	}

	static GameObject manaCircle()
	{
		GameObject p = EngineHost.NewPrefab("manaCircle");
		// The ring renderer and the transform that stelaeScript uses are on the prefab root
		// itself.
		stelaeScript s = p.AddComponent<stelaeScript>();
		s.myTrans = p.transform;
		s.ring = p.AddComponent<MeshRenderer>();
		return p;
	}

	// a mage: the player's (movement_control, spellcasting_script) or an enemy's (ai_spellcasting, NavMeshAgent)
	public static GameObject Mage(string name, int faction, bool ai)
	{
		GameObject p = EngineHost.NewPrefab(name);
		// Mages have 1000 HP and sit at team position 1. Enemy mages show their own name as a
		// sprite; the player's mage shows "player".
		statsController s = body(p, 1000);
		s.faction = faction;
		s.position = 1;
		s.sprite_name = ai ? name : "player";
		s.unit_name = name;
		s.respawnTime = 0;
		Animator a = p.AddComponent<Animator>();
		a.AddState(0, "Base Layer.Idle", "Run", false);
		// Only the Run state's last argument differs: 4 for an AI mage, the same as its
		// NavMeshAgent speed below, and 0 for the player's mage.
		a.AddState(0, "Base Layer.Run", "Run", true, ai ? 4f : 0f);
		a.AddState(0, "Base Layer.Attacked", "Attacked", true);
		a.AddState(0, "Base Layer.Die", "Die", true);
		a.AddState(1, "Left Hand.Idle", "Shooting_L", false);
		a.AddState(1, "Left Hand.Shoot", "Shooting_L", true);
		a.AddState(2, "Right Hand.Idle", "Shooting_R", false);
		a.AddState(2, "Right Hand.Shoot", "Shooting_R", true);
		s.anim = a;
		spellcasting_script sc;
		if(ai)
		{
			p.AddComponent<NavMeshAgent>().speed = 4;
			// ai_spellcasting can be held in a spellcasting_script variable, so it derives from
			// it, and the wiring below serves both kinds of mage.
			sc = p.AddComponent<ai_spellcasting>();
		}
		else
		{
			p.AddComponent<movement_control>();
			sc = p.AddComponent<spellcasting_script>();	// no mana of its own: the vault's circles give it
		}
		// wpn[0] is the right hand at x +0.5 and wpn[1] the left at x -0.5. CastFX i is parented
		// to wpn[i], so cast effect 0 plays at the right hand.
		sc.wpn[0] = obj("RightHand", p).transform;
		sc.wpn[1] = obj("LeftHand", p).transform;
		sc.wpn[0].localPosition = new Vector3(0.5f, 1.5f, 0.5f);
		sc.wpn[1].localPosition = new Vector3(-0.5f, 1.5f, 0.5f);
		sc.pactAltar = obj("PactAltar", p).AddComponent<Xft.XffectComponent>();
		sc.particles = obj("Particles", p).AddComponent<ParticleSystem>();
		for(int i = 0; i < 2; i++)
		{
			sc.parts[i] = obj("Part" + i, p).AddComponent<ParticleEmitter>();
			GameObject fx = obj("CastFX" + i, sc.wpn[i].gameObject);
			spellcastingFX sx = fx.AddComponent<spellcastingFX>();
			sx.htSprite = fx.AddComponent<HTSpriteSheet>();
			sx.htSprite.meshRender = fx.AddComponent<MeshRenderer>();
			// Each cast effect gets eight fresh materials, each with a tile and size of 1.
			for(int e = 0; e < 8; e++)
			{
				sx.mat[e] = new Material();
				sx.tile[e] = 1;
				sx.size[e] = 1;
			}
			sc.sxFX[i] = sx;
		}
		GameObject g = obj("ChargingGFX", p);
		sc.scGFX[0] = g.AddComponent<spellChargingGfx>();
		// The six charging emitters are children of one ChargingGFX object, all held in scGFX[0].
		for(int i = 0; i < 6; i++)
			sc.scGFX[0].gfx[i] = obj("Gfx" + i, g).AddComponent<ParticleEmitter>();
		return p;
	}

	public static GameObject Tower(string name, int faction)
	{
		GameObject p = EngineHost.NewPrefab(name);
		// Towers have 1500 HP and the enchanted creature type. Their pain threshold is 100000, far
		// above that HP. They get no Animator, movement or AI component.
		statsController s = body(p, 1500);
		s.faction = faction;
		s.sprite_name = "tower";
		p.AddComponent<towerName>();	// named by the side it stands on when the battle starts
		s.respawnTime = 0;
		s.creatureType = creature_type.enchanted;
		s.pain_threshold = 100000;
		return p;
	}

	// a fighting unit, stored inactive so that only a summon light (or a spawn call) brings it into battle
	public static GameObject Unit(string name, pactEnum id, float hp, bool ranged)
	{
		GameObject p = EngineHost.NewPrefab(name);
		statsController s = body(p, hp);
		s.id = id;
		// With pactEnum.none, the name is used for the sprite, the unit name and the folk type.
		// Otherwise all three come from pactDb at the id's index, with the race cast to
		// creature_type.
		s.sprite_name = id == pactEnum.none ? name : pactDb.id[(int)id].sprite;
		s.unit_name = id == pactEnum.none ? name : pactDb.id[(int)id].name;
		s.creatureType = id == pactEnum.none ? creature_type.folk : (creature_type)pactDb.id[(int)id].race;
		// Turn rate and AI type are set both as current and as base values.
		s.rot = s.base_rot = 2.5f;
		s.alert_range = 20;
		s.ai_type = s.base_ai_type = ai.attacker;
		p.AddComponent<NavMeshAgent>().speed = 4;
		Animator a = p.AddComponent<Animator>();
		a.AddState(0, "Base Layer.Idle", "Attack", false);
		a.AddState(0, "Base Layer.Run", "Run", true, 4f);
		a.AddState(0, "Base Layer.Attack", "Attack", true);
		a.AddState(0, "Base Layer.Attacked", "Attacked", true);
		a.AddState(0, "Base Layer.Die", "Die", true);
		s.anim = a;
		ai_meleefighter f = p.AddComponent<ai_meleefighter>();
		GameObject w = obj("Weapon", p);
		if(ranged)
		{
			// Ranged units attack from 12 units away with a rangedWeaponScript. Melee units attack
			// from 1.8 with a weapon_script. In both cases the weapon is on a "Weapon" child.
			f.attack_range = 12;
			s.wpn[0] = w.AddComponent<rangedWeaponScript>();
		}
		else
		{
			f.attack_range = 1.8f;
			s.wpn[0] = w.AddComponent<weapon_script>();
		}
		// Damage scales with HP: 60 HP gives 3, 600 gives 12.
		s.wpn_dmg[0] = 2 + hp / 60;
		s.wpn_dmgtype[0] = d_type.physical;
		p.SetActive(false);
		return p;
	}

	static statsController body(GameObject p, float hp)
	{
		statsController s = p.AddComponent<statsController>();
		s.myTrans = p.transform;
		// Starting HP is written to the base, the maximum and the current value alike.
		s.baseHP = s.max_hp = s.cur_hp = hp;
		s.cc = p.AddComponent<CharacterController>();
		// The character controller is centred one unit up with radius 0.5, so the body stands on
		// its origin.
		s.cc.center = new Vector3(0, 1, 0);
		s.cc.radius = 0.5f;
		return s;
	}

	static Transform point(string name, GameObject parent, Vector3 pos, float yaw)
	{
		Transform t = obj(name, parent).transform;
		t.position = pos;
		// Only yaw is set, so every point stays upright.
		t.rotation = Quaternion.Euler(0, yaw, 0);
		return t;
	}
}
