/*
 * Drives the world map scene: it shows the calendar, advances game time, rolls random ambushes,
 * places story battles on towns, and moves the player into towns or battles. Almost all game state
 * lives in the static saveData store; this component reads and writes it, and keeps only scene
 * references, a time accumulator and a loading guard. The static helpers addCampaignBattle,
 * timeMove and dateRandom reach the scene instance through thisCon, so Awake must have run first.
 * Entering a town goes through loadScene, then the loadTown coroutine, which waits for enterTown
 * to register the town controller; returnToMap undoes this. Every battle setup (ambush, town
 * challenge, quest popup) fills saveData.currentBattle, calls saveData.readyBattle and shows
 * eventPlane.
 */
using UnityEngine;
using System.Collections;

public class miniMapController : MonoBehaviour {
	/// <summary>
	/// Scene instance assigned in Awake. addCampaignBattle and timeMove use it without a null
	/// check, while dateRandom allows it to be null.
	/// </summary>
	public static miniMapController thisCon;
	public GameObject gui;
	public UIFont font;
	public Transform mainCam;
	public Camera guiCam;
	public UILabel dateLabel;
	public gameDate date;
	/// <summary>
	/// Guard against starting loadTown twice: set when the coroutine is started and cleared only
	/// once the town is activated.
	/// </summary>
	bool loading = false;
	public UISprite blackFade;
	public GameObject worldMap;
	public GameObject UIPlane;
	public GameObject eventPlane;
	/// <summary>
	/// Town root object handed over by enterTown; in this class it is only checked for null.
	/// </summary>
	GameObject townEntered;
	public townController townControl;
	/// <summary>
	/// Render settings captured in Start and put back by returnToMap after a town visit.
	/// </summary>
	Material skybox;
	Color ambientLight;
	public worldMapTower tower;
	/// <summary>
	/// Accumulates the time passed to timeMove; each full unit advances saveData.time by one step.
	/// </summary>
	float timer = 0;
	public Material[] mat = new Material[5];
	/// <summary>
	/// Indexed by town ID in addCampaignBattle (2 to 67), so entries are expected in town ID order.
	/// </summary>
	public miniMapTown[] towns = new miniMapTown[69];
	/// <summary>
	/// Index 0 is the popup title and index 1 its body text; QuestButton holds the popup's two
	/// buttons.
	/// </summary>
	public UILabel[] QuestLabel = new UILabel[2];
	public UISprite[] QuestButton = new UISprite[2];
	/// <summary>
	/// Set when refreshDate rolls an ambush and reset in Start.
	/// </summary>
	public static bool randomEncountered;

