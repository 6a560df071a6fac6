/*
 * Runs the room shown before a battle. Start keeps the object alive across scene loads and begins
 * loading the battle map in the background; at campaign progress 2 it also runs a scripted
 * tutorial that reveals buttons one by one and waits on save-data changes. Room buttons call
 * switchPanel to toggle panels and toBattle to leave. Solo play fades to white, then builds the
 * battle from saveData.currentBattle in the loaded scene and destroys the room; multiplayer first
 * trades ready messages under a 60-second countdown. Dialogue pauses the game by setting
 * Time.timeScale to 0 and dialogueFinished sets it back to 1, which the tutorial uses to tell that
 * a dialogue was closed.
 */
using UnityEngine;
using System.Collections;

public class towerRoomController : townController, dialogueCallback {
	public UIPanel[] roomPanels = new UIPanel[5];
	public Xft.XffectComponent portal;
	public GameObject cam;
	public GameObject[] button = new GameObject[4];
	public MeshRenderer fadeWhite;


	public dialogueGUI diagBox;
	float colorAlpha = 0;
	bool multiplayerReady;
	public UILabel readyText;
	public static towerRoomController thisRoom;

	/**
	 * Initialize the environment. Loads skybox, ambient lights, etc.
	 */
	void Start () {
		// The room survives the battle map load started below, so fadeOut can still run and spawn
		// units once that scene is ready.
		DontDestroyOnLoad(this.gameObject);
		// The static reference lets text() reach this instance; it is set only once Start has run.
		thisRoom = this;
		GameObject GUI = GameObject.FindWithTag("UI");
		if(GUI != null) GUI.GetComponent<miniMapController>().enterTown(this, town);
		
		RenderSettings.skybox = skybox;
		RenderSettings.ambientLight = ambientLight;
		
		multiplayerReady = false;
		// Loading begins at once, while the player is still setting up decks.
		this.StartCoroutine(battleLoader());
		
		if (saveData.campaignProgress == 2){
			this.StartCoroutine(tutorial());
		}
	}

	IEnumerator tutorial(){
		// All four buttons start hidden and are revealed one at a time as the tutorial advances.
		button[0].SetActive(false);
		button[1].SetActive(false);
		button[2].SetActive(false);
		button[3].SetActive(false);
		
		diagBox.switchToTutorialMode();
		diag(new dialogue("vico", "Vico", "You need to learn how to build your own Summon Deck and Spell Deck."));
		while(Time.timeScale == 0) yield return null;
		
		// Each wait on Time.timeScale == 0 holds until the player closes the dialogue, since
		// dialogueFinished sets it back to 1.
		button[1].SetActive(true);
		yield return new WaitForSeconds(0.5f);
		diag(new dialogue("none", "Tips", "[00FFFF]Tap on the \"Summons\" button.[-]"));
		
		while(Time.timeScale == 0) yield return null;
		
		while(roomPanels[2].cachedGameObject.activeSelf == false) yield return null;
		
		// WaitForSeconds counts scaled time, so this pause starts only once the game is unpaused.
		yield return new WaitForSeconds(0.35f);
		
		// After this dialogue, the loop below polls save data every frame until all six deck
		// slots, indices 0 to 5, hold a pact.
		diag( new dialogue[]{
			new dialogue("vico", "Vico", "Your Summon Deck consists of up to 6 units."),
			new dialogue("vico", "Vico", "Units are typically hired to serve you for just one battle."),
			new dialogue("vico", "Vico", "Once you pick a unit for a battle, it'll be released from your employment after the battle, whether or not you actually summoned them."),
			new dialogue("vico", "Vico", "I have hired exactly 6 units for you. Now fill up your Summon Deck with them."),
			new dialogue("none", "Tips", "[00FFFF]Drag the Goblin icons and Orc icons onto the 6 empty slots on the top.[-]")
		});

		while(saveData.pactEquipped[5] == pactEnum.none || saveData.pactEquipped[4] == pactEnum.none || saveData.pactEquipped[3] == pactEnum.none || saveData.pactEquipped[2] == pactEnum.none || saveData.pactEquipped[1] == pactEnum.none || saveData.pactEquipped[0] == pactEnum.none) yield return null;
		
		yield return new WaitForSeconds(0.35f);
		diag(new dialogue("vico", "Vico", "Good. Now look at your Spell Deck."));
		
		button[2].SetActive(true);
		yield return new WaitForSeconds(0.5f);
		diag(new dialogue("none", "Tips", "[00FFFF][00FFFF]Tap on the \"Spells\" button.[-][-]"));
		
		while(Time.timeScale == 0) yield return null;
		
		while(roomPanels[3].cachedGameObject.activeSelf == false) yield return null;
		
		// After this dialogue, the loop below waits until the current deck's chosen counts at five
		// fixed spell indices reach their minimums, which the player meets by adding spells in the
		// spell panel.
		diag( new dialogue[]{
			new dialogue("vico", "Vico", "You can have up to 50 spells in your deck. Unlike hired Summons, Spells stay in your library forever."),
			new dialogue("vico", "Vico", "Each copy of a spell can only be casted once in a battle. You can use up to 4 copies of the same spell."),
			new dialogue("vico", "Vico", "There are now 4 copies of Firebolt and 2 copies of Flame Missiles in your deck."),
			new dialogue("vico", "Vico", "Add the rest of the your spells, Flaming Weapon, Fire Pillars and Lunacy into your deck, so you will have a total count of 13."),
			new dialogue("none", "Tips", "[00FFFF]Drag on the spell panel on the bottom to browse the spells, then tap on the icon of the spells you want to select.[-]"),
			new dialogue("none", "Tips", "[00FFFF]Tap on the + arrow button to add the selected spell into your deck.[-]")
		});
		
		while(saveData.deck[saveData.deckIdx].spellChosen[15] < 2 || saveData.deck[saveData.deckIdx].spellChosen[10] < 2 || saveData.deck[saveData.deckIdx].spellChosen[13] < 3 || saveData.deck[saveData.deckIdx].spellChosen[11] < 2 || saveData.deck[saveData.deckIdx].spellChosen[9] < 4 ) yield return null;
		
		yield return new WaitForSeconds(0.35f);
		button[0].SetActive(true);
		
		yield return null;
		
		// Because WaitForSeconds uses scaled time, the 0.3-second delay after this dialogue cannot
		// elapse while it is open, so the Ready button appears only after it is dismissed.
		diag( new dialogue[]{
			new dialogue("vico", "Vico", "Good. You may also want to equip some Artifacts before you go into a battle."),
			new dialogue("vico", "Vico", "But there is nothing but a Fire Mana Vault in your inventory."),
			new dialogue("vico", "Vico", "Mana vault determines what elements you can use in a battle."),
			new dialogue("vico", "Vico", "If you want to use both Fire magic and Air magic, then you need to equip a Mana Vault that supports both elements."),
			new dialogue("vico", "Vico", "Anyway, your Mana Vault is already equipped. Head to the battlefield now.")
		});
		
		yield return new WaitForSeconds(0.3f);
		button[3].SetActive(true);
		yield return new WaitForSeconds(0.2f);
		
		diag(new dialogue("none", "Tips", "[00FFFF]Tap on the \"Ready\" button.[-]"));
	}

