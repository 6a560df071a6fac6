// The world map ("worldMap"), the town scene ("town", loaded over the map), the "towerRoom" scene and the map's
// battle-marker prefabs ("mapBattle", "mapBattleQ"), as the editor would have built them. Paths start at "UI/",
// "WorldMap/", "Town/" and "TowerRoom/".
using UnityEngine;
using static SceneParts;

/// <summary>
/// Builds the world map, town and tower-room scenes and the two map marker prefabs in code, and
/// registers them with EngineHost.
/// </summary>
public static class MapScenes
{
	// towns the code names by index (miniMapController, the tips of the wake-up talk); the rest are "Town N"
	static string[] named = { "0 Ashlake", "1 Korshire", "2 Blackhall", "3 Oakskeep", "4 Vekdale", "10 Irondeep", "11 Oldisle",
		"14 Shivia", "23 Kris", "38 Quin", "49 Abhmit", "56 Lohnirioz", "58 Opon", "64 Ice Crypt", "65 Basilica il-Siv",
		"66 Pagoda en-Vek", "67 Polis il-Vek", "68 Grand Elder Tower" };

	public static void Register()
	{
		EngineHost.RegisterScene("worldMap", worldMap);
		EngineHost.RegisterScene("town", town);
		EngineHost.RegisterScene("towerRoom", towerRoom);
		EngineHost.RegisterPrefab("mapBattle", marker("mapBattle"));
		EngineHost.RegisterPrefab("mapBattleQ", marker("mapBattleQ"));
	}

	/// <summary>
	/// Ten towns per row, 100 apart, all at height 300. Town 23, for example, stands at (300, 300,
	/// 200).
	/// </summary>
	public static Vector3 townPosition(int i)
	{
		return new Vector3(100 * (i % 10), 300, 100 * (i / 10));
	}

	static GameObject marker(string name)
	{
		GameObject p = EngineHost.NewPrefab(name);
		p.AddComponent<mapLocation>();
		// The sphere collider lets worldMapTower's raycast hit the marker and find its
		// mapLocation.
		p.AddComponent<SphereCollider>().radius = 5;
		return p;
	}