	void Awake(){
		thisCon = this;
	}

	
	// Use this for initialization
	void Start () {
		// Start runs each time this scene loads, so the ambush flag from an earlier visit is
		// cleared here.
		randomEncountered = false;
		skybox = RenderSettings.skybox;
		ambientLight = RenderSettings.ambientLight;
		// gameDate turns the saved time counter into the year, month and day shown on the label.
		date = new gameDate(saveData.time);
		dateLabel.text = "Year " + date.year.ToString() + "     Month " + date.month.ToString() + " Day " + date.day.ToString();
		// Pays out gold for each increase of dct over dctap, then copies dct into dctap so the
		// same increase is paid only once. Example: dct[0] = 3 and dctap[0] = 1 add 2 * 100000 =
		// 200000 gold. The three slots differ only in their rate per step.
		if (saveData.dct[0] > saveData.dctap[0]) {
			saveData.gold += 100000*(saveData.dct[0] - saveData.dctap[0]);
			saveData.dctap[0] = saveData.dct[0];
		}
		if (saveData.dct[1] > saveData.dctap[1]) {
			saveData.gold += 500000*(saveData.dct[1] - saveData.dctap[1]);
			saveData.dctap[1] = saveData.dct[1];
		}
		if (saveData.dct[2] > saveData.dctap[2]) {
			saveData.gold += 4200000*(saveData.dct[2] - saveData.dctap[2]);
			saveData.dctap[2] = saveData.dct[2];
		}
		// Progress 4 clears all six equipped pact slots, zeroes rental and spending for pacts 3,
		// 4, 5, 8 and 9, grants 12000 gold and plays the wake-up dialogue.
		if (saveData.campaignProgress == 4) {	//Tutorial
			//for tutorial
			saveData.pactEquipped[0] = pactEnum.none;
			saveData.pactEquipped[1] = pactEnum.none;
			saveData.pactEquipped[2] = pactEnum.none;
			saveData.pactEquipped[3] = pactEnum.none;
			saveData.pactEquipped[4] = pactEnum.none;
			saveData.pactEquipped[5] = pactEnum.none;
			saveData.pactRented[3] = saveData.pactRented[4] = saveData.pactRented[5] = saveData.pactRented[8] = saveData.pactRented[9] = 0;
			saveData.pactSpent[3] = saveData.pactSpent[4] = saveData.pactSpent[5] = saveData.pactSpent[8] = saveData.pactSpent[9] = 0;
			saveData.gold += 12000;
			
			
			// With the skip flag from the main menu, only the short version with directions and
			// tips plays; otherwise the full conversation plays.
			if (mainMenuController.skipTutorial) {
				mapAlertPanel.diag(new dialogue[] {
					new dialogue("arto", "Arto", "You are finally awake! You have been in coma for a week."),
					new dialogue("arto", "Arto", "The technomancers from our Order found a Black Gem on you and were very interested in it. Despite my protest, they confiscated and took it to their laboratory in Blackhall for analysis."),
					new dialogue("arto", "Arto", "I have no clue what it is, but I think you should get it back."),
					new dialogue("arto", "Arto", "There's a Spellcraft Dojo and a Magic Academy here in Ashlake. You can train a bit there to hone your skills."),
					new dialogue("arto", "Arto", "If you need to hire some summons, I suggest you go to Korshire, just north of here."),
					new dialogue("arto", "Arto", "You might also be interested in the artifact workshop in Irondeep."),
					new dialogue("arto", "Arto", "Come meet me in Blackhall when you're ready. I'll try get back the gem for you."),
					new dialogue("none", "Tips", "[00FFFF]Game progress will be saved automatically when you are in town.[-]"),
					new dialogue("none", "Tips", "[00FFFF]Wizard can learn their first tier feats in Ashlake Dojo. Summoner can learn theirs in Oakskeep. Nuker in Vekdale.[-]"),
					new dialogue("none", "Tips", "[00FFFF]You are recommended to learn the Speedcharging feat from Ashlake Dojo first.[-]"),
					new dialogue("none", "Tips", "[00FFFF]Make sure you add your units to the Summon Deck before you set off to battle.[-]"),
					new dialogue("none", "Tips", "[00FFFF]If you want to raise some coins for better spells and summons first, go look for Delivery quests and Escort quests in the Taverns.[-]")
				});
			} else {
				mapAlertPanel.diag(new dialogue[] {
					new dialogue("arto", "Arto", "You are finally awake! You have been in coma for a week."),
					new dialogue(saveData.playerSprite, saveData.playerName, "Where am I?"),
					new dialogue("arto", "Arto", "You are in Ashlake, " + saveData.playerName + "."),
					new dialogue(saveData.playerSprite, saveData.playerName, saveData.playerName + "? Is that my name? Who are you?"),
					new dialogue("arto", "Arto", "I am Arto, paladin of the Order of Mystia. You were mind-controlled by a maleficar mage, and I had to dispel the control."),
					new dialogue("arto", "Arto", "Your memory might be somewhat disoriented because of the dispel. I am very sorry about that."),
					new dialogue("arto", "Arto", "Do you remember anything about that man who travelled with you?"),
					new dialogue(saveData.playerSprite, saveData.playerName, "I... Sorry I don't remember a thing. I can't even tell who I am..."),
					new dialogue("arto", "Arto", "It's alright. Your memory should come back over time."),
					new dialogue("arto", "Arto", "However there is an urgent matter you must deal with now."),
					new dialogue("arto", "Arto", "It appears that you might have committed... some crime while under mind control."),
					new dialogue("arto", "Arto", "I argued with the authority that you were innocent, but they insisted that you must answer for the crime."),
					new dialogue("arto", "Arto", "I pleaded to my Order to help you, and they agree to help you on one condition: that you join and serve our order as an Atoner."),
					new dialogue(saveData.playerSprite, saveData.playerName, "Hold on, what sort of crime are we talking about here?"),
					new dialogue("arto", "Arto", "Slaughter of an entire village. Dozens were murdered. There are several eye witnesses who would attest to your guilt."),
					new dialogue(saveData.playerSprite, saveData.playerName, "What? Did I ..."),
					new dialogue("arto", "Arto", "It could have been done by the man who travelled with you. And you were under mind control."),
					new dialogue(saveData.playerSprite, saveData.playerName, "So what do I have to do for your order?"),
					new dialogue("arto", "Arto", "It'll have to be OUR order if you want to get out alive."),
					new dialogue("arto", "Arto", "The Order of Mystia promotes the proper use of magic. We make sure that magic is used for justice and for the betterment of mankind."),
					new dialogue("arto", "Arto", "That actually just means we want you to do good things."),
					new dialogue("arto", "Arto", "Say, you are skilled in magic, you can simply go to a tavern and ask around what people are in need of help, and go help them!"),
					new dialogue("arto", "Arto", "And, in the unlikely event of war, the Order might enlist us to serve in battle."),
					new dialogue("arto", "Arto", "I hope that doesn't sound too bad."),
					new dialogue(saveData.playerSprite, saveData.playerName, "It's not like I have a choice anyway."),
					new dialogue("arto", "Arto", "Right. And trust me, I have done my best to persuade the Order to help you. This is the best deal we can get."),
					new dialogue("arto", "Arto", "One more thing: what do you know about the Black Gem you had with you?"),
					new dialogue(saveData.playerSprite, saveData.playerName, "What Black Gem?"),
					new dialogue("arto", "Arto", "The technomancers from our Order found a Black Gem on you and were very interested in it. Despite my protest, they confiscated and took it to their laboratory in Blackhall for analysis."),
					new dialogue("arto", "Arto", "I have no clue what it is, but I think you should get it back."),
					new dialogue("arto", "Arto", "I'll tell the warden you are member of the Order of Mystia, and arrange you to be released."),
					new dialogue("arto", "Arto", "There's a Spellcraft Dojo and a Magic Academy in Ashlake. You can train a bit there to hone your skills."),
					new dialogue("arto", "Arto", "If you need to hire some summons, I suggest you go to Korshire, just north of here."),
					new dialogue("arto", "Arto", "You might also be interested in the artifact workshop in Irondeep."),
					new dialogue("arto", "Arto", "Come meet me in Blackhall when you're ready. I'll try get back the gem for you."),
					new dialogue("none", "Tips", "[00FFFF]Game progress will be saved automatically when you are in town.[-]"),
					new dialogue("none", "Tips", "[00FFFF]Wizard can learn their first tier feats in Ashlake Dojo. Summoner can learn theirs in Oakskeep. Nuker in Vekdale.[-]"),
					new dialogue("none", "Tips", "[00FFFF]You are recommended to learn the Speedcharging feat from Ashlake Dojo first.[-]"),
					new dialogue("none", "Tips", "[00FFFF]Make sure you add your units to the Summon Deck before you set off to battle.[-]"),
					new dialogue("none", "Tips", "[00FFFF]If you want to raise some coins for better spells and summons first, go look for Delivery quests and Escort quests in the Taverns.[-]")
				});
			}
			
			
		}
		// Progress 26 plays the conversation that hands over the gem and names the four signet
		// locations.
		if (saveData.campaignProgress == 26) {
			mapAlertPanel.diag(new dialogue[] {
				new dialogue("vico", "Vico", "Long time no see, " + saveData.playerName + "."),
				new dialogue(saveData.playerSprite, saveData.playerName, "You? Did you see that the Black Gem got taken by that dri-"),
				new dialogue("vico", "Vico", "She's Redird. She came from a different place than we did. You will probably meet her again later."),
				new dialogue("vico", "Vico", "Now get to the important thing first: here, take this Black Gem. Don't lose it this time."),
				new dialogue(saveData.playerSprite, saveData.playerName, "What? Didn't Redird just took it away?"),
				new dialogue("vico", "Vico", "She only took a fake one."),
				new dialogue(saveData.playerSprite, saveData.playerName, "I have been running all around the world to fetch it. How could it be a fake one?"),
				new dialogue("vico", "Vico", "And how could you not notice Redird had been following you all along? I had to keep the real one on me until it became safe to give it to you."),
				new dialogue("vico", "Vico", "Now that Redird is heading back to her lair, she won't have time to undermine your mission."),
				new dialogue(saveData.playerSprite, saveData.playerName, "Okay. So I just take this stupid gem to the grand tower, then I'm free, right?"),
				new dialogue("vico", "Vico", "To the 'control room' of the Grand Elder Tower. I told you that last time. You need to gain access into the tower."),
				new dialogue(saveData.playerSprite, saveData.playerName, "Why? Isn't it a public tourist site?"),
				new dialogue("vico", "Vico", "Yes, but the door to the control room cannot be open unless you have the keys."),
				new dialogue(saveData.playerSprite, saveData.playerName, "I hope you tell me you happen to have the keys too."),
				new dialogue("vico", "Vico", "So do I. But no, you have to go collect them. The 'keys' are 8 Elemental Signet Rings."),
				new dialogue("vico", "Vico", "The current owners see them as antique artifacts from the Tathamet Dynasty. They are unaware of the rings' true purpose."),
				new dialogue("vico", "Vico", "The rings are located in four corners of the continent."),
				new dialogue("vico", "Vico", "Ice Crypt in Kaderach Kingdom, Pagoda en-Vek in Zentusi Kingdom, Basilica il-Siv in Mizrak Kingdom, and Polis il-Vek in Dudorsa Kingdom."),
				new dialogue("vico", "Vico", "Each of those place is keeping one of the Signet Ring. And their Guardian Forces are keeping a Signet Ring too."),
				new dialogue(saveData.playerSprite, saveData.playerName, "Guardian Forces?"),
				new dialogue("vico", "Vico", "They are powerful creatures. Fafnir, Tiamat, Shaitan, Yggdrasil."),
				new dialogue(saveData.playerSprite, saveData.playerName, "Will they hand over the rings if I ask nicely?"),
				new dialogue("vico", "Vico", "You're welcome to try."),
				new dialogue(saveData.playerSprite, saveData.playerName, "And you won't help me with the mission? You are still going to just watch?"),
				new dialogue("vico", "Vico", "Of course. Although you are bound by the Geas to follow my order, I have to monitor that you don't mess it up again."),
				new dialogue(saveData.playerSprite, saveData.playerName, "Alright. Go back to your backseat then.")
			});
		}
		// Runs on every scene start, so the story battle for the saved progress and flags is
		// placed again after each load.
		addCampaignBattle(saveData.campaignProgress, saveData.campaignFlag);
	}
	