	/// <summary>
	/// Pauses the game while the dialogue box is shown; dialogueFinished undoes the pause.
	/// </summary>
	public void diag(dialogue d){
		Time.timeScale = 0;
		diagBox.diag(d);
	}
	
	public void diag(dialogue[] d){
		Time.timeScale = 0;
		diagBox.diag(d);
	}
	public void dialogueFinished(){
		Time.timeScale = 1;
	}

	/**
	 * Shows status text on the ready button.
	 * @param string used to display
	 */
	public static void text(string txt){
		// Does nothing when no ready label is assigned.
		if(thisRoom.readyText != null) thisRoom.readyText.text = txt;
	}

	/**
	 * switches panels in room scene.
	 * @param room screen
	 */
	public void switchPanel(roomButt room){
		// Once a multiplayer player is ready, the panels are locked.
		if(GOM.multiplayer && multiplayerReady) return;
		// Walks the panels from artifacts up to but not including ready. The chosen panel is
		// toggled, so pressing its button again closes it, and every other panel is hidden.
		for(int i = (int)roomButt.artifacts; i < (int)roomButt.ready; ++i){
			if((int)room != i){
				roomPanels[i].gameObject.SetActive(false);
			}else{
				roomPanels[i].gameObject.SetActive(!roomPanels[i].gameObject.activeSelf);
			}
		}
		// The ready panel is closed whenever any other panel is switched.
		roomPanels[(int)roomButt.ready].gameObject.SetActive(false);
	}

	IEnumerator battleLoader(){
		yield return Application.LoadLevelAsync(saveData.currentBattle.mapName);
	}
	