	// towns: Blue 0-15, Red 16-31, Green 32-47, White 48-63, no region 64-68; a grid of ten a row, roads to the
	// towns left, right, above and below
	static void worldMap()
	{
		GameObject map = new GameObject("WorldMap");
		GameObject ui = new GameObject("UI");
		ui.tag = "UI";
		// Both roots stay inactive until every field below is wired; they are switched on at the
		// end, map first.
		ui.SetActive(false);	// wire every field before Awake, as a loaded scene does
		map.SetActive(false);
		miniMapController con = ui.AddComponent<miniMapController>();

		GameObject cam = obj("Camera", map);
		cam.tag = "MainCamera";
		// The camera looks straight down from above the middle of the grid: towns span x 0 to 900
		// and z 0 to 600.
		cam.transform.position = new Vector3(450, 1800, 300);
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		cam.AddComponent<Camera>().farClipPlane = 3000;
		con.mainCam = cam.transform;
		con.worldMap = map;

		GameObject towns = obj("Towns", map);
		string[] names = new string[69];
		for (int i = 0; i < 69; i++)
			names[i] = "Town " + i;
		// Each entry's number up to the first space is the town index, and the rest, spaces
		// included, is the name. "65 Basilica il-Siv" names town 65 "Basilica il-Siv".
		foreach (string n in named)
			names[int.Parse(n.Substring(0, n.IndexOf(' ')))] = n.Substring(n.IndexOf(' ') + 1);
		for (int i = 0; i < 69; i++)
		{
			GameObject go = obj(names[i], towns);
			go.transform.position = townPosition(i);
			go.AddComponent<SphereCollider>().radius = 8;
			miniMapTown t = go.AddComponent<miniMapTown>();
			t.townID = t.id = i;
			// Sixteen towns per colour, numbered from 1: towns 0-15 get colour 1 and towns 48-63
			// get colour 4. Towns 64-68 get none.
			t.color = i < 64 ? (circleColor)(1 + i / 16) : circleColor.none;
			t.sceneString = new string[] { "town" };
			// The minimum quest rank rises with the row: town 23 gets 3.
			t.minQuestSR = 1 + i / 10;
			con.towns[i] = t;
			buildings(t, i);
		}
		for (int i = 0; i < 69; i++)
		{
			miniMapTown t = con.towns[i];
			int k = 0;
			// The candidates are left, right, below and above in index order. A candidate is kept
			// only if it is a real town (0-68) that shares a row or a column with i, so rows do
			// not wrap: town 10's left candidate, 9, shares neither and is dropped.
			foreach (int j in new int[] { i - 1, i + 1, i - 10, i + 10 })
			{
				if (j < 0 || j > 68 || (j / 10 != i / 10 && j % 10 != i % 10))
					continue;
				t.neighbors[k] = con.towns[j];
				t.paths[k] = new road();
				// A road has one waypoint at the midpoint of the two towns, pushed 5 along z. From
				// 0 to 1 it is (50, 300, 5). worldMapTower walks through it on the way to the
				// neighbour.
				t.paths[k].waypoint.Add((townPosition(i) + townPosition(j)) * 0.5f + new Vector3(0, 0, 5));
				k++;
			}
			// Slots are filled from 0 with no gaps, so the nulls are only at the end. Dropping
			// them leaves neighbors[k] still matching paths[k], which worldMapTower relies on when
			// it picks a road.
			t.neighbors = System.Array.FindAll(t.neighbors, n => n != null);
		}

		GameObject tower = obj("Tower", map);
		// The tower is a child of the map, so its Awake waits until the map is switched on.
		con.tower = tower.AddComponent<worldMapTower>();

		con.gui = obj("GUI", ui);
		con.font = con.gui.AddComponent<UIFont>();
		GameObject guiCam = obj("GUICamera", ui);
		con.guiCam = guiCam.AddComponent<Camera>();
		con.UIPlane = obj("UIPlane", ui);
		con.dateLabel = label("Date", con.UIPlane, "");
		// worldMapTower writes the gold count into this label every frame.
		con.tower.coinLabel = label("Coins", con.UIPlane, "");
		con.blackFade = obj("Fade", ui).AddComponent<UISprite>();
		con.blackFade.enabled = false;

		con.eventPlane = obj("EventPlane", ui);
		con.QuestLabel[0] = label("Title", con.eventPlane, "");
		con.QuestLabel[1] = label("Text", con.eventPlane, "");
		string[] caption = { "Accept", "Decline" };
		for (int i = 0; i < 2; i++)
		{
			GameObject b = sprite(caption[i], con.eventPlane, caption[i]);
			// Accept sits on the left and Decline on the right. Only the first gets accept true.
			b.transform.localPosition = new Vector3(i == 0 ? -150 : 150, -200, 0);
			b.AddComponent<eventButton>().accept = i == 0;
			con.QuestButton[i] = b.GetComponent<UISprite>();
		}
		con.eventPlane.SetActive(false);

		GameObject alert = obj("AlertPanel", ui);
		mapAlertPanel panel = alert.AddComponent<mapAlertPanel>();
		panel.alertText = label("Text", alert, "");
		// mapAlertPanel.alerting blocks map taps in worldMapTower.
		panel.alertText.gameObject.SetActive(false);
		panel.diagBox = dialogueBox(ui, panel);

		map.SetActive(true);
		ui.SetActive(true);
	}