	/// <summary>
	/// Places the story battle for a progress value on its town through createCampaignEvent;
	/// progress values without a case add nothing. It goes through thisCon, so it only works after
	/// Awake.
	/// </summary>
	public static void addCampaignBattle(int progress, int flag = 0) {
		switch (progress) {
		case 7:
			thisCon.towns[2].createCampaignEvent("Orc at Blackhall", "Intercept and destroy the orc invaders coming at Blackhall.", battlePlot.orcBlackhall, 5f, 3f, new quest(2, 3, 2, 2, 5000, 2500, 1, 28, 0, string.Empty, progress));
			break;
		case 9:
			thisCon.towns[11].createCampaignEvent("Orc at Oldisle", "Intercept and destroy the orc invaders coming at Oldisle.", battlePlot.orcBlackhall, 4f, 3f, new quest(2, 4, 11, 11, 6000, 3000, 1, 58, 0, string.Empty, progress));
			break;
		case 13:
			thisCon.towns[14].createCampaignEvent("Orc King", "Assassinate the Orc King camped near Shivia.", battlePlot.orcBlackhall, 4.5f, 5f, new quest(6, 9, 14, 14, 15000, 7500, 1, 102, 0, string.Empty, progress));
			break;
		case 16:
			thisCon.towns[38].createCampaignEvent("Sabertooth Tribe", "Attack the Sabertooth tribe near Quin.", battlePlot.advanceCampaign, 2f, 3f, new quest(6, 10, 38, 38, 15000, 7500, 1, 53, 0, string.Empty, progress));
			break;
		case 18:
			thisCon.towns[23].createCampaignEvent("Harpy Tribe", "Attack the Harpy tribe near Kris.", battlePlot.advanceCampaign, 1f, 3f, new quest(2, 11, 23, 23, 16000, 8000, 1, 50, 0, string.Empty, progress));
			break;
		case 20:
			thisCon.towns[49].createCampaignEvent("Glennian Tribe", "Attack the Glennian tribe near Abhmit.", battlePlot.advanceCampaign, 0f, 3f, new quest(6, 12, 49, 49, 17000, 8500, 1, 49, 0, string.Empty, progress));
			break;
		case 22:
			thisCon.towns[58].createCampaignEvent("Draconis Tribe", "Attack the Draconis tribe near Opon.", battlePlot.advanceCampaign, 5f, 3f, new quest(2, 13, 58, 58, 18000, 9000, 1, 101, 0, string.Empty, progress));
			break;
		case 24:
			thisCon.towns[56].createCampaignEvent("Naga Tribe", "Attack the Naga tribe near Lohnirioz.", battlePlot.advanceCampaign, 3f, 2f, new quest(2, 14, 56, 56, 19000, 9500, 1, 92, 0, string.Empty, progress));
			break;
		case 27:
			// At progress 27 each guardian is checked on its own, with two bits per guardian: the
			// low bit is set by winning that town's challenge (see loadScene), and the high bit,
			// when set, hides the guardian again. 544 = 32 + 512, so Tiamat appears only with 32
			// set and 512 clear. Example: flag 32 + 64 + 1024 places Tiamat only, since 1024 is
			// set for Shaitan and 128 and 256 are clear.
			if ((flag & 544) == 32) thisCon.towns[64].createCampaignEvent("Tiamat", "Defeat Tiamat to obtain the Signet of Air.", battlePlot.collectSignet, 3f, 2.5f, new quest(6, 15, 64, 64, 20000, 10000, 1, 136, 0, string.Empty, 101));
			if ((flag & 1088) == 64) thisCon.towns[65].createCampaignEvent("Shaitan", "Defeat Shaitan to obtain the Signet of Earth.", battlePlot.collectSignet, 1f, 2.5f, new quest(6, 15, 65, 65, 20000, 10000, 1, 137, 0, string.Empty, 102));
			if ((flag & 2176) == 128) thisCon.towns[66].createCampaignEvent("Fafnir", "Defeat Fafnir to obtain the Signet of Fire.", battlePlot.collectSignet, 5f, 2.5f, new quest(6, 15, 66, 66, 20000, 10000, 1, 135, 0, string.Empty, 103));
			if ((flag & 4352) == 256) thisCon.towns[67].createCampaignEvent("Yggdrasil", "Defeat Yggdrasil to obtain the Signet of Wood.", battlePlot.collectSignet, 4f, 2.5f, new quest(6, 15, 67, 67, 20000, 10000, 1, 138, 0, string.Empty, 104));
			break;
		}
	}
	
