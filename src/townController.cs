/*
 * Sets up a town scene and handles taps inside it. Start registers the town with the minimap,
 * begins spawning the listed decorations one per frame, builds the town UI, removes buttons for
 * facilities the current town lacks, and generates fresh quests. LateUpdate raycasts new touches
 * onto clickable objects, which either show a line of text or pay out coins. switchPanel, showText
 * and the coin and SP counters share the menuOpened and showPopUp flags, and taps are ignored
 * while a menu is open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class townController : MonoBehaviour {

	/// <summary>
	/// Static handle set in Awake; it points at the most recently woken town controller.
	/// </summary>
	public static townController thisCon;

	public GameObject town;
	public Material skybox;
	public Color ambientLight;

	public townPrefabController prefabController;
	
	public GameObject townUIPrefab;
	private townUI ui;
	
	public bool prefabsLoaded;
	
	private bool menuOpened;
	
	private bool showPopUp;

	void Awake () {
		thisCon = this;
		if (miniMapController.thisCon != null) {
			miniMapController.thisCon.townControl = this;
		}
	}
	
	void Start () {
		GameObject.FindWithTag("UI").GetComponent<miniMapController>().enterTown(this, town);
		StartCoroutine(loadTownPrefabs());

		ui = ((GameObject)Instantiate(townUIPrefab)).GetComponent<townUI>();
		((MonoBehaviour)ui).transform.parent = this.transform;

		// Holds where buttons 0 to 4 sat before any were removed; the repacking below moves the
		// surviving buttons onto these spots.
		Vector3[] endVals = new Vector3 [6];
		for (int i = 0; i < 5; i++)	{
			endVals[i] = ui.buttons[i].transform.localPosition;
		}

		// Each missing facility lowers this count, so any removal drops it below 6 and triggers
		// the repacking.
		int butts = 6;
		if (worldMapTower.currentTown.djo == null) {
			Destroy(ui.buttons[1].gameObject);
			ui.buttons[1] = null;
			butts--;
		}
		if (worldMapTower.currentTown.acadmy == null) {
			Destroy(ui.buttons[2].gameObject);
			ui.buttons[2] = null;
			butts--;
		}
		if (worldMapTower.currentTown.barrcks == null) {
			Destroy(ui.buttons[3].gameObject);
			ui.buttons[3] = null;
			butts--;
		}
		else {
			worldMapTower.currentTown.barrcks.refreshShop();
		}
		if (worldMapTower.currentTown.artiShop == null) {
			Destroy(ui.buttons[4].gameObject);
			ui.buttons[4] = null;
			butts--;
		}
		else {
			worldMapTower.currentTown.artiShop.refreshShop();
		}
		
		// With integer arguments the upper bound is excluded, so 3 to 7 quests are made, replacing
		// the town's previous list.
		int newQuests = Random.Range(3,8);
		
		worldMapTower.currentTown.quests.Clear();
		for (int i = 0; i < newQuests; i++) {
			worldMapTower.currentTown.quests.Add(new quest(worldMapTower.currentTown));
		}
		
		if (butts < 6) {
			// Repacking starts at slot 1, so button 0 keeps its place. Example: with dojo and
			// academy gone, buttons 3 and 4 move to slots 1 and 2.
			int order = 1;
			for (int i = 1; i < 5; i++) {			
				if (ui.buttons[i] != null) {
					ui.buttons[i].transform.localPosition = endVals[order];
					order++;
				}				
			}
		}
	}
	
	void LateUpdate () {
		if (Input.touchCount > 0 && (!menuOpened)) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				RaycastHit hit;
				Ray ray = Camera.mainCamera.ScreenPointToRay(Input.GetTouch(0).position);
				// The mask 1 << 13 limits hits to layer 13.
				if (Physics.Raycast(ray, out hit, Mathf.Infinity, (1 << 13))) {
					ITownClickable clickable = hit.collider.GetComponent<ITownClickable>();
					if (clickable != null) {
						if (clickable.type == clickableType.TALK) {
							UISound.play(UISoundClip.click);
							showText(clickable.getTxt());
						}
						else {
							// Gold is added before showText runs. If a popup is already open,
							// showText only closes it, so the coins are kept but the message isn't
							// shown.
							int _loot = clickable.getLoot();
							saveData.gold += _loot;
							
							showCoin(true);
							
							UISound.play(UISoundClip.coin);
							
							showText("You found " + _loot.ToString() + " coins from a " + clickable.getTxt());
						}
					}
				}
			}
		}
	}
	
	IEnumerator loadTownPrefabs () {
		// The first yield delays spawning by a frame, and each prefab then gets its own frame;
		// prefabsLoaded turns true only after the last one.
		yield return null;
		if (prefabController.prefabList.Count > 0) {
			for (var i = 0; i < prefabController.prefabList.Count; i++) {
				(Instantiate(prefabController.prefabList[i].prefab,prefabController.prefabList[i].pos,prefabController.prefabList[i].rot) as GameObject).transform.parent = town.transform;
				yield return null;
			}
		}
		
		prefabsLoaded = true;
		
		yield return null;
	}
	
	public void activate () {
		RenderSettings.skybox = skybox;
		RenderSettings.ambientLight = ambientLight;
		town.SetActive(true);
		// Panel 7 lies outside the 0 to 6 range that switchPanel toggles, so it stays up alongside
		// those panels.
		ui.townPanels[7].gameObject.SetActive(true);
		if (!((Component)this).gameObject.activeSelf)
			((Component)this).gameObject.SetActive(true);
	}
 
	public void switchPanel (townButt butt) {
		if (showPopUp)
			hideText();
		
		// Tapping the button of the open panel closes it, hides both counters and clears
		// menuOpened, so town taps work again.
		if (ui.townPanels[(int)butt].gameObject.activeSelf) {
			menuOpened = false;
			ui.townPanels[(int)butt].gameObject.SetActive(false);
			showCoin(false);
			showSP(false);
			return;
		}
		
		// The enum value of butt is the panel index. Only that panel stays active, and all others
		// in 0 to 6 are hidden.
		for (int i = 0; i < 7; i++) {
			ui.townPanels[i].gameObject.SetActive(i == (int)butt);
		}
		
		menuOpened = true;
		
		switch(butt)
		{
			case townButt.workshop:
				showCoin(true);
				showSP(false);
				break;
			case townButt.dojo:
				showCoin(true);
				showSP(true);
				break;
			case townButt.academy:
				showCoin(true);
				showSP(false);
				break;
			case townButt.barracks:
				showCoin(true);
				showSP(false);
				break;
			default:
				showCoin(false);
				showSP(false);
				break;
		}
	}
	
	public void showCoin (bool show) {
		ui.coinSPboxes[0].enabled = show;
		ui.coinSPtxt[0].enabled = show;
		
		if (show)
			updateCoin();
	}
	
	public void showSP (bool show) {
		ui.coinSPboxes[1].enabled = show;
		ui.coinSPtxt[1].enabled = show;
		
		if (show)
			updateSP();
	}
	
	public void updateCoin () {
		// The "{0:0}" format rounds to a whole number.
		ui.coinSPtxt[0].text = "Coins: " + string.Format("{0:0}",saveData.gold);
	}
	
	public void updateSP () {
		ui.coinSPtxt[1].text = "SP: " + string.Format("{0:0}",saveData.skillpoints);
	}
	
	/// <summary>
	/// If a popup is already showing, this call closes it and drops the new text.
	/// </summary>
	void showText (string txt) {
		if (showPopUp) {
			hideText();
			return;
		}
		ui.popUp.gameObject.SetActive(true);
		ui.popUp.text = txt;
		showPopUp = true;
	}

	public void hideText () {
		ui.popUp.gameObject.SetActive(false);
		showPopUp = false;
	}
}