	// what each town has: Ashlake a dojo and an academy, Korshire a barracks, Irondeep a workshop (the wake-up
	// talk's tips); the others a share of each
	static void buildings(miniMapTown t, int i)
	{
		// Dojos: town 0 and every multiple of 5 above 10. Academies: 0 and multiples of 3 above
		// 10. Barracks: 1 and multiples of 4 above 10. Workshops: 10 and multiples of 7 above 10.
		// A town can have several; town 60 gets a dojo, an academy and a barracks.
		if (i == 0 || (i > 10 && i % 5 == 0))
		{
			t.djo = t.gameObject.AddComponent<dojo>();
			t.djo.shopName = t.name + " Spellcraft Dojo";
			t.djo.feats = new featEnum[] { featEnum.wizardTraining, featEnum.speedCharging, featEnum.eGuard, featEnum.dummySkill0,
				featEnum.dummySkill1, featEnum.dummySkill2, featEnum.dummySkill3 };
		}
		if (i == 0 || (i > 10 && i % 3 == 0))
		{
			t.acadmy = t.gameObject.AddComponent<academy>();
			t.acadmy.shopName = t.name + " Magic Academy";
			// The academy's rank cycles with the index (town 15 gets rank 3). Town 0 teaches
			// elements 0-3; the others teach one element, i % 8.
			t.acadmy.rank = (spellRarityEnum)(i % 4);
			t.acadmy.elements = i == 0 ? new int[] { 0, 1, 2, 3 } : new int[] { i % 8 };
		}
		if (i == 1 || (i > 10 && i % 4 == 0))
		{
			t.barrcks = t.gameObject.AddComponent<barracks>();
			t.barrcks.shopName = t.name + " Barracks";
			t.barrcks.pacts = new pactEnum[] { pactEnum.kobold, pactEnum.goblin1, pactEnum.goblin2, pactEnum.orc, pactEnum.tiger };
		}
		if (i == 10 || (i > 10 && i % 7 == 0))
		{
			t.artiShop = t.gameObject.AddComponent<artifactShop>();
			t.artiShop.shopName = t.name + " Artifact Workshop";
			// Rarity rises every 20 towns: town 14 gets 0, town 21 gets 1, town 63 gets 3.
			t.artiShop.rarity = i / 20;
		}
	}

	// the town scene: the controller, the square with a loot chest and a townsperson (layer 13), its camera
	static void town()
	{
		GameObject root = new GameObject("Town");
		root.SetActive(false);
		townController con = root.AddComponent<townController>();
		con.prefabController = root.AddComponent<townPrefabController>();
		con.skybox = new Material();
		con.ambientLight = Color.white;
		// The UI prefab is built anew each time the town scene is built.
		con.townUIPrefab = townUI();
		con.town = obj("Square", root);
		GameObject cam = obj("Camera", root);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		GameObject chest = obj("Chest", con.town);
		chest.layer = 13;
		chest.transform.position = new Vector3(0, 0, 10);
		chest.AddComponent<BoxCollider>();
		townLoot loot = chest.AddComponent<townLoot>();
		// A chance of 1 and a coin range of 50-300 are what the chest is given.
		loot.chanceToAppear = 1;
		loot.containerName = "Chest";
		loot.minCoin = 50;
		loot.maxCoin = 300;
		GameObject talker = obj("Townsperson", con.town);
		talker.layer = 13;
		talker.transform.position = new Vector3(4, 0, 10);
		talker.AddComponent<BoxCollider>();
		talker.AddComponent<townTalker>().text = "\"Welcome, traveller. The tavern has work for a mage.\"";
		root.SetActive(true);
	}