	/// <summary>
	/// Called once per time step by timeMove: updates the label, counts down quests and may roll an
	/// ambush.
	/// </summary>
	public void refreshDate() {
		date.set(saveData.time);
		dateLabel.text = "Year " + date.year.ToString() + "     Month " + date.month.ToString() + " Day " + date.day.ToString();
		
		//update quests
		for (int i = saveData.quests.Count-1; i >= 0; i--) {
			quest q = saveData.quests[i];
			int d;
			// Every quest loses one day; a quest at 1 day drops to 0 and fails, while one at 3
			// drops to 2.
			q.dayLeft = d = q.dayLeft - 1;
			if (d < 1) {
				saveData.quests[i].fail();
			}
		}
		
		int unitLevel, unitID;
		
		//create encounters
		if (Random.value <= saveData.encounterRate + saveData.encounterUp) {
			tower.savePath();	//save the eliminated waypoints.
			//determine location
			switch (saveData.towerLocation.color) {
			case circleColor.Blue:
				if (Random.value > 0.5f) {
					saveData.currentBattle.mapName = "mountainBattle";
				} else {
					saveData.currentBattle.mapName = "snowBattle";
				}
				break;
			case circleColor.Red:
				if (Random.value > 0.5f) {
					saveData.currentBattle.mapName = "mountainBattle";
				} else {
					saveData.currentBattle.mapName = "forestBattle";
				}
				break;
			case circleColor.Green:
				saveData.currentBattle.mapName = "desertBattle";
				break;
			case circleColor.White:
				if (Random.value > 0.5f) {
					saveData.currentBattle.mapName = "lakeBattle";
				} else {
					saveData.currentBattle.mapName = "forestBattle";
				}
				break;
			default:
				saveData.currentBattle.mapName = "mountainBattle";
                if (saveData.towerLocation.townID == 64) saveData.currentBattle.mapName = "snowBattle";
                if (saveData.towerLocation.townID == 65) saveData.currentBattle.mapName = "desertBattle";
                if (saveData.towerLocation.townID == 67) saveData.currentBattle.mapName = "forestBattle";
				break;
			}
			
			//determine quest story
			if (Random.value > 0.5f) {
				saveData.currentBattle.type = battleType.siege;
				saveData.currentBattle.mapName += Random.value > 0.5f ? "B1" : "B2";
			} else {
				saveData.currentBattle.type = battleType.regular;
				saveData.currentBattle.mapName += Random.Range(2, 5).ToString();
				saveData.currentBattle.reversePosition = Random.value > 0.5f;
			}
			
			//determine unit
			if (saveData.encounterUp > 0) {
				unitLevel = saveData.encounterDifficulty;
			} else {
				unitLevel = Random.Range(1, saveData.playerLevel + 1);
			}
			unitID = mageList.getEnemyID(unitLevel);
			
			//ready battle parameters
			saveData.readyBattle(unitID, unitLevel);
			// A null quest marks this battle as an ambush with no quest attached.
			saveData.currentBattleQuest = null;
			randomEncountered = true;
			
			//window
			QuestLabel[0].text = "Ambush!";
			QuestLabel[1].text = "You have been waylaid by enemies and must defend yourself!";
			// Centers the first button at x = 0 and hides the second, so an ambush offers a single
			// choice.
			QuestButton[0].cachedTransform.localPosition = new Vector3(0, QuestButton[0].cachedTransform.localPosition.y, QuestButton[0].cachedTransform.localPosition.z);
			QuestButton[1].cachedGameObject.SetActive(false);
			// Shows the popup and halts the tower through its static deactivate.
			eventPlane.SetActive(true);
			worldMapTower.deactivate();
		}
	}
	
