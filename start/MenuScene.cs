// The "mainMenu" scene, as the editor would have built it: the menu with its 21 buttons, the save-slot panel,
// the new-character, tutorial, duel and store panels, iapController. Paths (for `press`) start at "Menu/".
using UnityEngine;
using static SceneParts;

/// <summary>
/// Builds the main menu in code and sets by hand each field that the menu, slot and store
/// controllers read.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// Only hands build to EngineHost under the name "mainMenu"; nothing is made until EngineHost
	/// runs it.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("mainMenu", build);
	}

	static void build()
	{
		// The MainCamera tag lets Camera.main find this camera.
		GameObject cam = new GameObject("Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		GameObject root = new GameObject("Menu");
		root.SetActive(false);	// wire every field before Awake, as a loaded scene does.
		// The slot, menu and purchase controllers all sit on the inactive root, so none of them
		// wakes before the fields below are set.
		saveSlotController slots = root.AddComponent<saveSlotController>();
		mainMenuController menu = root.AddComponent<mainMenuController>();
		root.AddComponent<iapController>();

		// the menu
		slots.nameLabel = label("Label", button("Name", root, menuButt.name, null), "");
		button("Play", root, menuButt.play, "Play");
		button("Change", root, menuButt.change, "Change Slot");
		button("Tutorial", root, menuButt.tutorial, "Tutorial");
		button("Multiplayer", root, menuButt.multiplayer, "Multiplayer");
		// Option, like Name above, is made with no caption, so its only label is this empty one,
		// which the menu controller fills through optionLabel.
		menu.optionLabel = label("Label", button("Option", root, menuButt.option, null), "");
		button("Store", root, menuButt.store, "Store");

		// save slots
		GameObject panel = obj("SaveSlots", root);
		slots.saveSlotPanel = panel;
		// Slots 0 to 2 each get a select button, whose label goes in slotText[i], and a Delete
		// button, stored in deleteButt[i], so both arrays need at least three entries.
		for (int i = 0; i < 3; i++)
		{
			slots.slotText[i] = label("Label", slotButton("Slot" + i, panel, saveSlotButton.buttType.select, i, null), "");
			slots.deleteButt[i] = slotButton("Delete" + i, panel, saveSlotButton.buttType.delete, i, "Delete");
		}
		// The delete confirmation is a child of the slot panel and starts hidden; its Confirm and
		// Cancel buttons carry slot 0.
		slots.deletePanel = obj("DeletePanel", panel);
		label("Label", slots.deletePanel, "Delete this character?");
		slotButton("Confirm", slots.deletePanel, saveSlotButton.buttType.confirm, 0, "Delete");
		slotButton("Cancel", slots.deletePanel, saveSlotButton.buttType.cancel, 0, "Cancel");
		slots.deletePanel.SetActive(false);

		// new character
		menu.namePanel = obj("NewCharacter", root);
		menu.nameInput = label("Name", menu.namePanel, "Mage");
		menu.charLabel = label("Choice", menu.namePanel, "");
		button("Wizard", menu.namePanel, menuButt.wiz, "Wizard");
		button("Nuker", menu.namePanel, menuButt.nuke, "Nuker");
		button("Summoner", menu.namePanel, menuButt.summ, "Summoner");
		button("Fire", menu.namePanel, menuButt.fireStart, "Fire");
		button("Water", menu.namePanel, menuButt.waterStart, "Water");
		button("Air", menu.namePanel, menuButt.airStart, "Air");
		button("Earth", menu.namePanel, menuButt.earthStart, "Earth");
		button("Create", menu.namePanel, menuButt.createchar, "Create");
		menu.namePanel.SetActive(false);

		// tutorial
		menu.tutorialPanel = obj("TutorialPanel", root);
		string[] page = new string[] {
			"Duel rival mages with spells and summoned units.",
			"Mana flows from your circles; spend it on the spells in your hand and on your pacts.",
			"Play the tutorial in your tower room, or skip it and wake up on the world map."
		};
		// next[i] is where page i's button leads: page 1 goes to tut2 and page 2 to tut3, and on
		// page 3 (i = 2) the button reads Start Tutorial and sends tutorialStart.
		menuButt[] next = new menuButt[] { menuButt.tut2, menuButt.tut3, menuButt.tutorialStart };
		for (int i = 0; i < 3; i++)
		{
			menu.tutorialPage[i] = obj("Page" + (i + 1), menu.tutorialPanel);
			label("Label", menu.tutorialPage[i], page[i]);
			button(i < 2 ? "Next" : "Start", menu.tutorialPage[i], next[i], i < 2 ? "Next" : "Start Tutorial");
		}
		// Skip sits on the tutorial panel itself, beside the three pages rather than inside one.
		button("Skip", menu.tutorialPanel, menuButt.worldmap, "Skip Tutorial");
		menu.tutorialPanel.SetActive(false);

		// duel
		menu.mpPanel = obj("MultiplayerPanel", root);
		menu.mpLabel = label("Status", menu.mpPanel, "");
		button("RandomMatch", menu.mpPanel, menuButt.randomMatch, "Random Match");
		button("Cancel", menu.mpPanel, menuButt.mpCancel, "Cancel");
		menu.mpPanel.SetActive(false);

		// store
		menu.storePanel = obj("StorePanel", root);
		// The store controller lives on the store panel, which is left inactive, so in Unity its
		// Awake waits until the panel is first shown.
		storeController store = menu.storePanel.AddComponent<storeController>();
		store.itemLabel = label("Item", menu.storePanel, "");
		store.priceLabel = label("Price", menu.storePanel, "");
		storeButt("Left", menu.storePanel, shopButton.left, "<");
		storeButt("Right", menu.storePanel, shopButton.right, ">");
		storeButt("Buy", menu.storePanel, shopButton.buy, "Buy");
		GameObject loading = obj("Loading", menu.storePanel);
		// The loading object carries both loadingLabel and the UILabel it uses, and the link
		// between them is set here by hand.
		store.loadLabel = loading.AddComponent<loadingLabel>();
		store.loadLabel.label = loading.AddComponent<UILabel>();
		loading.SetActive(false);
		menu.storePanel.SetActive(false);

		// The root is activated last, once every field is set and each side panel is hidden.
		root.SetActive(true);
	}

	/// <summary>
	/// A null caption gives no child label.
	/// </summary>
	static GameObject button(string name, GameObject parent, menuButt type, string caption)
	{
		GameObject go = sprite(name, parent, caption);
		go.AddComponent<mainMenuButton>().type = type;
		return go;
	}

	/// <summary>
	/// Works like button, but the saveSlotButton also stores the slot it acts on.
	/// </summary>
	static GameObject slotButton(string name, GameObject parent, saveSlotButton.buttType type, int slot, string caption)
	{
		GameObject go = sprite(name, parent, caption);
		saveSlotButton b = go.AddComponent<saveSlotButton>();
		b.type = type;
		b.slot = slot;
		return go;
	}

	static GameObject storeButt(string name, GameObject parent, shopButton type, string caption)
	{
		GameObject go = sprite(name, parent, caption);
		go.AddComponent<storeButton>().type = type;
		return go;
	}
}