	// the town's UI prefab: the HUD with the building buttons, the counters and the popup; one panel a building
	static GameObject townUI()
	{
		GameObject p = EngineHost.NewPrefab("townUI");
		townUI ui = p.AddComponent<townUI>();
		// townPanels follows this order: index 7 is the HUD and indices 1-6 are the buildings.
		string[] panel = { "Square", "Tavern", "Dojo", "Academy", "Barracks", "Workshop", "Diviner", "HUD" };
		for (int i = 0; i < 8; i++)
		{
			ui.townPanels[i] = obj(panel[i], p).AddComponent<UIPanel>();
			ui.townPanels[i].gameObject.SetActive(false);
		}
		GameObject hud = ui.townPanels[7].gameObject;
		for (int i = 0; i < 6; i++)
		{
			ui.buttons[i] = sprite(panel[i + 1] + "Button", hud, panel[i + 1]);
			ui.buttons[i].transform.localPosition = new Vector3(-500, 200 - 70 * i, 0);
			// Button i opens building i + 1, so each button's townButt value equals its panel's
			// index in townPanels. The buttons stack down from y 200 in steps of 70.
			ui.buttons[i].AddComponent<townButton>().butt = (townButt)(i + 1);
		}
		sprite("LeaveButton", hud, "Leave").AddComponent<townButton>().butt = townButt.leave;
		string[] counter = { "Coins", "SP" };
		for (int i = 0; i < 2; i++)
		{
			// Both counters and their boxes start disabled.
			ui.coinSPboxes[i] = obj(counter[i] + "Box", hud).AddComponent<UISprite>();
			ui.coinSPboxes[i].enabled = false;
			ui.coinSPtxt[i] = label(counter[i], hud, "");
			ui.coinSPtxt[i].enabled = false;
		}
		ui.popUp = label("PopUp", hud, "");
		ui.popUp.gameObject.SetActive(false);

		shop(ui.townPanels[1].gameObject.AddComponent<tavernPanel>(), "Accept", null);
		shop(ui.townPanels[2].gameObject.AddComponent<dojoPanel>(), "Learn", null);
		// Only the barracks gets an alternate button, "Recruit", which calls its buy with alt
		// true.
		shop(ui.townPanels[4].gameObject.AddComponent<barracksPanel>(), "Hire", "Recruit");
		shop(ui.townPanels[5].gameObject.AddComponent<workshopPanel>(), "Buy", null);
		label("Text", ui.townPanels[6].gameObject, "The diviner gazes into the mist.");

		GameObject acad = ui.townPanels[3].gameObject;
		academyController ac = acad.AddComponent<academyController>();
		ac.shopName = label("Name", acad, "");
		for (int i = 0; i < 4; i++)
		{
			ac.room[i] = label("Room" + i, acad, "");
			// Each room's label is its own button, with rarity 0-3 in room order.
			academyButton b = ac.room[i].gameObject.AddComponent<academyButton>();
			b.roomType = (spellRarityEnum)i;
			b.con = ac;
		}
		ac.popUp = label("PopUp", acad, "");
		// The academy popup is also its close button.
		academyButton close = ac.popUp.gameObject.AddComponent<academyButton>();
		close.closePopUp = true;
		close.con = ac;
		ac.popUp.gameObject.SetActive(false);
		return p;
	}

	// a browsing panel's labels and its left, right and buy (and alt) buttons
	static void shop(shopPanel s, string buy, string alt)
	{
		GameObject go = s.gameObject;
		s.shopName = label("Name", go, "");
		s.itemName = label("Item", go, "");
		s.itemText = label("Text", go, "");
		s.info = label("Info", go, "");
		shopButt(s, "Left", shopButton.left, false, "<");
		shopButt(s, "Right", shopButton.right, false, ">");
		shopButt(s, buy, shopButton.buy, false, buy);
		// The alternate button is another buy button whose alt flag is set, so one buy method
		// handles both captions.
		if (alt != null)
			shopButt(s, alt, shopButton.buy, true, alt);
	}

	static void shopButt(shopPanel s, string name, shopButton type, bool alt, string caption)
	{
		shopPanelButton b = sprite(name, s.gameObject, caption).AddComponent<shopPanelButton>();
		b.panel = s;
		b.type = type;
		b.alt = alt;
	}