	/// <summary>
	/// Accumulates map time. Each time the total reaches 1, saveData.time gains one step and
	/// refreshDate runs. The timer then resets to 0 and the excess is dropped: 0.4 three times
	/// gives 1.2, one step, then 0.
	/// </summary>
	public static void timeMove(float t) {
		thisCon.timer += t;
		if (thisCon.timer >= 1) {
			saveData.time ++;
			thisCon.refreshDate();
			thisCon.timer = 0;
		}
	}
	
	/// <summary>
	/// Seeds Unity's global generator from the calendar date, so every call on the same day returns
	/// the same value; month 3, day 14 gives seed 104. The seed stays in force for all later Random
	/// calls. Without a scene instance the generator is left unseeded here.
	/// </summary>
	public static float dateRandom() {
		if (thisCon != null) {
			Random.seed = thisCon.date.month * 30 + thisCon.date.day;
		}
		return Random.value;
	}
	
	/// <summary>
	/// Runs when the player picks a town. The checks run in order and the first match wins, so the
	/// specific town IDs come before the color permit checks, and the actual load is the last case.
	/// </summary>
	public void loadScene(miniMapTown town) {
		// Ignored while a menu or alert is open. Because loading sets menuMode, this also blocks
		// new clicks while a town loads.
		if (saveData.menuMode || mapAlertPanel.alerting) {
			return;
		}
		// "Come meet me in Blackhall": reaching it after the wake-up brings the first story battle.
		if (saveData.campaignProgress == 5 && town.townID == 2) {
			// No return follows, so the same visit still goes on to enter Blackhall below.
			saveData.campaignProgress = 7;
			addCampaignBattle(saveData.campaignProgress, saveData.campaignFlag);
		}

		//special case for ch12
		if (saveData.campaignProgress == 11 && town.townID == 14) {		//free Shivia
			saveData.currentBattleQuest = new quest(7, 5, 14, 14, 7000, 3500, 1, 70, 0, string.Empty,  saveData.campaignProgress);
			saveData.currentBattle.plot = battlePlot.orcBlackhall;
			prepareTownBattle("Free Shivia", "Destroy the orcs that are sieging Shivia.");
		} else if (town.townID == 68) {
			mapAlertPanel.pushAlert("\"For your own safety, tourists please steer away from restricted area.\"");
		} else if (town.townID > 63 && saveData.campaignProgress < 27) {
			mapAlertPanel.pushAlert("\"Sorry, this place is off limit to visitors.\"");
		} else if (town.townID == 64 && saveData.campaignProgress >= 27) {
			// Bit 32 clear: the town's challenge is still open. Bit 32 set but 512 clear: only a
			// hint toward the guardian placed by addCampaignBattle. Both set: nothing left here.
			// Towns 65 to 67 follow the same pattern with 64/1024, 128/2048 and 256/4096.
			if ((saveData.campaignFlag & 32) != 32) {
				saveData.currentBattleQuest = new quest(2, 15, 64, 64, 20000, 10000, 1, 130, 0, string.Empty,  91);
				saveData.currentBattle.plot = battlePlot.worldMap;
				prepareTownBattle("Ice Crypt", "Challenge Yuki Onna for the Signet of Water.");
			} else if ((saveData.campaignFlag & 512) != 512) {
				mapAlertPanel.pushAlert("\"Go die to Tiamat. Don't just fool around here.\"");
			} else {
				mapAlertPanel.pushAlert("\"You are not welcome here. Please leave.\"");
			}
		} else if (town.townID == 65 && saveData.campaignProgress >= 27) {
			if ((saveData.campaignFlag & 64) != 64) {
				saveData.currentBattleQuest = new quest(2, 15, 65, 65, 20000, 10000, 1, 98, 0, string.Empty,  92);
				saveData.currentBattle.plot = battlePlot.worldMap;
				prepareTownBattle("Basilica il-Siv", "Challenge the Order of il-Siv for the Signet of Aether.");
			} else if ((saveData.campaignFlag & 1024) != 1024) {
				mapAlertPanel.pushAlert("\"The path to Shaitan is already revealed to you.\"");
			} else {
				mapAlertPanel.pushAlert("\"Shaitan was pleased with the battle, and went back to hibernate.\"");
			}
		} else if (town.townID == 66 && saveData.campaignProgress >= 27) {
			if ((saveData.campaignFlag & 128) != 128) {
				saveData.currentBattleQuest = new quest(2, 15, 66, 66, 20000, 10000, 1, 117, 0, string.Empty,  93);
				saveData.currentBattle.plot = battlePlot.worldMap;
				prepareTownBattle("Pagoda en-Vek", "Challenge the Order of en-Vek for the Signet of Gold.");
			} else if ((saveData.campaignFlag & 2048) != 2048) {
				mapAlertPanel.pushAlert("\"Go chanllenge Fafnir if you want the other Signet.\"");
			} else {
				mapAlertPanel.pushAlert("\"Congratulations. You obtained what you seeked here.\"");
			}
		} else if (town.townID == 67 && saveData.campaignProgress >= 27) {
			if ((saveData.campaignFlag & 256) != 256) {
				saveData.currentBattleQuest = new quest(2, 15, 67, 67, 20000, 10000, 1, 60, 0, string.Empty,  94);
				saveData.currentBattle.plot = battlePlot.worldMap;
				prepareTownBattle("Polis il-Vek", "Challenge the Order of il-Vek for the Signet of Quicksilver.");
			} else if ((saveData.campaignFlag & 4096) != 4096) {
				mapAlertPanel.pushAlert("\"Yggdrasil is waiting for you.\"");
			} else {
				mapAlertPanel.pushAlert("\"Yggdrasil likes you. Feel free to come visit us.\"");
			}
		} else if (town.color == circleColor.Red && (saveData.nszmd & 8) != 8) {
			mapAlertPanel.pushAlert("\"You don't have the permit to enter our cities.\"");
		} else if (town.color == circleColor.Green && (saveData.nszmd & 16) != 16) {
			mapAlertPanel.pushAlert("\"You don't have the permit to enter our cities.\"");
		} else if (town.color == circleColor.White && (saveData.nszmd & 32) != 32) {
			mapAlertPanel.pushAlert("\"You don't have the permit to enter our cities.\"");
		} else if (!loading) {
			loading = true;
			saveData.menuMode = true;
			saveData.save();
			StartCoroutine(loadTown(town));
		}
	}

