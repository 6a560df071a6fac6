/*
 * Keeps each battle's shared tables in statics that Awake resets, and is the hub other scripts
 * reach through tracker. Touches and portrait taps pick a target. Each death goes through
 * unitDeathHandler, which updates the portrait, lets checkEnd decide the battle and, for pacts,
 * revives the unit at its spawn point after respawnTime. finish and endgame show the result, save
 * offline progress and load the next scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The battle's manager and HUD (the "BattleUI" prefab): the unit tables of both sides, the hand, mana globes,
/// unit portraits, target selection, respawns and the end of the battle.
/// </summary>
public class tracker_gui : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy only while it is still this instance; the static
	/// helpers below dereference it, so they need a live tracker.
	/// </summary>
	public static tracker_gui tracker;
	// slot = faction*40 + position*5 + sub unit; position 0 tower, 1 mage, 2..7 pacts
	public static statsController[] unitStats = new statsController[80];
	public static Transform[] unit = new Transform[80];
	/// <summary>
	/// Indexed faction*8 + position; refreshIcon treats a pact position as still waiting while its
	/// entry is false.
	/// </summary>
	public static bool[] unit_summoned = new bool[16];
	public static bool[] banner = new bool[2];
	public static Transform[] bannerLocation = new Transform[2];
	public static Transform[] baseLocation = new Transform[2];
	public static Transform teleportTrap;
	/// <summary>
	/// Frame on which a tap was taken by a portrait or a unit pick; Update skips its own pick on
	/// that frame so one tap is not handled twice.
	/// </summary>
	public static int mouseTakenTime = -1;
	public static event summonHandler summonEvent;

	public spellcasting_script playerscript;
	public Transform playerTrans;
	public StartingPosition startingPosition;
	public GameObject[] sceneObject = new GameObject[4];
	public summonator aiSummonator;
	public battleFeatButton[] featButton = new battleFeatButton[3];
	public summonLights[] summonLights = new summonLights[6];
	/// <summary>
	/// Faction and position of the selected target; faction -1 means none.
	/// </summary>
	public int[] unitSelected = new int[] { -1, 0 };
	public unit_dsprite[] dead_sprite = new unit_dsprite[2];
	public unit_sprite[] sprite_team = new unit_sprite[2];
	public UISprite[] spellSprite = new UISprite[5];
	public animateSprite[] spellBox = new animateSprite[5];
	public UIFillProgressBar[] spellCharge = new UIFillProgressBar[5];
	public UISprite[] spellCast = new UISprite[5];
	public UILabel[] spellLabel = new UILabel[5];
	public UILabel[] label_txt = new UILabel[1];
	public UILabel messageLabel;
	public UILabel resultLabel;
	public manaGUI[] manaSprite = new manaGUI[5];
	public manaGUI[] foeManaSprite = new manaGUI[5];
	public Material[] unitSkins = new Material[8];
	public GameObject cirBlue, cirBlueBig, cirRed, cirRedBig, cirWhite, arrWhite;
	public Transform[] crosshair = new Transform[2];
	public Transform selectionMark;
	public bool ended;

	int[] crosshairTarget = new int[2];
	float textTimer;
	/// <summary>
	/// Units already waiting to respawn, so a repeated death report does not start a second wait.
	/// </summary>
	HashSet<statsController> respawning = new HashSet<statsController>();

	public Transform p1Pos { get { return startingPosition.p1Pos; } }
	public Transform p2Pos { get { return startingPosition.p2Pos; } }
	public Transform p1TowerPos { get { return startingPosition.p1TowerPos; } }
	public Transform p2TowerPos { get { return startingPosition.p2TowerPos; } }

	void Awake()
	{
		tracker = this;
		// Statics outlive the scene, so each battle starts with empty tables and no summon
		// subscribers left from the last one.
		unitStats = new statsController[80];
		unit = new Transform[80];
		unit_summoned = new bool[16];
		banner = new bool[2];
		bannerLocation = new Transform[2];
		baseLocation = new Transform[2];
		teleportTrap = null;
		summonEvent = null;
	}

	void Start()
	{
		bool swap = reversed();
		baseLocation[0] = swap ? p2TowerPos : p1TowerPos;
		baseLocation[1] = swap ? p1TowerPos : p2TowerPos;
	}

	void OnDestroy()
	{
		if(tracker == this) tracker = null;
	}

	// faction 0 stands at the p2 side (reversed map, or the second phone online)
	static bool reversed()
	{
		return GOM.multiplayer ? GOM.playerFaction == 1 : saveData.currentBattle.reversePosition;
	}

	public static void text(StringBuilder sb)
	{
		tracker.messageLabel.text = sb.ToString();
		tracker.textTimer = Time.time + 4f;
	}

	public static void readySummon(int faction, int position, string sprite)
	{
		tracker.sprite_team[faction].unit[position].mySprite.spriteName = sprite;
		tracker.dead_sprite[faction].unit[position].enabled = true;
	}

	public static Vector4 getAmbientColor()
	{
		return tracker.startingPosition.ambientColor;
	}

	public static void attachPlayer(Transform player, spellcasting_script sc)
	{
		tracker.playerTrans = player;
		tracker.playerscript = sc;
	}

	void Update()
	{
		// The message clears 4 s after text set it; 0 means none is pending.
		if(textTimer > 0 && Time.time > textTimer)
		{
			messageLabel.text = "";
			textTimer = 0;
		}
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && mouseTakenTime != Time.frameCount)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			// Picks the live unit whose point one unit above its feet lies closest to the touch
			// ray. The cross product with the normalized direction is the squared distance from
			// the ray and must be below 2.25 (1.5 units), and the dot product keeps only units in
			// front of the camera.
			int best = -1;
			float bestDist = 2.25f;
			for(int i = 0; i < 80; i++)
			{
				statsController s = unitStats[i];
				if(s == null || s.dead || !s.gameObject.activeInHierarchy) continue;
				Vector3 v = s.transform.position + Vector3.up - ray.origin;
				float d = Vector3.Cross(ray.direction.normalized, v).sqrMagnitude;
				if(d < bestDist && Vector3.Dot(ray.direction, v) > 0)
				{
					bestDist = d;
					best = i;
				}
			}
			if(best >= 0)
			{
				// Turns the slot into faction and position; for example, slot 53 gives faction 1
				// and position 13 / 5 = 2.
				selectUnit(best / 40, best % 40 / 5);
				mouseTakenTime = Time.frameCount;
			}
		}
	}

	void LateUpdate()
	{
		for(int h = 0; h < 2; h++)
		{
			if(crosshair[h] != null && crosshair[h].gameObject.activeSelf && unit[crosshairTarget[h]] != null)
				crosshair[h].position = unit[crosshairTarget[h]].position + Vector3.up * 3f;
		}
		if(unitSelected[0] > -1 && unit[unitSelected[0] * 40 + unitSelected[1] * 5] != null)
			selectionMark.position = unit[unitSelected[0] * 40 + unitSelected[1] * 5].position + Vector3.up * 3f;
		// Labels and portraits refresh every tenth frame, and only once attachPlayer has set a
		// player script.
		if(playerscript == null || Time.frameCount % 10 != 0) return;
		for(int i = 0; i < 5; i++)
			spellLabel[i].text = spellSprite[i].gameObject.activeSelf ? playerscript._hand[i].spellName() : "";
		for(int i = 0; i < 16; i++)
			refreshIcon(i / 8, i % 8);
	}

	// a tap on a portrait: summons that pact of the player's if it is still waiting, else selects the unit
	public void iconPressed(int faction, int position)
	{
		// Only the player's own pact positions 2..7 can summon, mapping to army index position -
		// 2; element -1 marks a pact already summoned.
		if(faction == 0 && position > 1 && playerscript._army[position - 2] != pactEnum.none && playerscript.army[position - 2].element != -1)
			playerscript.initializePact(position - 2);
		else
			selectUnit(faction, position);
	}

	// a tap on a unit or its portrait
	public void selectUnit(int faction, int position)
	{
		unitSelected[0] = faction;
		unitSelected[1] = position;
		selectionMark.gameObject.SetActive(true);
		// The second online player also reports the choice, with the faction flipped.
		if(GOM.multiplayer && GOM.playerFaction == 1)
			playerscript.sendMsg(spellcastingAction.p2TargetSelect, 1 - faction, position);
		statsController s = unitStats[faction * 40 + position * 5];
		if(s != null) text(new StringBuilder("Target: ").Append(s.unit_name));
	}

	public void updateMana()
	{
		for(int i = 0; i < 5; i++)
		{
			int el = playerscript.mp_type[i];
			if(el < 0) continue;
			manaSprite[i].setValue(playerscript.cur_mp[el] / playerscript.max_mp[el]);
			// The fill uses the exact ratio and the label uses truncated values, so 30.7 of 60
			// gives 0.51 and 30/60.
			manaSprite[i].label.text = ((int)playerscript.cur_mp[el]).ToString() + "/" + ((int)playerscript.max_mp[el]).ToString();
			manaSprite[i].setGrow(playerscript.boostedElement);
		}
	}

	public void activateMana(int slot)
	{
		manaSprite[slot].gameObject.SetActive(true);
		manaSprite[slot].setActive(true, playerscript.mp_type[slot]);
	}

	public void deactivateMana(int slot)
	{
		manaSprite[slot].setActive(false);
	}

	public void activateFoeMana(int slot, int element)
	{
		foeManaSprite[slot].gameObject.SetActive(true);
		foeManaSprite[slot].setActive(true, element);
	}

	public void deactivateFoeMana(int slot)
	{
		foeManaSprite[slot].setActive(false);
	}

	public void spellActivate(int hand, int slot)
	{
		spellCast[slot].enabled = true;
		spellCast[slot].color = hand == 0 ? Color.red : Color.blue;
	}

	public void spellDeactivate(int slot)
	{
		spellCast[slot].enabled = false;
	}

	public void showTarget(int hand, int faction, int position)
	{
		crosshairTarget[hand] = faction * 40 + position * 5;
		crosshair[hand].gameObject.SetActive(true);
	}

	public void hideCrosshair(int hand)
	{
		crosshair[hand].gameObject.SetActive(false);
	}

	public void updateSpellCharging(int slot, float fraction)
	{
		spellCharge[slot].SetValueCurrent(Mathf.RoundToInt(fraction * 100));
	}

	public void newSummon(int faction, int position)
	{
		dead_sprite[faction].unit[position].enabled = !alive(faction, position);
		StartCoroutine(updateSpriteHealth(faction, position));
		if(summonEvent != null) summonEvent(faction, position);
	}

	bool alive(int faction, int position)
	{
		for(int s = 0; s < 5; s++)
		{
			statsController u = unitStats[faction * 40 + position * 5 + s];
			if(u != null && !u.dead) return true;
			// Towers and mages (positions 0 and 1) have only sub unit 0; pacts check all five.
			if(position < 2) break;
		}
		return false;
	}

	public IEnumerator updateSpriteHealth(int faction, int position)
	{
		yield return null;
		refreshIcon(faction, position);
	}

	void refreshIcon(int faction, int position)
	{
		float hp = 0, max = 0;
		for(int s = 0; s < 5; s++)
		{
			statsController b = unitStats[faction * 40 + position * 5 + s];
			if(b != null && !b.dead)
			{
				// Negative life counts as 0 and dead sub units are left out; for example, living
				// units at 30/50 and 0/50 give 30/100, shown as 30%.
				hp += Mathf.Max(b.cur_hp, 0);
				max += b.max_hp;
			}
			if(position < 2) break;
		}
		unitIcon icon = sprite_team[faction].unit[position];
		// Capped at 100 when life exceeds the maximum; no living sub unit gives 0.
		int pct = max > 0 ? Mathf.RoundToInt(Mathf.Min(hp / max, 1) * 100) : 0;
		icon.health.SetValueCurrent(pct);
		statsController u = unitStats[faction * 40 + position * 5];
		bool waiting = position > 1 && !unit_summoned[faction * 8 + position];
		// Missing units and enemy pacts not yet summoned show ? while waiting, or nothing
		// otherwise; the player's waiting pacts show (ready) and fallen positions show (dead).
		if(u == null || (waiting && faction == 1)) icon.hpLabel.text = waiting ? "?" : "";
		else icon.hpLabel.text = u.unit_name + (waiting ? " (ready)" : dead_sprite[faction].unit[position].enabled ? " (dead)" : " " + pct + "%");
	}

	public IEnumerator unitDeathHandler(statsController s)
	{
		int f = s.faction, p = s.position;
		yield return null;
		// After a one-frame wait, the position counts as dead only if none of its sub units is
		// alive, and then it cannot stay selected.
		if(!alive(f, p))
		{
			dead_sprite[f].unit[p].enabled = true;
			if(unitSelected[0] == f && unitSelected[1] == p)
			{
				unitSelected[0] = -1;
				selectionMark.gameObject.SetActive(false);
			}
		}
		StartCoroutine(updateSpriteHealth(f, p));
		// Runs only offline or on the first online player, so one side decides the end.
		if(!GOM.multiplayer || GOM.playerFaction == 0) checkEnd(s);
		// No respawn after the end, for towers and mages, for units without a respawnTime, for
		// clones, illusions and shadow clones, or while a wait is already running.
		if(ended || p < 2 || s.respawnTime <= 0 || s.clone || s.illusion || s.shadowClone || respawning.Contains(s)) yield break;
		respawning.Add(s);
		yield return new WaitForSeconds(s.respawnTime);
		respawning.Remove(s);
		if(ended || s == null || !s.dead) yield break;
		// Faction 0 uses the p2 points exactly when reversed; for example, faction 1 on a reversed
		// map gets p1SpawnPoint[p - 2].
		Transform spawn = (f == 0) == reversed() ? startingPosition.p2SpawnPoint[p - 2] : startingPosition.p1SpawnPoint[p - 2];
		s.transform.position = spawn.position;
		s.transform.rotation = spawn.rotation;
		s.gameObject.SetActive(true);
		s.init();
		newSummon(f, p);
	}

	// on the deciding side: the fall of a mage or tower (and the summonator's units or leader) ends the battle
	void checkEnd(statsController s)
	{
		if(ended) return;
		// A real mage or tower falling (sub unit 0, not a clone or illusion) ends the battle,
		// which is won when it belonged to faction 1.
		if(s.position < 2 && s.sub_unit == 0 && !s.clone && !s.illusion)
		{
			finish(s.faction == 1);
			return;
		}
		// The summonator rules apply only offline and only to enemy deaths.
		if(s.faction != 1 || aiSummonator == null || GOM.multiplayer) return;
		if(saveData.currentBattle.type == battleType.assassinate && s == aiSummonator.leader)
		{
			finish(true);
		}
		else if(saveData.currentBattle.type == battleType.eradicate)
		{
			// Eradicate is won once the leader is dead or missing and no enemy pact position 2..7
			// has a living unit.
			if(aiSummonator.leader != null && !aiSummonator.leader.dead) return;
			for(int p = 2; p < 8; p++)
				if(alive(1, p)) return;
			finish(true);
		}
	}

	void finish(bool win)
	{
		ended = true;
		if(GOM.multiplayer) GOM.sendMsg(IOMsg.endgame, !win);
		StartCoroutine(endgame(win));
	}

	public IEnumerator endgame(bool win)
	{
		// A shown result means endgame already ran, so a second call stops here.
		if(resultLabel.gameObject.activeSelf) yield break;
		ended = true;
		StringBuilder sb = new StringBuilder(win ? "Victory!" : "Defeat...");
		if(!GOM.multiplayer)
		{
			quest q = saveData.currentBattleQuest;
			if(win && q != null)
			{
				// Rewards are scaled by the save's multipliers and truncated; for example, 150
				// gold at 1.5 shows 225 coins.
				sb.Append(" Reward: ").Append((int)(q.gold * saveData.coinMultiplier)).Append(" coins, ")
					.Append((int)(q.xp * saveData.xpMultiplier)).Append(" experience.");
				q.complete();
			}
			saveData.currentBattleQuest = null;
			if(saveData.campaignProgress == 2) saveData.campaignProgress = 4;	// the tutorial's battle is over, as Skip ends it
			saveData.save();
		}
		resultLabel.text = sb.ToString();
		resultLabel.gameObject.SetActive(true);
		yield return new WaitForSeconds(5f);
		Application.LoadLevel(GOM.multiplayer ? "mainMenu" : "worldMap");
	}
}