	// the tower room: everything under one root, which the room keeps across the battle map's load
	static void towerRoom()
	{
		GameObject root = new GameObject("TowerRoom");
		root.SetActive(false);
		root.AddComponent<UIRoot>();
		towerRoomController con = root.AddComponent<towerRoomController>();
		con.skybox = new Material();
		con.ambientLight = Color.white;
		con.town = obj("Room", root);
		con.cam = obj("Camera", root);
		con.cam.tag = "MainCamera";
		con.cam.AddComponent<Camera>();
		con.cam.AddComponent<Animation>();
		con.portal = obj("Portal", root).AddComponent<Xft.XffectComponent>();
		con.portal.enabled = false;
		con.fadeWhite = obj("FadeWhite", root).AddComponent<MeshRenderer>();
		con.fadeWhite.sharedMaterial = new Material();
		con.fadeWhite.gameObject.SetActive(false);

		string[] panel = { "Room", "Artifacts", "Summons", "Spells", "ReadyPanel" };
		for (int i = 0; i < 5; i++)
		{
			// Panel 0 is named "Panel0" so that its path does not clash with the "Room" object
			// already under the root.
			con.roomPanels[i] = obj(i == 0 ? "Panel0" : panel[i], root).AddComponent<UIPanel>();
			con.roomPanels[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < 4; i++)
		{
			con.button[i] = sprite(i < 3 ? panel[i + 1] + "Button" : "ReadyButton", root, i < 3 ? panel[i + 1] : "Ready");
			con.button[i].AddComponent<BoxCollider>();
			towerRoomButton b = con.button[i].AddComponent<towerRoomButton>();
			b.controller = con;
			// Buttons 0-2 open panels 1-3, and button 3 is Ready, which carries the readyText
			// label.
			b.buttonType = i < 3 ? (roomButt)(i + 1) : roomButt.ready;
		}
		con.readyText = label("Label", con.button[3], "Ready");

		// The artifact panel reuses the shop layout, with Equip as its buy button.
		shop(con.roomPanels[1].gameObject.AddComponent<artifactPanel>(), "Equip", null);

		GameObject summons = con.roomPanels[2].gameObject;
		pactPanel pp = summons.AddComponent<pactPanel>();
		// Six pact slots sit in a row at y 200 (x -250 to 250). Eight unit sprites sit below at y
		// -100 (x -350 to 350), each with its own quantity label.
		for (int i = 0; i < 6; i++)
		{
			GameObject s = sprite("Slot" + i, summons, null);
			s.transform.localPosition = new Vector3(-250 + 100 * i, 200, 0);
			s.AddComponent<BoxCollider>();
			pp.slots[i] = s.AddComponent<towerPactSprites>();
		}
		pp.units = new towerUnitSprite[8];
		for (int i = 0; i < 8; i++)
		{
			GameObject u = sprite("Unit" + i, summons, null);
			u.transform.localPosition = new Vector3(-350 + 100 * i, -100, 0);
			u.AddComponent<BoxCollider>();
			UILabel qty = label("Qty", u, "");
			pp.units[i] = u.AddComponent<towerUnitSprite>();
			pp.units[i].qtyLabel = qty;
		}

		GameObject spells = con.roomPanels[3].gameObject;
		spells.AddComponent<BoxCollider>();
		spellSelector sel = spells.AddComponent<spellSelector>();
		sel.selectedLabel = label("Selected", spells, "");
		sel.deckLabel = label("DeckCount", spells, "");
		// The browser has eight entries and the deck list twelve. Both are built by the same
		// helper and differ only in the scrollbar flag.
		sel.browser = spellSprites("Browser", spells, 8, true);
		sel.deckList = spellSprites("Deck", spells, 12, false);
		string[] addDrop = { "Add", "Drop" };
		for (int i = 0; i < 2; i++)
		{
			spellAddDropButton b = sprite(addDrop[i], spells, i == 0 ? "+" : "-").AddComponent<spellAddDropButton>();
			b.selector = sel;
			b.addSpell = i == 0;
		}

		con.diagBox = dialogueBox(root, con);
		root.SetActive(true);
	}

	// the spell browser (spells 9 on, the fire spells of the tutorial first) or the deck list
	static towerSpellSprite[] spellSprites(string name, GameObject parent, int n, bool browser)
	{
		GameObject row = obj(name, parent);
		towerSpellSprite[] s = new towerSpellSprite[n];
		for (int i = 0; i < n; i++)
		{
			GameObject go = obj((browser ? "Spell" : "Card") + i, row);
			go.AddComponent<BoxCollider>();
			s[i] = go.AddComponent<towerSpellSprite>();
			s[i].mySprite = go.AddComponent<UISprite>();
			s[i].myLabel = label("Count", go, "");
			s[i].scrollbar = browser;
			// Entry i in either row starts at spell 9 + i.
			s[i].spellNumber = 9 + i;
		}
		return s;
	}

	// a dialogue box (hidden) with its portrait, name and text, and the full-screen blocker behind it
	static dialogueGUI dialogueBox(GameObject parent, MonoBehaviour owner)
	{
		// The blocker is made before the box and is hidden along with it. The box's owner is the
		// scene controller passed in.
		GameObject blocker = obj("DialogueBlocker", parent);
		blocker.AddComponent<BoxCollider>();
		blocker.SetActive(false);
		GameObject box = obj("Dialogue", parent);
		box.AddComponent<BoxCollider>();
		dialogueGUI d = box.AddComponent<dialogueGUI>();
		d.owner = owner;
		d.blocker = blocker;
		d.portrait = obj("Portrait", box).AddComponent<UISprite>();
		d.speaker = label("Name", box, "");
		d.text = label("Text", box, "");
		box.SetActive(false);
		return d;
	}
}