	/// <summary>
	/// Builds a town challenge battle from saveData.currentBattleQuest, which the caller must set
	/// first, and shows it in the popup with the given title and text. Terrain follows the tower's
	/// current location, as for ambushes.
	/// </summary>
	void prepareTownBattle(string title, string info) {
		switch (saveData.towerLocation.color) {
		case circleColor.Blue:
			if (Random.value > 0.5f) {
				saveData.currentBattle.mapName = "mountainBattle";
			} else {
				saveData.currentBattle.mapName = "snowBattle";
			}
			break;
		case circleColor.Red:
			if (Random.value > 0.5f) {
				saveData.currentBattle.mapName = "mountainBattle";
			} else {
				saveData.currentBattle.mapName = "forestBattle";
			}
			break;
		case circleColor.Green:
			saveData.currentBattle.mapName = "desertBattle";
			break;
		case circleColor.White:
			if (Random.value > 0.5f) {
				saveData.currentBattle.mapName = "lakeBattle";
			} else {
				saveData.currentBattle.mapName = "forestBattle";
			}
			break;
		default:
			saveData.currentBattle.mapName = "mountainBattle";
			if (saveData.towerLocation.townID == 64) saveData.currentBattle.mapName = "snowBattle";
			if (saveData.towerLocation.townID == 65) saveData.currentBattle.mapName = "desertBattle";
			if (saveData.towerLocation.townID == 67) saveData.currentBattle.mapName = "forestBattle";
			break;
		}
		
		// The quest type picks the battle type. Siege types use map B1 or B2 and never swap sides;
		// the other listed types use map 2 to 4 and swap sides at random.
		switch (saveData.currentBattleQuest.type) {
		case questType.attack:
			saveData.currentBattle.type = battleType.regular;
			saveData.currentBattle.mapName += Random.Range(2, 5).ToString();
			saveData.currentBattle.reversePosition = Random.value > 0.5f;
			break;
		case questType.rescueA:
			saveData.currentBattle.type = battleType.regular;
			saveData.currentBattle.mapName += Random.Range(2, 5).ToString();
			saveData.currentBattle.reversePosition = Random.value > 0.5f;
			break;
		case questType.rescueS:
			saveData.currentBattle.type = battleType.siege;
			saveData.currentBattle.mapName += Random.value > 0.5f ? "B1" : "B2";
			saveData.currentBattle.reversePosition = false;
			break;
		case questType.eradication:
			saveData.currentBattle.type = battleType.eradicate;
			saveData.currentBattle.mapName += Random.Range(2, 5).ToString();
			saveData.currentBattle.reversePosition = Random.value > 0.5f;
			break;
		case questType.assassination:
			saveData.currentBattle.type = battleType.assassinate;
			saveData.currentBattle.mapName += Random.Range(2, 5).ToString();
			saveData.currentBattle.reversePosition = Random.value > 0.5f;
			break;
		case questType.siege:
			saveData.currentBattle.type = battleType.siege;
			saveData.currentBattle.mapName += Random.value > 0.5f ? "B1" : "B2";
			saveData.currentBattle.reversePosition = false;
			break;
		}
		// enemyID and challengeRating come from the quest instead of the random unit roll used for
		// ambushes.
		saveData.readyBattle(saveData.currentBattleQuest.enemyID, saveData.currentBattleQuest.challengeRating);
		QuestLabel[0].text = title;
		QuestLabel[1].text = info;
		eventPlane.SetActive(true);
		worldMapTower.deactivate();
	}
	