	//On the confirm ready screen.
	public IEnumerator toBattle (){
		if(GOM.multiplayer){
			if(multiplayerReady) yield break;	// pressed again while waiting: readiness is sent once
			multiplayerReady = true;
			// Closes every panel, the ready panel included, so decks cannot change after readiness
			// is sent.
			for(int i = (int)roomButt.artifacts; i <= (int)roomButt.ready; ++i){
				roomPanels[i].gameObject.SetActive(false);
			}
			
			while(tracker_gui.tracker == null) yield return null;
			
			// Runs only after the battle scene's tracker exists, and sends this player's stats and
			// then the ready message.
			GOM.sendMsg(IOMsg.p2Stats, saveData.playerData());
			GOM.sendMsg(IOMsg.confirmReady);
				
			// The countdown runs alongside; the loop below waits for the opponent's ready flag.
			this.StartCoroutine(multiplayerCountDown());
			while(GOM.opponentReady<1) yield return null;
			
				
			// Both sides are ready: this shows GO!, starts the portal effect and camera animation,
			// and fades out.
			text("GO!");
			portal.enabled = true;
			cam.GetComponent<Animation>().Play();
			this.StartCoroutine(fadeToMultiplayer());
		}else{
			// Solo play needs no handshake: it hides all five panels and goes straight to the
			// fade.
			portal.enabled = true;
			cam.GetComponent<Animation>().Play();
			for(int i = 0; i < 5; ++i){
				roomPanels[i].gameObject.SetActive(false);
			}
			this.StartCoroutine(fadeOut());
		}
		yield return null;
	}
	
	public IEnumerator multiplayerCountDown(){
		// Shows 60 down to 0 once per second, so about 61 seconds pass before t drops below zero.
		// The countdown stops early once both players are ready. If time runs out before this
		// player has readied, toBattle is started for them.
		int t = 60;
		while(true){
			if(multiplayerReady && GOM.opponentReady > 0) break;
			text("Start in: " + t);
			yield return new WaitForSeconds(1);
			t--;
			if(t < 0){
				if(!multiplayerReady) this.StartCoroutine(toBattle());
				break;
			}
		}
	}
	
	IEnumerator fadeToMultiplayer(){
		// The two-second wait gives the portal and camera animation time to play before the screen
		// whitens.
		yield return new WaitForSeconds(2);
		
		// The tint is reset to transparent before the overlay is shown, so it never appears at a
		// leftover alpha; changes through sharedMaterial apply to every renderer using that
		// material.
		fadeWhite.sharedMaterial.SetColor("_TintColor", new Color(1,1,1,0));
		fadeWhite.gameObject.SetActive(true);
		
		colorAlpha = 0;
		while(colorAlpha < 1f){
			// Alpha rises by half of each frame's delta time and is capped at 1, so the fade takes
			// about two seconds of scaled time.
			colorAlpha = Mathf.Min(1f, colorAlpha + Time.deltaTime/2);
			
			fadeWhite.sharedMaterial.SetColor("_TintColor", new Color(1,1,1,colorAlpha));
			yield return null;
		}
		
		// Multiplayer hands off to GOM instead of spawning units here.
		GOM.helpFinishLoadLevel(this.gameObject);
	}
	