	/// <summary>
	/// Drops the current quest and destroys the loaded town. Nulling townControl makes the next
	/// loadTown load a fresh scene instead of reusing this one.
	/// </summary>
	public void clearTown() {
		saveData.currentBattleQuest = null;
		if (townControl != null) GameObject.Destroy(townControl.gameObject);
		townControl = null;
	}
	
	
	/// <summary>
	/// Coroutine started by loadScene. It starts the additive scene load and fades to black over
	/// about a second. It then waits until enterTown has registered a controller and that
	/// controller reports its prefabs loaded, and only then swaps the map out for the town.
	/// </summary>
	IEnumerator loadTown(miniMapTown prefab) {
		//fade out
		blackFade.alpha = 0;
		blackFade.enabled = true;
		
		// An existing controller is reused without loading a scene. Otherwise any of the town's
		// scene names can be picked, since Range's upper bound is exclusive.
		if (townControl == null) {
			Application.LoadLevelAdditiveAsync(prefab.sceneString[Random.Range(0, prefab.sceneString.Length)]);
		}
		yield return null;
		
		//end fade
		while (blackFade.alpha < 1) {
			// Alpha grows by frame time, so the fade lasts about one second at any frame rate.
			blackFade.alpha = Mathf.Min(blackFade.alpha + Time.deltaTime, 1);
			yield return null;
		}
		
		//Wait
		while (townControl == null) {
			yield return null;
		}
		
		while(!townControl.prefabsLoaded) {
			yield return null;
		}
		
		//change scene
		loading = false;
		worldMap.SetActive(false);
		UIPlane.SetActive(false);
		eventPlane.SetActive(false);
		blackFade.enabled = false;
		townControl.activate();
		
		yield return null;
	}
	