	IEnumerator fadeOut(){
		yield return new WaitForSeconds(2);
		
		fadeWhite.sharedMaterial.SetColor("_TintColor", new Color(1,1,1,0));
		fadeWhite.gameObject.SetActive(true);
		
		colorAlpha = 0;
		while(colorAlpha < 1f){
			colorAlpha = Mathf.Min(1f, colorAlpha + Time.deltaTime/2);
			
			fadeWhite.sharedMaterial.SetColor("_TintColor", new Color(1,1,1,colorAlpha));
			yield return null;
		}
		
		while(tracker_gui.tracker == null) yield return null;
		
		// Once the battle scene's tracker exists, the room hides itself and activates the
		// tracker's scene objects so the battle can be filled in.
		this.gameObject.SetActive(false);
		
		for(int i = 0; i < tracker_gui.tracker.sceneObject.Length; ++i) tracker_gui.tracker.sceneObject[i].SetActive(true);
		
		GameObject tempGO;
		// With reversePosition the sides swap: the player takes the p2 spots and the enemy the p1
		// spots; otherwise it is the other way round.
		if(saveData.currentBattle.reversePosition) tempGO = (GameObject)Instantiate(Resources.Load(saveData.playerModel), tracker_gui.tracker.p2Pos.position, tracker_gui.tracker.p2Pos.rotation);
		else tempGO = (GameObject)Instantiate(Resources.Load(saveData.playerModel), tracker_gui.tracker.p1Pos.position, tracker_gui.tracker.p1Pos.rotation);
		statsController stats = tempGO.GetComponent<statsController>();
		// Player HP grows by 100 per level from a base of 900; for example, level 5 gives 5*100 +
		// 900 = 1400.
		stats.cur_hp = stats.max_hp = stats.baseHP = saveData.playerLevel*100 + 900;
		
		if(saveData.currentBattle.reversePosition) tempGO = (GameObject)Instantiate(Resources.Load("playerTower"), tracker_gui.tracker.p2TowerPos.position, tracker_gui.tracker.p2TowerPos.rotation);
		else tempGO = (GameObject)Instantiate(Resources.Load("playerTower"), tracker_gui.tracker.p1TowerPos.position, tracker_gui.tracker.p1TowerPos.rotation);
		stats = tempGO.GetComponent<statsController>();
		// The tower gets 1.5 times the player formula; for example, level 5 gives 5*150 + 1350 =
		// 2100.
		stats.cur_hp = stats.max_hp = stats.baseHP = saveData.playerLevel*150 + 1350;
		
		// An enemy mage is spawned one unit above its spot and set up from the battle data;
		// without one, all five foe mana displays are turned off.
		if(saveData.currentBattle.enemyMagePrefab != null){
			if(saveData.currentBattle.reversePosition) tempGO = (GameObject)Instantiate(saveData.currentBattle.enemyMagePrefab, tracker_gui.tracker.p1Pos.position + Vector3.up, tracker_gui.tracker.p1Pos.rotation);
			else tempGO = (GameObject)Instantiate(saveData.currentBattle.enemyMagePrefab, tracker_gui.tracker.p2Pos.position + Vector3.up, tracker_gui.tracker.p2Pos.rotation);
			stats = tempGO.GetComponent<statsController>();
			stats.cur_hp = stats.max_hp = stats.baseHP = saveData.currentBattle.enemyHP;
			
			tempGO.GetComponent<ai_spellcasting>().setupMage(saveData.currentBattle.enemyUnit, saveData.currentBattle.enemySpell, saveData.currentBattle.enemyMaxMp, saveData.currentBattle.enemyMpRegen, saveData.currentBattle.elementalAffinity, saveData.currentBattle.pactElementPower, saveData.currentBattle.spellElementPower, saveData.currentBattle.bootFirst, saveData.currentBattle.bootSecond, saveData.currentBattle.bootThird);
		}else{
			for(int i = 0; i < 5; ++i){
				tracker_gui.tracker.deactivateFoeMana(i);
			}
		}
		
		// Without an enemy tower, the first team-1 unit sprite is hidden; siege battles also hide
		// the second.
		if(saveData.currentBattle.enemyTowerPrefab != null){
			if(saveData.currentBattle.reversePosition) tempGO = (GameObject)Instantiate(saveData.currentBattle.enemyTowerPrefab, tracker_gui.tracker.p1TowerPos.position, tracker_gui.tracker.p1TowerPos.rotation);
			else tempGO = (GameObject)Instantiate(saveData.currentBattle.enemyTowerPrefab, tracker_gui.tracker.p2TowerPos.position, tracker_gui.tracker.p2TowerPos.rotation);
			stats = tempGO.GetComponent<statsController>();
			stats.cur_hp = stats.max_hp = stats.baseHP = saveData.currentBattle.enemyTowerHP;
		}else{
			tracker_gui.tracker.sprite_team[1].unit[0].gameObject.SetActive(false);
		}
		
		if(saveData.currentBattle.type == battleType.siege){
			tracker_gui.tracker.sprite_team[1].unit[1].gameObject.SetActive(false);
		}
		
		// Battles other than regular get an AI summoner on an empty object at the enemy position,
		// plus an optional leader whose multiplier is the first elemental affinity value.
		if(saveData.currentBattle.type != battleType.regular){
			tempGO = new GameObject();
			tempGO.transform.position = (saveData.currentBattle.reversePosition)? tracker_gui.tracker.p1Pos.position : tracker_gui.tracker.p2Pos.position;
			tempGO.transform.rotation = (saveData.currentBattle.reversePosition)? tracker_gui.tracker.p1Pos.rotation : tracker_gui.tracker.p2Pos.rotation;
			tracker_gui.tracker.aiSummonator = tempGO.AddComponent<summonator>();
			if(saveData.currentBattle.enemyLeaderPrefab != null){
				if(saveData.currentBattle.reversePosition) tempGO = (GameObject)Instantiate(saveData.currentBattle.enemyLeaderPrefab, tracker_gui.tracker.p1Pos.position + Vector3.up, tracker_gui.tracker.p1Pos.rotation);
				else tempGO = (GameObject)Instantiate(saveData.currentBattle.enemyLeaderPrefab, tracker_gui.tracker.p2Pos.position + Vector3.up, tracker_gui.tracker.p2Pos.rotation);
				tracker_gui.tracker.aiSummonator.leader = tempGO.GetComponent<statsController>();
				tracker_gui.tracker.aiSummonator.leader.multiplier = saveData.currentBattle.elementalAffinity[0];
			}
		}
		
		// Spawning is done, so the persisted room object is removed.
		Destroy(this.gameObject);
		
	}
}