	/// <summary>
	/// Registers the town's controller and root object, which ends the wait in loadTown.
	/// </summary>
	public void enterTown(townController con, GameObject go) {
		townControl = con;
		townEntered = go;
		if (townEntered == null) {
			Debug.Log("null town?");
		}
	}
	
	
	/// <summary>
	/// Coroutine for leaving the map for a battle; the caller must start it. After the fade it
	/// stores the tower position and a battle flag in saveData, destroys the saved tower location
	/// and switches to the tower room scene.
	/// </summary>
	public IEnumerator loadBattleRoom() {
		blackFade.alpha = 0;
		blackFade.enabled = true;
		//end fade
		while (blackFade.alpha < 1) {
			blackFade.alpha = Mathf.Min(blackFade.alpha + Time.deltaTime, 1);
			yield return null;
		}
		
		// Stored before the scene switch so the tower position survives the scene change.
		saveData.towerV3 = tower.transform.position;
		saveData.wentIntoBattle = true;
		Destroy(saveData.towerLocation);
		transitScene.go("towerRoom");
	}
	
	/// <summary>
	/// Undoes loadTown: hides the town scene rather than destroying it, restores the render
	/// settings taken in Start, shows the map again and re-enables clicks through menuMode.
	/// </summary>
	public void returnToMap(GameObject townScene){
		townScene.SetActive(false);
		saveData.menuMode = false;
		RenderSettings.ambientLight = ambientLight;
		RenderSettings.skybox = skybox;
		worldMap.SetActive(true);
		UIPlane.SetActive(true);
		blackFade.enabled = false;
		
		// Quest effects are recomputed before the save, so the saved encounter values match the
		// current quest list.
		refreshQuest();
		saveData.towerV3 = tower.transform.position;
		saveData.save();
	}
	
	/// <summary>
	/// Resets the encounter bonus and difficulty to zero before each quest's apply runs, so values
	/// from quests no longer held do not carry over.
	/// </summary>
	public void refreshQuest() {
		saveData.encounterDifficulty = 0;
		saveData.encounterUp = 0;
		for (int i = 0; i < saveData.quests.Count; i ++) {
			saveData.quests[i].apply();
		}
	}
	/// <summary>
	/// Same battle setup as prepareTownBattle, but driven by a map location: the popup text, quest
	/// and plot come from loc, and the popup is shown before the battle is filled in.
	/// </summary>
	public void questPopUp(mapLocation loc) {
		//show popup
		QuestLabel[0].text = loc.questTitle;
		QuestLabel[1].text = loc.questText;
		eventPlane.SetActive(true);
		worldMapTower.deactivate();
		switch (saveData.towerLocation.color) {
		case circleColor.Blue:
			if (Random.value > 0.5f) {
				saveData.currentBattle.mapName = "mountainBattle";
			} else {
				saveData.currentBattle.mapName = "snowBattle";
			}
			break;
		case circleColor.Red:
			if (Random.value > 0.5f) {
				saveData.currentBattle.mapName = "mountainBattle";
			} else {
				saveData.currentBattle.mapName = "forestBattle";
			}
			break;
		case circleColor.Green:
			saveData.currentBattle.mapName = "desertBattle";
			break;
		case circleColor.White:
			if (Random.value > 0.5f) {
				saveData.currentBattle.mapName = "lakeBattle";
			} else {
				saveData.currentBattle.mapName = "forestBattle";
			}
			break;
		default:
			saveData.currentBattle.mapName = "mountainBattle";
			if (saveData.towerLocation.townID == 64) saveData.currentBattle.mapName = "snowBattle";
			if (saveData.towerLocation.townID == 65) saveData.currentBattle.mapName = "desertBattle";
			if (saveData.towerLocation.townID == 67) saveData.currentBattle.mapName = "forestBattle";
			break;
		}
		switch (loc.mQuest.type) {
		case questType.attack:
			saveData.currentBattle.type = battleType.regular;
			saveData.currentBattle.mapName += Random.Range(2, 5).ToString();
			saveData.currentBattle.reversePosition = Random.value > 0.5f;
			break;
		case questType.rescueA:
			saveData.currentBattle.type = battleType.regular;
			saveData.currentBattle.mapName += Random.Range(2, 5).ToString();
			saveData.currentBattle.reversePosition = Random.value > 0.5f;
			break;
		case questType.rescueS:
			saveData.currentBattle.type = battleType.siege;
			saveData.currentBattle.mapName += Random.value > 0.5f ? "B1" : "B2";
			saveData.currentBattle.reversePosition = false;
			break;
		case questType.eradication:
			saveData.currentBattle.type = battleType.eradicate;
			saveData.currentBattle.mapName += Random.Range(2, 5).ToString();
			saveData.currentBattle.reversePosition = Random.value > 0.5f;
			break;
		case questType.assassination:
			saveData.currentBattle.type = battleType.assassinate;
			saveData.currentBattle.mapName += Random.Range(2, 5).ToString();
			saveData.currentBattle.reversePosition = Random.value > 0.5f;
			break;
		case questType.siege:
			saveData.currentBattle.type = battleType.siege;
			saveData.currentBattle.mapName += Random.value > 0.5f ? "B1" : "B2";
			saveData.currentBattle.reversePosition = false;
			break;
		}
		// Unlike the ambush path, the plot here is taken from the location.
		saveData.currentBattle.plot = loc.plot;
		saveData.readyBattle(loc.mQuest.enemyID, loc.mQuest.challengeRating);
	}
}
