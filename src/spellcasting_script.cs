/*
 * Runs one mage's side of a battle. At startup it builds the caster's affinities, deck and pact
 * army. It then keeps a five-card spell hand that recharges over time, casts spells through
 * right-hand and left-hand coroutines that pay mana as they charge, places mana circles that raise
 * each element's mana pool, and summons pact units through summon lights. The shared arrays hand,
 * CDtimer, activeSpell, cast_timer and cur_mp/max_mp link these paths: initializeSpell claims a
 * hand, the hand coroutine pays mana into cast_timer, and finishSpell, interruptSpell or
 * cancelSpell frees the hand. In multiplayer the machine with playerFaction 0 regenerates mana and
 * validates requests, the other machine sends requests through sendMsg, and state is mirrored
 * through the ssAction RPC. Most methods rely on the components, tracker and netview that Start
 * assigns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Xft;
using DarkTonic.MasterAudio;


/// <summary>
/// Faction 0 is the caster the local machine controls, and the camera and GUI follow it. In
/// multiplayer the faction-1 instance stands for the remote player and is flagged isAI.
/// </summary>
public class spellcasting_script : MonoBehaviour {
	public bool testing;
	/// <summary>
	/// Hashes of layer-qualified animator state names, compared with
	/// GetCurrentAnimatorStateInfo(layer).nameHash. The right hand runs on layer 2 and the left
	/// hand on layer 1.
	/// </summary>
	private static int animRShoot = Animator.StringToHash("Right Hand.Shoot");
	private static int animRIdle = Animator.StringToHash("Right Hand.Idle");
	private static int animLShoot = Animator.StringToHash("Left Hand.Shoot");
	private static int animLIdle = Animator.StringToHash("Left Hand.Idle");
	/// <summary>
	/// Bool parameter hashes are computed once, so later SetBool calls skip the string lookup.
	/// </summary>
	private static int shootR = Animator.StringToHash("Shooting_R");
	private static int shootL = Animator.StringToHash("Shooting_L");
	private static int flying = Animator.StringToHash("Fly");
	private static int placeCircle = Animator.StringToHash("Circle");
	
	protected Animator animator;
	[HideInInspector]
	public statsController stats;
	
	protected Transform myTrans;
	protected tracker_gui tracker;
	protected pactScript pS;
	
	/// <summary>
	/// Multiplier on spell and pact power for each element, indexed like element_txt (0 fire
	/// through 7 quicksilver). Start raises it from skills and level.
	/// </summary>
	public float[] elementalAffinity = {1f,1f,1f,1f,1f,1f,1f,1f};
	[HideInInspector]
	public int[] mp_type = new int[5];
	[HideInInspector]
	public int[] mp_top = new int[8];
	[HideInInspector]
	public float[] maxPerStelae = {20f,20f,20f,20f,20f,20f,20f,20f};
	[HideInInspector]
	public float[] regenPerStelae = {1f,1f,1f,1f,1f,1f,1f,1f};
	[HideInInspector]
	public float[] spellElementPower = {1,1,1,1,1,1,1,1,};
	[HideInInspector]
	public float[] pactElementPower = {1,1,1,1,1,1,1,1,};
	/// <summary>
	/// Per-element pools. mp_regeneration adds mp_regen*0.5 every half second, so mp_regen is a
	/// per-second rate: a rate of 3 adds 1.5 per tick, clamped to max_mp.
	/// </summary>
	public float[] max_mp = new float[8];
	public float[] cur_mp = new float[8];
	public float[] mp_regen = new float[8];

	public Transform[] wpn = new Transform[2];
	/// <summary>
	/// Seconds of recharge left per hand slot, where 0 means ready. cast_timer is the mana already
	/// paid into each hand's spell, and a charging spell fires once that reaches the card's mp.
	/// </summary>
	public float[] CDtimer = new float[5];
	public float[] cast_timer = new float[2];
	[HideInInspector]
	public int[] activeSpell = {-1,-1};
	/// <summary>
	/// Time.time of each slot's last draw. chargeSpell recharges the earliest-drawn card first.
	/// </summary>
	protected float[] drawTime = new float[5];
	protected string[] element_txt = {"fire","water","air","earth","gold","wood","ether","quicksilver"};
	
	[HideInInspector]
	public int deckIdx;
	protected spell_script[] spells = new spell_script[2];
	/// <summary>
	/// Cost, element, casting time and cooldown of each slot, rebuilt by drawCard from the card id.
	/// </summary>
	protected spell[] hand = new spell[5];
	
	public pact[] army = new pact[6];
	public spellEnum[] _deck = new spellEnum[51];	// 50 cards at most, then none: a full deck ends too
	public spellEnum[] _hand = new spellEnum[5];
	public pactEnum[] _army = new pactEnum[6];
	
	public ParticleEmitter[] parts = new ParticleEmitter[2];
	/// <summary>
	/// Target picked on the second player's side as [side, group]. checkTarget reads it instead of
	/// tracker.unitSelected when this is the faction-1 caster in multiplayer.
	/// </summary>
	public int[] selectedTarget = new int[3];
	/// <summary>
	/// When not -1, this element receives all regeneration and gets its own parallel recharge track
	/// in chargeSpell.
	/// </summary>
	public int boostedElement = -1;
	/// <summary>
	/// Feat button cooldowns by use in this class: index 0 is the mana circle, 1 the pact boost and
	/// 2 the spell boost.
	/// </summary>
	public float[] featCooldown = {20f,40f,40f,20f};
	public float[] pactRacePower = {1f, 1f, 1f, 1f};
	/// <summary>
	/// Circles placed by this caster. They are used for placement spacing, the distance label and
	/// returnToManaCircle.
	/// </summary>
	public List<stelaeScript> manaCirlceList = new List<stelaeScript>();
	public float spellBoostMultiplier = 1.1f;
	public float pactBoostMultiplier = 1.1f;
	[HideInInspector]
	public int pactBoostMaxUse = 1;
	[HideInInspector]
	public int pactBoostUseLeft;
	
	[HideInInspector]
	public bool isAI;
	protected RaycastHit summonHit;
	private movement_control movement;
	private bool shifted;
	/// <summary>
	/// Circle placement state. shifted is set while in the mode. shiftFly is set once the 0.7 s
	/// lift ends and taps start placing. shiftedReady is set while a placement is pending and can
	/// still be cancelled.
	/// </summary>
	private bool shiftFly;
	private bool shiftedReady;
	protected bool rightHandTaken;
	private bool leftHandTaken;
	[HideInInspector]
	public bool spellBoosted;
	[HideInInspector]
	public bool pactBoosted;
	public ParticleSystem particles;
	public Xft.XffectComponent pactAltar;
	private Transform pactAltarTrans;
	/// <summary>
	/// Extra spell power factor. Each cascadeBuff adds cascadeBonus for 20 s, so overlapping buffs
	/// stack.
	/// </summary>
	private float cascadeMultiplier = 1f;
	
	//multiplayer
	private bool multiplayerSkip;
	private PhotonView netview;
	/// <summary>
	/// Looping charge sound per hand. trailCancel, trailFinish, endSpellTrail and OnDisable stop
	/// it.
	/// </summary>
	protected PlaySoundResult[] chargeSound = new PlaySoundResult[2];

	public SummonBonus summonBonus;
	public ManaAdjustment manaAdjustment;
	public SCProperty property;
	
	private invisFX[] portalFX;
	protected System.Text.StringBuilder sb;
	/// <summary>
	/// Set while checkStelae is showing the distance label, which makes Update keep refreshing it.
	/// </summary>
	private bool circleRangeText;
	
	public delegate void statsBoolHandler(statsController otherStat);
	public event statsBoolHandler newCircleEvent;
	public delegate void manaSpentHandler(spellcasting_script caster, int element, float amount);
	public event manaSpentHandler manaSpentEvent;
	public delegate void spellHandler(spell_script spellUsed);
	public event spellHandler spellCastedEvent;
	
	public spellChargingGfx[] scGFX = new spellChargingGfx[2];
	public spellcastingFX[] sxFX = new spellcastingFX[2];
	
	/// <summary>
	/// The order of steps matters. Components are fetched first, then mp_type is cleared, then
	/// affinity, artifacts and feats are applied. Only after that are the mana bars shown, the deck
	/// loaded and shuffled, the pacts loaded, and the spell executors created.
	/// </summary>
	protected virtual void Start () {
		// Resets the modifiers that artifacts and feats adjust below, so they start from neutral
		// values.
		isAI = false;
		property.silenced = 0;
		manaAdjustment.manaHosed = 0;
		boostedElement = -1;
		manaAdjustment.manaRegenFactor = 1f;
		manaAdjustment.cirManaRate = 1f;
		property.castingTimeFactor = 1f;
		property.castingTimeFactor = 1f;
		property.saveDifficulty = 1f;
		property.cirDistance = 50f;
		property.dualCasting = false;
		stats = GetComponent<statsController>();
		stats.spcasting = this;
		animator = GetComponent<Animator>();
		movement = GetComponent<movement_control>();
		myTrans = transform;
		tracker = tracker_gui.tracker;
		stats.unit_name = saveData.playerName;
		pactAltarTrans = pactAltar.transform;
		// Detached from the caster so the altar stays where pactBoostMode drops it.
		pactAltarTrans.parent = null;
		pactAltar.DeActive();
		// A faction-1 caster in multiplayer is treated as AI, which suppresses its hint texts and
		// hand UI updates.
		if(!GOM.multiplayer || stats.faction == 0){
			ShooterGameCamera.followPlayer(myTrans);
			tracker_gui.attachPlayer(myTrans, this);
		} else {
			isAI = true;
		}
		
		if(GOM.multiplayer && stats.faction == 1){
			multiplayerSkip = true;
		} else {
			multiplayerSkip = false;
		}
		
		// Bars start unused. Artifact and feat application below may assign elements to them.
		mp_type[0] = -1;
		mp_type[1] = -1;
		mp_type[2] = -1;
		mp_type[3] = -1;
		mp_type[4] = -1;
		
		// Test mode fills deck positions 0–39 with eight copies each of five spells and sets a
		// fixed army. loadDeck is skipped later so this deck survives.
		if(testing){
			for(int i = 0; i < 8; i++){
				_deck[i] = spellEnum.entangle;
			}
			for(int i = 8; i < 16; i++){
				_deck[i] = spellEnum.frostNova;
			}
			for(int i = 16; i < 24; i++){
				_deck[i] = spellEnum.petrify;
			}
			for(int i = 24; i < 32; i++){
				_deck[i] = spellEnum.sanctuary;
			}
			for(int i = 32; i < 40; i++){
				_deck[i] = spellEnum.aegisStela;
			}
			_army[0] = pactEnum.ghoul2;
			_army[1] = pactEnum.ghoul2;
			_army[2] = pactEnum.monk3;
			_army[3] = pactEnum.paladin;
			_army[4] = pactEnum.paladin;
			_army[5] = pactEnum.monk3;
		} 
		
		// Each escort quest adds one escorted follower to the caster's own group.
		for(int i = 0; i < saveData.quests.Count; i++){
			if(saveData.quests[i].type == questType.escort){
				addFollower("escorted");
			}
		}
		
		if(!GOM.multiplayer){ //Not multiplayer
			// If the eight skill points minus ten per level exceed 140, every element is set flat
			// to 0.6. Otherwise each element gains 0.02 per skill point and 0.05 per level above
			// 1. Example: skill 10 at level 3 gives 1 + 0.2 + 0.1 = 1.3.
			if(saveData.skills[0]+saveData.skills[1]+saveData.skills[2]+saveData.skills[3]+
				saveData.skills[4]+saveData.skills[5]+saveData.skills[6]+saveData.skills[7]-saveData.playerLevel*10 > 140){
				elementalAffinity = new float[] {0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f};
			} else {
				for(int i = 0; i < 8; i++){
					elementalAffinity[i] += saveData.skills[i]*0.02f + (saveData.playerLevel-1)*0.05f;
				}
			}
			
			// Every ability of every equipped artifact, across six slots, is applied to this
			// caster.
			for(int j = 0; j < 6; j++){	
				if(saveData.equippedArti[j] != null && saveData.equippedArti[j].ability.Count > 0){
					for(int k = 0; k < saveData.equippedArti[j].ability.Count; k++){
						artifactAbility aa = saveData.equippedArti[j].ability[k];
						aa.apply(this);
					}
				}
			}
			
			for(int j = 0; j < saveData.feat.Count; j++){
				feats.apply(saveData.feat[j], this);
			}
			// Only the first three feat cooldowns are shortened, each by featBonus.
			for(int j = 0; j < 3; j++){
				featCooldown[j] -= 1*saveData.featBonus;
			}
			
			// Each healthBonus point adds 100 to base, max and current HP at once. Each
			// resistBonus point adds 0.05 to that damage type's resistance.
			stats.baseHP = stats.max_hp = stats.cur_hp = stats.baseHP + 100f*saveData.healthBonus;
			for(int j = 0; j < 5; j++){
				stats.dmgResist[j] += 0.05f*saveData.resistBonus[j];
			}
			
			// Runs after artifacts and feats, so any bar they assigned is shown as active.
			for(int i = 0; i < 5; i++){
				if(mp_type[i] == -1){
					tracker.deactivateMana(i);
				} else{
					tracker.activateMana(i);
				}
			}
			if(!testing){
				loadDeck();
			}
			// The shuffle also runs in test mode.
			shuffleDeck();
			for(int i = 0; i < 6; i++){
				if(!testing){
					_army[i] = saveData.pactEquipped[i];
				}
				loadPact(i);
			}
			
			StartCoroutine(preloadPacts());
			
		} else { //Multiplayer
			// The faction-1 caster takes skills, abilities, feats and units from
			// GOM.opponentStats; the faction-0 caster uses the local save. On this machine
			// (playerFaction 0) the pacts of both sides are preloaded, and the opponent's summon
			// icons show as unknown.
			if(GOM.playerFaction == 0){
				if(stats.faction == 1){
					if(GOM.opponentStats.skill[0]+GOM.opponentStats.skill[1]+GOM.opponentStats.skill[2]+GOM.opponentStats.skill[3]+
						GOM.opponentStats.skill[4]+GOM.opponentStats.skill[5]+GOM.opponentStats.skill[6]+GOM.opponentStats.skill[7]-GOM.opponentStats.playerLevel*10 > 140){
						elementalAffinity = new float[] {0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f};
					} else {
						for(int i = 0; i < 8; i++){
							elementalAffinity[i] += GOM.opponentStats.skill[i]*0.02f + (GOM.opponentStats.playerLevel-1)*0.05f;
						}
					}
					
					for(int i = 0; i < GOM.opponentStats.abilities.Length; i++){
						GOM.opponentStats.abilities[i].apply(this);
					}
					
					for(int i = 0; i < GOM.opponentStats.featCount; i++){
						feats.apply(GOM.opponentStats.feats[i], this);
					}
					
					for(int i = 0; i < 6; i++){
						_army[i] = GOM.opponentStats.unit[i];
						loadPact(i);
					}
					StartCoroutine(preloadPacts(true));
					
					for(int i = 0; i < 5; i++){
						if(mp_type[i] == -1){
							tracker.deactivateFoeMana(i);
						} else {
							tracker.activateFoeMana(i, mp_type[i]);
						}
					}
					
				} else {
					if(saveData.skills[0]+saveData.skills[1]+saveData.skills[2]+saveData.skills[3]+
						saveData.skills[4]+saveData.skills[5]+saveData.skills[6]+saveData.skills[7]-saveData.playerLevel*10 > 140){
						elementalAffinity = new float[] {0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f};
					} else {
						for(int i = 0; i < 8; i++){
							elementalAffinity[i] += saveData.skills[i]*0.02f + (saveData.playerLevel-1)*0.05f;
						}
					}
					
					for(int j = 0; j < 6; j++){	
						if(saveData.equippedArti[j] != null && saveData.equippedArti[j].ability.Count > 0){
							for(int k = 0; k < saveData.equippedArti[j].ability.Count; k++){
								saveData.equippedArti[j].ability[k].apply(this);
							}
						}
					}
					
					for(int j = 0; j < saveData.feat.Count; j++){
						feats.apply(saveData.feat[j], this);
					}
					
					for(int i = 0; i < 5; i++){
						if(mp_type[i] == -1){
							tracker.deactivateMana(i);
						} else{
							tracker.activateMana(i);
						}
					}
					if(!testing){
						loadDeck();
					}
					shuffleDeck();
					for(int i = 0; i < 6; i++){
						_army[i] = saveData.pactEquipped[i];
						loadPact(i);
					}
					StartCoroutine(preloadPacts());
				}
				
			} else {
				if(stats.faction == 1){
					if(GOM.opponentStats.skill[0]+GOM.opponentStats.skill[1]+GOM.opponentStats.skill[2]+GOM.opponentStats.skill[3]+
						GOM.opponentStats.skill[4]+GOM.opponentStats.skill[5]+GOM.opponentStats.skill[6]+GOM.opponentStats.skill[7]-GOM.opponentStats.playerLevel*10 > 140){
						elementalAffinity = new float[] {0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f};
					} else {
						for(int i = 0; i < 8; i++){
							elementalAffinity[i] += GOM.opponentStats.skill[i]*0.02f + (GOM.opponentStats.playerLevel-1)*0.05f;
						}
					}
					
					for(int i = 0; i < GOM.opponentStats.abilities.Length; i++){
						GOM.opponentStats.abilities[i].apply(this);
					}
					
					for(int i = 0; i < GOM.opponentStats.featCount; i++){
						feats.apply(GOM.opponentStats.feats[i], this);
					}
					
					for(int i = 0; i < 6; i++){
						_army[i] = GOM.opponentStats.unit[i];
						loadPact(i);
						if(_army[i] != pactEnum.none){
							tracker_gui.readySummon(stats.faction, i+2, "unknown");
						}
					}
					
					for(int i = 0; i < 5; i++){
						if(mp_type[i] == -1){
							tracker.deactivateFoeMana(i);
						} else {
							tracker.activateFoeMana(i, mp_type[i]);
						}
					}
					
				} else {
					if(saveData.skills[0]+saveData.skills[1]+saveData.skills[2]+saveData.skills[3]+
						saveData.skills[4]+saveData.skills[5]+saveData.skills[6]+saveData.skills[7]-saveData.playerLevel*10 > 140){
						elementalAffinity = new float[] {0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f, 0.6f};
					} else {
						for(int i = 0; i < 8; i++){
							elementalAffinity[i] += saveData.skills[i]*0.02f + (saveData.playerLevel-1)*0.05f;
						}
					}
					
					for(int j = 0; j < 6; j++){	
						if(saveData.equippedArti[j] != null && saveData.equippedArti[j].ability.Count > 0){
							for(int k = 0; k < saveData.equippedArti[j].ability.Count; k++){
								saveData.equippedArti[j].ability[k].apply(this);
							}
						}
					}
					
					for(int j = 0; j < saveData.feat.Count; j++){
						feats.apply(saveData.feat[j], this);
					}
					
					for(int i = 0; i < 5; i++){
						if(mp_type[i] == -1){
							tracker.deactivateMana(i);
						} else{
							tracker.activateMana(i);
						}
					}
					if(!testing){
						loadDeck();
					}
					shuffleDeck();
					for(int i = 0; i < 6; i++){
						_army[i] = saveData.pactEquipped[i];
						loadPact(i);
						if(_army[i] != pactEnum.none){
							tracker_gui.readySummon(stats.faction, i+2, army[i].sprite);
						}
					}
				}
			}
		}
		
		// Opening hand: five draws, then CDtimer is zeroed so these cards are ready at once. Later
		// draws wait 20 s plus drawCardTimerAdd.
		if(!multiplayerSkip){
			for(int i = 0; i < 5; i++){
				drawCard(i);
				CDtimer[i] = 0.0f;
			}
		}
		// Regeneration runs only offline or on the machine with playerFaction 0. In multiplayer
		// that machine also streams each caster's pools to the other side every half second.
		if(!GOM.multiplayer || GOM.playerFaction == 0){
			InvokeRepeating("mp_regeneration", 0.5f, 0.5f);
			if(GOM.multiplayer){
				StartCoroutine(updateP2Mana());
			}
		}
		
		// Created after feats are applied, so dualCasting is known. Without it spells[1] stays
		// null, and initializeSpell and netSpell never start the left hand.
		spells[0] = gameObject.AddComponent<spell_script>();
		if(property.dualCasting){
			spells[1] = gameObject.AddComponent<spell_script>();
		}
		
		if(saveData.currentBattle.plot != battlePlot.none){
			GameObject go = new GameObject();
			go.AddComponent<battleStory>().setup(saveData.currentBattle.plot);
		}
		
		
		// sendMsg depends on netview, which is assigned only in multiplayer, here.
		if(GOM.multiplayer){
			netview = GetComponent<PhotonView>();
		}
	}
	
	/// <summary>
	/// Expands the saved deck's per-spell counts into card ids in id order (ids 1–160), writing at
	/// most 50 cards. Positions that stay unfilled keep none, which marks the end of the deck.
	/// Example: counts {3: 2, 7: 1} give 3, 3, 7.
	/// </summary>
	private void loadDeck(){
		int h = 0;
		for(int i = 1; i < 161; i++){
			if(saveData.deck[saveData.deckIdx].spellChosen[i] > 0){ 
				for(int j = 0; j < saveData.deck[saveData.deckIdx].spellChosen[i]; j++){ //sets deck
					_deck[h] = (spellEnum)i;
					h++;
					if(h == 50){
						return;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Copies the pact database entry for a slot. A none slot keeps whatever army already holds.
	/// </summary>
	public void loadPact(int idx){
		if(_army[idx] != pactEnum.none){
			army[idx] = pactDb.id[(int)_army[idx]];
		}
	}
	
	/// <summary>
	/// Turns on the portal feat and creates two dissolve effects, one for departure and one for
	/// arrival, which returnToManaCircle plays.
	/// </summary>
	public void enablePortal(){
		property.portal = true;
		portalFX = new invisFX[2];
		portalFX[0] = GOM.gfxInstD("dissolveFX", myTrans.position + stats.cc.center, myTrans.rotation).GetComponent<invisFX>();
		portalFX[1] = GOM.gfxInstD("dissolveFX", myTrans.position + stats.cc.center, myTrans.rotation).GetComponent<invisFX>();
	}

//spell hand **********************************************************************************************
	IEnumerator placingManaCircle(int idx){
		// Waits for the placing animation. A second tap during this wait clears shiftedReady
		// through cancelSpell, so nothing is placed. Otherwise the card's element sets the
		// circle's element, and the card is spent and redrawn.
		yield return new WaitForSeconds(0.8f);
		
		if(shiftedReady){ //check if skip placing manacircle
			if(GOM.multiplayer){
				sendMsg(spellcastingAction.addStelae, hand[idx].element);
			}
			addStelae(hand[idx].element);
			drawCard(idx); //Draw new card
			tracker_gui.tracker.featButton[0].StartCoroutine(tracker_gui.tracker.featButton[0].sleep(featCooldown[0])); //Start button cooldown
			
			//leave magic circle mode
			StartCoroutine(magicCircleMode(false));
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Returns the mana that can pay for an element. Under blood magic it is 20% of current HP;
	/// under lunaticDawn it is all eight pools summed; otherwise it is that element's pool.
	/// </summary>
	private float mpAvailable(int element){
		if(manaAdjustment.bloodMagic > 0){
			return (stats.cur_hp*0.2f);
		} else {
			if(property.lunaticDawn){
				return (cur_mp[0]+cur_mp[1]+cur_mp[2]+cur_mp[3]+cur_mp[4]+cur_mp[5]+cur_mp[6]+cur_mp[7]);
			} else {
				return (cur_mp[element]);
			}
		}
	}

	/// <summary>
	/// Entry point for tapping a hand slot. Tapping a slot that is casting, or tapping during a
	/// pending circle placement, cancels instead. Checks run in this order: empty slot, recharge,
	/// placement mode, silence, mana, target. The cast then goes to the free right hand, or to the
	/// left hand only with dualCasting.
	/// </summary>
	public void initializeSpell(int idx){
		if(shiftedReady || activeSpell[0] == idx || activeSpell[1] == idx){ //Cancel flying or spells if tapped again
			cancelSpell(idx);
			return;
		}
		
		if(hand[idx].id == spellEnum.none){
			return;
		}
		
		if(CDtimer[idx] > 0){
			// Shows charge progress as 100 − CDtimer/cooldown×100. Example: cooldown 20 with 5 s
			// left gives 75%.
			sb = new System.Text.StringBuilder(spellMethods.spellName(hand[idx].id)).Append(" is still charging up. (").Append((int)(100f-CDtimer[idx]/(float)hand[idx].cooldown*100f)).Append("%)");
			tracker_gui.text(sb);
			return;
		}
		// In placement mode a ready card places a circle of its element; it costs no mana and
		// skips the target check. Taps before shiftFly is set do nothing.
		if(shifted){
			if(shiftFly){
				if(GOM.multiplayer){
					sendMsg(spellcastingAction.placeManaCircle);
				}
				animator.SetBool(placeCircle, true);
				shiftedReady = true;
				StartCoroutine(placingManaCircle(idx));
				return;
			}
		} else {
			if(property.silenced > 0){
				sb = new System.Text.StringBuilder("You are unable to cast spell right now.");
				tracker_gui.text(sb);
				return;
			}
			
			if(hand[idx].mp > mpAvailable(hand[idx].element)){
				sb = new System.Text.StringBuilder(spellMethods.spellName(hand[idx].id)).Append(" requires ").Append((int)hand[idx].mp)
					.Append(' ').Append(element_txt[hand[idx].element]).Append(" mana to cast.");
				tracker_gui.text(sb);
				return;
			}
			
			if(!checkTarget(spellMethods.spellTargeting(hand[idx].id))){
				return;
			}
			
			// The right hand is preferred. Its layer weight goes to 1 so the shoot animation shows
			// over the base layer.
			if(activeSpell[0] == -1 && !rightHandTaken){
				rightHandTaken = true;
				animator.SetLayerWeight(2, 1);
				animator.SetBool(shootR, true);
				activeSpell[0] = idx;
				cast_timer[0] = 0;
				
				// On the second player's machine the own caster only asks the host. activeSpell
				// stays set until the host answers with startCasting or refuseP2Spell.
				if(GOM.multiplayer && GOM.playerFaction == 1 && stats.faction == 0){ //Send to player 2
					sendMsg(spellcastingAction.p2RequestCastSpell, 0, idx, hand[idx].id);
					return;
				}
				// A casting_time of -1 skips the casting announcement.
				if(hand[idx].casting_time != -1){
					sb = new System.Text.StringBuilder(stats.unit_name).Append(" is casting ").Append(spellMethods.spellName(hand[idx].id)).Append(".");
					tracker_gui.text(sb);
					if(GOM.multiplayer && GOM.playerFaction == 0 && stats.faction == 0){
						sendMsg(spellcastingAction.p2Text, "Opponent is casting "+spellMethods.spellName(hand[idx].id)+".");
					}
				}
				StartCoroutine(rightSpell());
				return;
				
			} else if(!property.dualCasting){ //no dual casting feat
				return;
			} else if(activeSpell[1] == -1 && !leftHandTaken){
				leftHandTaken = true;
				animator.SetLayerWeight(1, 1);
				animator.SetBool(shootL, true);
				activeSpell[1] = idx;
				cast_timer[1] = 0;
				
				if(GOM.multiplayer && GOM.playerFaction == 1 && stats.faction == 0){ //Send to player 2
					sendMsg(spellcastingAction.p2RequestCastSpell, 1, idx, hand[idx].id);
					return;
				}
				if(hand[idx].casting_time != -1){
					sb = new System.Text.StringBuilder(stats.unit_name).Append(" is casting ").Append(spellMethods.spellName(hand[idx].id)).Append(".");
					tracker_gui.text(sb);
					if(GOM.multiplayer && GOM.playerFaction == 0 && stats.faction == 0){
						sendMsg(spellcastingAction.p2Text, "Opponent is casting "+spellMethods.spellName(hand[idx].id)+".");
					}
				}
				StartCoroutine(leftSpell());
				return;
			}
		}
	}
	
	/// <summary>
	/// Runs on the host for a cast request from the second player. Every failed check answers
	/// refuseP2Spell, so the requesting machine frees its hand. A short-mana failure also sends a
	/// text.
	/// </summary>
	private void netSpell(int hnd, int idx){
		if(hnd != 0 && !property.dualCasting){
			rejectSpell(hnd);
			return;
		}
		
		if(property.silenced > 0){
			rejectSpell(hnd);
			return;
		}
		
		if(hand[idx].id == spellEnum.none){
			rejectSpell(hnd);
			return;
		}
		
		if(hand[idx].mp > mpAvailable(hand[idx].element)){
			sendMsg(spellcastingAction.p2Text, "Not enough mana");
			rejectSpell(hnd);
			return;
		}
		
		if(!checkTarget(spellMethods.spellTargeting(hand[idx].id))){
			rejectSpell(hnd);
			return;
		}
		
		if(hnd == 0){
			if(activeSpell[0] == -1 && !rightHandTaken){
				rightHandTaken = true;
				animator.SetLayerWeight(2, 1);
				animator.SetBool(shootR, true);
				activeSpell[0] = idx;
				cast_timer[0] = 0;
				if(hand[idx].casting_time != -1){
					sb = new System.Text.StringBuilder("Opponent is casting ").Append(spellMethods.spellName(hand[idx].id)).Append(".");
					tracker_gui.text(sb);
					sendMsg(spellcastingAction.p2Text, "Player is casting "+spellMethods.spellName(hand[idx].id)+".");
				}
				// Shows the crosshair on the host for the target the second player picked, when
				// the spell needs one.
				if(spellMethods.spellTargeting(hand[activeSpell[0]].id) != targeting.none){
					tracker.showTarget(0, selectedTarget[0],selectedTarget[1]);
				}
				StartCoroutine(rightSpell());
				return;
			}
			rejectSpell(hnd);
		} else {
			if(activeSpell[1] == -1 && !leftHandTaken){
				leftHandTaken = true;
				animator.SetLayerWeight(1, 1);
				animator.SetBool(shootL, true);
				activeSpell[1] = idx;
				cast_timer[1] = 0;
				if(hand[idx].casting_time != -1){
					sb = new System.Text.StringBuilder("Opponent is casting ").Append(spellMethods.spellName(hand[idx].id)).Append(".");
					tracker_gui.text(sb);
					sendMsg(spellcastingAction.p2Text, "Player is casting "+spellMethods.spellName(hand[idx].id)+".");
				}
				if(spellMethods.spellTargeting(hand[activeSpell[1]].id) != targeting.none){
					tracker.showTarget(1, selectedTarget[0],selectedTarget[1]);
				}
				StartCoroutine(leftSpell());
				return;
			}
			rejectSpell(hnd);
		}
	}
	
	private void rejectSpell(int hnd){
		sendMsg(spellcastingAction.refuseP2Spell, hnd);
	}

	/// <summary>
	/// Drives a right-hand cast. It waits for the shoot animation, then either fires at once or
	/// charges mana frame by frame. It leaves activeSpell set, because finishing the spell goes
	/// through finishSpell.
	/// </summary>
	IEnumerator rightSpell(){
		if(stats.faction == 0){
			tracker.spellActivate(0, activeSpell[0]);
		}
		
		if(GOM.multiplayer){
			sendMsg(spellcastingAction.startCasting, 0, activeSpell[0], !(spellMethods.spellTargeting(hand[activeSpell[0]].id) == targeting.none));
		}
		
		// Waits until layer 2 reaches the shoot state, or until the cast is cancelled in the
		// meantime.
		while(animator.GetCurrentAnimatorStateInfo(2).nameHash != animRShoot && activeSpell[0] != -1){
			yield return null;
		}
	
		if(activeSpell[0] != -1){
			// A zero casting time, or a zero factor, fires at once. The target is re-checked and
			// the full cost is paid in one call.
			if(hand[activeSpell[0]].casting_time*property.castingTimeFactor == 0){ //instantcast
				if(!checkTarget(spellMethods.spellTargeting(hand[activeSpell[0]].id))){
					cancelSpell(activeSpell[0]);
				}
				if(activeSpell[0] != -1 && !spendMana(hand[activeSpell[0]].element, hand[activeSpell[0]].mp)){
					cancelSpell(activeSpell[0]);
				}
				if(activeSpell[0] != -1){
					// Power is element power × affinity × boost × cascade. Example: 1 × 1.3 × 1.1
					// × 1 = 1.43. The save-difficulty value scales with the card's cost.
					spells[0].setup(hand[activeSpell[0]].id, this, 0, tracker, hand[activeSpell[0]].mp*property.saveDifficulty, 
					spellElementPower[hand[activeSpell[0]].element]*elementalAffinity[hand[activeSpell[0]].element]*
					(spellBoosted?spellBoostMultiplier:1f)*cascadeMultiplier);
					// The next right-hand cast uses up a boost. spellBoostMode toggles it off, and
					// on the local side the boost button's cooldown starts.
					if(spellBoosted){
						if(stats.faction == 0){
							tracker_gui.tracker.featButton[2].StartCoroutine(tracker_gui.tracker.featButton[2].sleep(featCooldown[2]));
						}
						StartCoroutine(spellBoostMode());
					}
					//No need to clear activeSpell[0] cause spell is already casted
				}
			} else { //charging spell
			
				trailStart(0);
				while(activeSpell[0] != -1 && cast_timer[0] < hand[activeSpell[0]].mp){
					// Pays mp/(casting_time × factor) per second, with the factor floored at 0.05.
					// Example: mp 30, casting_time 2, factor 1 pays 15 per second and fires after
					// 2 s; a factor of 0.5 fires after 1 s.
					spendMana(hand[activeSpell[0]].element,  hand[activeSpell[0]].mp/(hand[activeSpell[0]].casting_time*Mathf.Max(0.05f, property.castingTimeFactor))*Time.deltaTime,0);
					
					// Every fifth frame it re-checks the target and cancels if the pool can't
					// cover the unpaid rest, allowing 0.5 of slack.
					if(Time.frameCount%5 == 0 && activeSpell[0] != -1){
						if(!checkTarget(spellMethods.spellTargeting(hand[activeSpell[0]].id))){
							cancelSpell(activeSpell[0]);
						}
						if(activeSpell[0] != -1 && mpAvailable(hand[activeSpell[0]].element) < hand[activeSpell[0]].mp-cast_timer[0]-0.5f){
							if(GOM.multiplayer && stats.faction == 1){
								sendMsg(spellcastingAction.p2Text, "Out of mana.");
							} else {
								tracker_gui.text(sb = new System.Text.StringBuilder("Out of Mana."));
							}					
							cancelSpell(activeSpell[0]);
						}
					} 
					yield return null;
				}
				if(activeSpell[0] != -1){
					spells[0].setup(hand[activeSpell[0]].id, this, 0, tracker, hand[activeSpell[0]].mp*property.saveDifficulty, 
					spellElementPower[hand[activeSpell[0]].element]*elementalAffinity[hand[activeSpell[0]].element]*(spellBoosted?spellBoostMultiplier:1f)*cascadeMultiplier);
					if(spellBoosted){
						if(stats.faction == 0){
							tracker_gui.tracker.featButton[2].StartCoroutine(tracker_gui.tracker.featButton[2].sleep(featCooldown[2]));
						}
						StartCoroutine(spellBoostMode());
					} 
					
						//No need to clear activeSpell[0] cause spell is already casted
				}
			}
		}
		yield return null;
	}
	
	/// <summary>
	/// Lowers the right arm unless a spell boost keeps it raised. The layer weight is dropped only
	/// if nothing retook the hand while the idle transition ran.
	/// </summary>
	IEnumerator rightHandDown(){
		rightHandTaken = false;
		if(!spellBoosted){
			animator.SetBool(shootR, false);
			while(animator.GetCurrentAnimatorStateInfo(2).nameHash != animRIdle){
				yield return null;
			}
			if(!rightHandTaken && !spellBoosted){
				animator.SetLayerWeight(2, 0);
			}
		}
	}
	
	/// <summary>
	/// Same flow as rightSpell on layer 1 with spells[1]. Its power omits the spell boost factor,
	/// and it never toggles the boost.
	/// </summary>
	IEnumerator leftSpell(){
		if(stats.faction == 0){
			tracker.spellActivate(1, activeSpell[1]);
		}
		
		if(GOM.multiplayer){
			sendMsg(spellcastingAction.startCasting, 1, activeSpell[1], !(spellMethods.spellTargeting(hand[activeSpell[1]].id) == targeting.none));
		}
		
		while(animator.GetCurrentAnimatorStateInfo(1).nameHash != animLShoot && activeSpell[1] != -1){
			yield return null;
		}
		
		if(activeSpell[1] != -1){
			if(hand[activeSpell[1]].casting_time*property.castingTimeFactor == 0){ //instantcast
				if(!checkTarget(spellMethods.spellTargeting(hand[activeSpell[1]].id))){
					cancelSpell(activeSpell[1]);
				}
				if(activeSpell[1] != -1 && !spendMana(hand[activeSpell[1]].element, hand[activeSpell[1]].mp)){
					cancelSpell(activeSpell[1]);
				}
				if(activeSpell[1] != -1){
					spells[1].setup(hand[activeSpell[1]].id, this, 1, tracker, hand[activeSpell[1]].mp*property.saveDifficulty,
					spellElementPower[hand[activeSpell[1]].element]*elementalAffinity[hand[activeSpell[1]].element]*cascadeMultiplier);
				}
			} else { //charging spell
				
				trailStart(1);
				while(activeSpell[1] != -1 && cast_timer[1] < hand[activeSpell[1]].mp){
					spendMana(hand[activeSpell[1]].element,  hand[activeSpell[1]].mp/(hand[activeSpell[1]].casting_time*Mathf.Max(0.05f, property.castingTimeFactor))*Time.deltaTime,1);
					
					if(Time.frameCount%5 == 0 && activeSpell[1] != -1){
						if(!checkTarget(spellMethods.spellTargeting(hand[activeSpell[1]].id))){
							cancelSpell(activeSpell[1]);
						}
						if(activeSpell[1] != -1 && mpAvailable(hand[activeSpell[1]].element) < hand[activeSpell[1]].mp-cast_timer[1]-0.5f){
							if(GOM.multiplayer && stats.faction == 1){
								sendMsg(spellcastingAction.p2Text, "Out of mana.");
							} else {
								tracker_gui.text(sb = new System.Text.StringBuilder("Out of Mana."));
							}	
							cancelSpell(activeSpell[1]);
						}
					} 
					yield return null;
				}
				if(activeSpell[1] != -1){
					spells[1].setup(hand[activeSpell[1]].id, this, 1, tracker, hand[activeSpell[1]].mp*property.saveDifficulty,
					spellElementPower[hand[activeSpell[1]].element]*elementalAffinity[hand[activeSpell[1]].element]*cascadeMultiplier);
					
						//No need to clear activeSpell[1] cause spell is already casted
				}
			}
		}
		yield return null;
	}
	
	/// <summary>
	/// Lowers the left arm. The layer weight is cleared only if the hand was not retaken during the
	/// transition.
	/// </summary>
	IEnumerator leftHandDown(){
		leftHandTaken = false;
		animator.SetBool(shootL, false);
		while(animator.GetCurrentAnimatorStateInfo(1).nameHash != animLIdle){
			yield return null;
		}
		if(!leftHandTaken){
			animator.SetLayerWeight(1, 0);
		}
	}
	
	/// <summary>
	/// The equal share each remaining type would hold after paying is (mSum − amount)/count.
	/// Returns the first type whose pool is below that share, or -1.
	/// </summary>
	int belowAverage(ref List<int> mType, float mSum, float amount){
		amount = ((mSum-amount)*divideBy(mType.Count));
		foreach(int i in mType){
			if(cur_mp[i] < amount) return i;
		}
		return -1;
	}
	
	/// <summary>
	/// Returns 1/i for i from 1 to 8, and 1 for any other value, including 0.
	/// </summary>
	float divideBy(int i){
		switch(i){
			case 1: return 1;
			case 2: return 0.5f;
			case 3: return (1/3f);
			case 4: return 0.25f;
			case 5: return 0.2f;
			case 6: return (1/6f);
			case 7: return (1/7f);
			case 8: return 0.125f;
			
		}
		return 1;
	}
	
	/// <summary>
	/// Pays a cost from the pool mpAvailable describes. Blood magic always succeeds and costs five
	/// HP per mana point instead. Otherwise payment fails when the pool plus 0.5 is short.
	/// </summary>
	public virtual bool spendMana(int element, float amount){
		if(manaAdjustment.bloodMagic > 0){
			stats.loseLife(stats, (amount*5));
			if(manaSpentEvent != null) manaSpentEvent.Invoke(this, element, amount);
			return true;
		} else {
			if(mpAvailable(element)+0.5f < amount){
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Out of Mana."));
				}
				tracker.updateMana();
				return false;
			}
		
			// Levels the pools that still hold mana. Types below the equal post-payment share are
			// dropped and keep what they have; the rest are set to that share. Example: 10, 2 and
			// 6 paying 6 gives share 4, drops the 2, recomputes (16−6)/2 = 5, leaving 5, 2, 5.
			if(property.lunaticDawn){ //divide mana cost by available mana types
				List<int> mType = new List<int>();
				float mSum = 0;
				for(int i = 0; i < 8; i++){
					if(cur_mp[i] > 0){
						mType.Add(i);
						mSum += cur_mp[i];
					}
				}
				int l;
				while((l = belowAverage(ref mType, mSum, amount)) != -1){
					mSum -= cur_mp[l];
					mType.Remove(l);
				}
				float left = ((mSum-amount)*divideBy(mType.Count));
				foreach(int i in mType){
					cur_mp[i] = left;
				}
			} else {
				cur_mp[element] -= amount;
			}
		}
		
		if(manaSpentEvent != null) manaSpentEvent.Invoke(this, element, amount);
		tracker.updateMana();
		return true;
	}
	
	/// <summary>
	/// Same as spendMana, but it also adds the amount to cast_timer[idx], which is how a charging
	/// spell tracks progress.
	/// </summary>
	public bool spendMana(int element, float amount, int idx){
		if(manaAdjustment.bloodMagic > 0){
			stats.loseLife(stats, (amount*5));
			cast_timer[idx] += amount;
			if(manaSpentEvent != null) manaSpentEvent.Invoke(this, element, amount);
			return true;
		} else {
		
			if(mpAvailable(element)+0.5f < amount){
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Out of Mana."));
				}
				tracker.updateMana();
				return false;
			}
			
			if(property.lunaticDawn){ //divide mana cost by available mana types
				List<int> mType = new List<int>();
				float mSum = 0;
				for(int i = 0; i < 8; i++){
					if(cur_mp[i] > 0){
						mType.Add(i);
						mSum += cur_mp[i];
					}
				}
				int l;
				while((l = belowAverage(ref mType, mSum, amount)) != -1){
					mSum -= cur_mp[l];
					mType.Remove(l);
				}
				float left = ((mSum-amount)*divideBy(mType.Count));
				foreach(int i in mType){
					cur_mp[i] = left;
				}
			} else {
				cur_mp[element] -= amount;
			}
		}
		cast_timer[idx] += amount;
		tracker.updateMana();
		if(manaSpentEvent != null) manaSpentEvent.Invoke(this, element, amount);
		return true;
	}
	
	/// <summary>
	/// Handles both cancelling a circle placement and cancelling a spell. On the second player's
	/// machine it asks the host to cancel and returns before stopping the trail. On the host it
	/// tells the other side to free the hand, or hides the crosshair for the faction-1 caster.
	/// </summary>
	public virtual void cancelSpell(int idx){
		if(shiftedReady){
			shiftedReady = false;
			animator.SetBool(placeCircle, false);
		}
		tracker.spellDeactivate(idx);
		if(activeSpell[0] == idx){
			StartCoroutine(rightHandDown()); // will be ignored if spellBoosted is on
			activeSpell[0] = -1;
			if(GOM.playerFaction == 1 && stats.faction == 0){
				sendMsg(spellcastingAction.p2RequestCancelSpell, idx);
				return;
			}
			if(GOM.multiplayer && GOM.playerFaction == 0){
				if(stats.faction == 0){
					sendMsg(spellcastingAction.refuseP2Spell, 0);
				} else {
					tracker.hideCrosshair(0);
				}
			} 
			trailCancel(0);
		} 
		
		// Without dualCasting the left hand is never in use, so there is nothing more to cancel.
		if(!property.dualCasting)
			return;
		
		if(activeSpell[1] == idx){
			StartCoroutine(leftHandDown());
			activeSpell[1] = -1;
			if(GOM.playerFaction == 1 && stats.faction == 0){
				sendMsg(spellcastingAction.p2RequestCancelSpell, idx);
				return;
			}
			if(GOM.multiplayer && GOM.playerFaction == 0){
				if(stats.faction == 0){
					sendMsg(spellcastingAction.refuseP2Spell, 1);
				} else {
					tracker.hideCrosshair(1);
				}
			} 
			trailCancel(1);
		}
	}
	
	/// <summary>
	/// Ends the hand's cast without drawing a replacement, so the card stays in its slot.
	/// </summary>
	public virtual void interruptSpell(int idx){ //Interrupted spell will only be hand[activeSpell[0]] and hand[activeSpell[1]]
		trailFinish(idx);
		if(idx == 0){
			StartCoroutine(rightHandDown()); // will be ignored if spellBoosted is on
		}
		if(idx == 1){
			StartCoroutine(leftHandDown());
		}
		
		activeSpell[idx] = -1;
		if(GOM.multiplayer && GOM.playerFaction == 0){
			sendMsg(spellcastingAction.refuseP2Spell, idx);
			if(stats.faction == 1){
				tracker.hideCrosshair(idx);
			}
		} 
	}
	
	/// <summary>
	/// Draws the replacement before clearing activeSpell, because the slot index to refill is read
	/// from it.
	/// </summary>
	public virtual void finishSpell(int idx){ //finished casting spell
		trailFinish(idx);
		tracker.spellDeactivate(activeSpell[idx]);
		if(idx == 0){
			StartCoroutine(rightHandDown()); // will be ignored if spellBoosted is on
		}
		if(idx == 1){
			StartCoroutine(leftHandDown());
		}
		drawCard(activeSpell[idx]); //Draw new card
		activeSpell[idx] = -1;
		if(GOM.multiplayer && GOM.playerFaction == 0){
			sendMsg(spellcastingAction.refuseP2Spell, idx);
			if(stats.faction == 1){
				tracker.hideCrosshair(idx);
			}
		} 
	}
	
	/// <summary>
	/// Starts the charge effect in the spell's element colour and a looping sound that follows the
	/// caster. The host also tells the other machine to show the same trail.
	/// </summary>
	private void trailStart(int idx){
		sxFX[idx].switchON(spellMethods.spellElement(hand[activeSpell[idx]].id));
		chargeSound[idx] = MasterAudio.PlaySound3DFollowTransform("chargeSpell", myTrans);
		if(GOM.multiplayer && GOM.playerFaction == 0){
			sendMsg(spellcastingAction.startSpellTrail, idx, spellMethods.spellElement(hand[activeSpell[idx]].id));
		}
	}
	
	private void trailCancel(int idx){
		sxFX[idx].switchOFF();
		if(chargeSound[idx] != null){
			chargeSound[idx].ActingVariation.Stop();
			chargeSound[idx] = null;
		}
		if(GOM.multiplayer && GOM.playerFaction == 0){
			sendMsg(spellcastingAction.endSpellTrail, idx);
		}
	}
	
	private void trailFinish(int idx){
		sxFX[idx].switchOFF();
		if(chargeSound[idx] != null){
			chargeSound[idx].ActingVariation.Stop();
			chargeSound[idx] = null;
		}
		if(GOM.multiplayer && GOM.playerFaction == 0){
			sendMsg(spellcastingAction.endSpellTrail, idx);
		}
	}
	
	/// <summary>
	/// Emits both particle emitters for 0.1 s with a blast sound, mirrored to the other machine by
	/// the host.
	/// </summary>
	public IEnumerator gfxSpellFinish(){
		if(GOM.multiplayer && GOM.playerFaction == 0){
			sendMsg(spellcastingAction.finishGFX);
		}
		MasterAudio.PlaySound3DAtTransformAndForget("blast1", myTrans);
		
		parts[0].emit = true;
		parts[1].emit = true;
		yield return new WaitForSeconds(0.1f);
		parts[0].emit = false;
		parts[1].emit = false;
	}
	
	/// <summary>
	/// Toggles the spell boost. Turning it on needs a free right hand; the arm is raised and the
	/// glow appears after 0.2 s. Turning it off lowers the arm only if no spell holds the hand.
	/// Each change is sent to the other machine.
	/// </summary>
	IEnumerator spellBoostMode(){
		if(!spellBoosted){
			if(!rightHandTaken){
				animator.SetLayerWeight(2, 1);
				animator.SetBool(shootR, true);
				spellBoosted = true;
				yield return new WaitForSeconds(0.2f);
				scGFX[0].toggle(true);
				if(GOM.multiplayer){
					sendMsg(spellcastingAction.spellBoost, true);
				}
			}
		} else {
			spellBoosted = false;
			scGFX[0].toggle(false);
			if(!rightHandTaken){
				animator.SetBool(shootR, false);
				while(animator.GetCurrentAnimatorStateInfo(2).nameHash != animRIdle){
					yield return null;
				}
				if(!rightHandTaken && !spellBoosted){ //Double check
					animator.SetLayerWeight(2, 0);
				}
			}
			if(GOM.multiplayer){
				sendMsg(spellcastingAction.spellBoost, false);
			}
		}
		yield return null;
	}
	
	/// <summary>
	/// Copy for the spellBoost message: it sets the state directly without re-sending it.
	/// </summary>
	IEnumerator spellBoostMode(bool on){
		if(on){
			animator.SetLayerWeight(2, 1);
			animator.SetBool(shootR, true);
			spellBoosted = true;
			yield return new WaitForSeconds(0.2f);
			scGFX[0].toggle(true);
		} else {
			spellBoosted = false;
			scGFX[0].toggle(false);
			if(!rightHandTaken){
				animator.SetBool(shootR, false);
				while(animator.GetCurrentAnimatorStateInfo(2).nameHash != animRIdle){
					yield return null;
				}
				if(!rightHandTaken && !spellBoosted){ //Double check
					animator.SetLayerWeight(2, 0);
				}
			}
		}
		yield return null;
	}
	
	/// <summary>
	/// Drops the pact altar 4 units ahead of the caster. A downward ray from 30 units up, 50 units
	/// long, hits layer 13 only; on a miss the altar goes to the flat point ahead. Repeat calls
	/// while boosted do nothing.
	/// </summary>
	IEnumerator pactBoostMode(){
		if(!pactBoosted){
			pactBoosted = true;
			pactBoostUseLeft = pactBoostMaxUse;
			if(Physics.Raycast(myTrans.position+myTrans.forward*4+Vector3.up*30, -Vector3.up, out summonHit, 50f, 1<<13)){
				pactAltarTrans.position = summonHit.point;
			} else {
				pactAltarTrans.position = myTrans.position+myTrans.forward*4;
			}
			pactAltar.Active();
			MasterAudio.PlaySound3DAtTransformAndForget("drop", myTrans);
			if(GOM.multiplayer && stats.faction == 0){
				sendMsg(spellcastingAction.pactBoost);
			}
		}
		
		yield return null;
	}
	
	
	/// <summary>
	/// Lets the host push changed stats to the other machine; it does nothing offline or on the
	/// second player's machine. Each argument list matches what the matching ssAction case reads.
	/// </summary>
	public void updateStats(spellcastingAction msgtype){
		if(!GOM.multiplayer || GOM.playerFaction == 1){
			return;
		} 
		switch(msgtype){
			case spellcastingAction.updateSpElemPower:
				sendMsg(msgtype, spellElementPower[0],spellElementPower[1],spellElementPower[2],spellElementPower[3],spellElementPower[4],spellElementPower[5],spellElementPower[6],spellElementPower[7]);
				break;
			case spellcastingAction.updateCastTime:
				sendMsg(msgtype, property.castingTimeFactor);
				break;
			case spellcastingAction.updateAddMPCost:
				sendMsg(msgtype, manaAdjustment.additionalManaCost);
				break;
			case spellcastingAction.updateSpellRecharge:
				sendMsg(msgtype, property.castingTimeFactor);
				break;
			case spellcastingAction.updateBloodMagic:
				sendMsg(msgtype, manaAdjustment.bloodMagic);
				break;
			case spellcastingAction.updateDrawTimer:
				sendMsg(msgtype, property.drawCardTimerAdd);
				break;
		}
	}
	
	
	/// <summary>
	/// Sends to every other client as a buffered Photon RPC, so later joiners also receive it.
	/// Argument types must match the casts in ssAction.
	/// </summary>
	public void sendMsg(spellcastingAction msgtype, params object[] args){
		netview.RPC("ssAction", PhotonTargets.OthersBuffered, (int)msgtype, args);
	}
	
	/// <summary>
	/// Receives every message sendMsg produces. Most cases replay an action on this machine's copy
	/// of the caster; index arguments are bounds-checked where they pick a hand or slot.
	/// </summary>
	[RPC]
	public void ssAction(int actionType, object[] args){
		switch((spellcastingAction)actionType){
			case spellcastingAction.beginPlaceManaCircle:
				movement.standGround();
				particles.emissionRate = 5;
				MasterAudio.PlaySound3DAtTransformAndForget("gush", myTrans, 1f, 1f, 0.5f);
				animator.SetBool(flying, true);
				animator.SetBool(placeCircle, false);
				stats.rooted = true;
				break;
				
			case spellcastingAction.placeManaCircle:
				animator.SetBool(placeCircle, true);
				MasterAudio.PlaySound3DAtTransformAndForget("drop", myTrans);
				break;
				
			case spellcastingAction.addStelae:
				addStelae((int)args[0]);
				break;
				
			case spellcastingAction.finishPlaceManaCircle:
				particles.emissionRate = 0;
				animator.SetBool(flying, false);
				stats.rooted = false;
				break;
				
			// Runs on the host for the second player's summon request, using the validating
			// faction-1 summon path.
			case spellcastingAction.p2RequestSummon: //Only player 1 receive
				if(!inRange((int)args[0], army.Length)){
					break;
				}
				StartCoroutine(p2summonCoroutine((int)args[0]));
				break;
				
			case spellcastingAction.summonP2Unit: //Opponent summons
				if(!inRange((int)args[0], army.Length)){
					break;
				}
				StartCoroutine(summonCoroutine((int)args[0]));
				break;
				
			// The host's own summon, replayed here as the opponent's summon.
			case spellcastingAction.summonP1Unit: //Opponent summons
				if(!inRange((int)args[0], army.Length)){
					break;
				}
				StartCoroutine(p2summonCoroutine((int)args[0]));
				break;
				
			case spellcastingAction.p2Text:
				tracker_gui.text(sb = new System.Text.StringBuilder((string)args[0]));
				break;
				
			// Unpacks eight current then eight max values. The faction-1 view shows each active
			// bar as current/max.
			case spellcastingAction.updateMana:
				cur_mp[0] = (float)args[0]; cur_mp[1] = (float)args[1]; cur_mp[2] = (float)args[2]; cur_mp[3] = (float)args[3];
				cur_mp[4] = (float)args[4]; cur_mp[5] = (float)args[5]; cur_mp[6] = (float)args[6]; cur_mp[7] = (float)args[7];
				max_mp[0] = (float)args[8]; max_mp[1] = (float)args[9]; max_mp[2] = (float)args[10]; max_mp[3] = (float)args[11];
				max_mp[4] = (float)args[12]; max_mp[5] = (float)args[13]; max_mp[6] = (float)args[14]; max_mp[7] = (float)args[15];
				if(stats.faction == 0){
					tracker.updateMana();
				} else {
					for(int i = 0; i < 5; i++){
						if(mp_type[i] != -1){
							tracker.foeManaSprite[i].setValue(cur_mp[mp_type[i]]/(float)max_mp[mp_type[i]]);
						}
					}
				}
				break;
				
			case spellcastingAction.p2TargetSelect:
				selectedTarget[0] = (int)args[0];
				selectedTarget[1] = (int)args[1];
				break;
				
			case spellcastingAction.pactBoost:
				StartCoroutine(pactBoostMode());
				break;
				
			case spellcastingAction.spellBoost:
				StartCoroutine(spellBoostMode((bool)args[0]));
				break;
				
			// The request carries hand, slot and spell id. The card is written into the host's
			// copy of the hand before netSpell validates it.
			case spellcastingAction.p2RequestCastSpell: //Only host receive
				{
					int reqHand = (int)args[0];
					int reqSlot = (int)args[1];
					if(!inRange(reqHand, activeSpell.Length)){
						break;
					}
					if(!inRange(reqSlot, hand.Length) || !System.Enum.IsDefined(typeof(spellEnum), (spellEnum)((int)args[2]))){
						rejectSpell(reqHand);
						break;
					}
					drawCard(reqSlot, (spellEnum)((int)args[2])); 
					netSpell(reqHand, reqSlot);
				}
				break;
				
			case spellcastingAction.p2RequestCancelSpell: //Only host receive
				if(!inRange((int)args[0], hand.Length)){
					break;
				}
				cancelSpell((int)args[0]);
				break;
				
			// Frees the named hand after a refusal or at the end of a cast, lowers the arm and, on
			// the faction-1 view, hides the crosshair.
			case spellcastingAction.refuseP2Spell:
				if(stats.faction == 0 && activeSpell[(int)args[0]] != -1){
					tracker.spellDeactivate(activeSpell[(int)args[0]]);
				}
				if((int)args[0] == 0){
					activeSpell[0] = -1;
					StartCoroutine(rightHandDown());
					if(stats.faction == 1){
						tracker.hideCrosshair(0);
					}
				} else {
					activeSpell[1] = -1; 
					StartCoroutine(leftHandDown());
					if(stats.faction == 1){
						tracker.hideCrosshair(1);
					}
				}
				break;
				
			case spellcastingAction.startSpellTrail:
				sxFX[(int)args[0]].switchON((int)args[1]);
				chargeSound[(int)args[0]] = MasterAudio.PlaySound3DFollowTransform("chargeSpell", myTrans);
				break;
				
			case spellcastingAction.endSpellTrail:
				sxFX[(int)args[0]].switchOFF();
				if(chargeSound[(int)args[0]] != null){
					chargeSound[(int)args[0]].ActingVariation.Stop();
					chargeSound[(int)args[0]] = null;
				}
				break;
				
			case spellcastingAction.refillDraw:
				drawCard((int)args[0]);
				break;
				
			case spellcastingAction.cantrip:
				CDtimer[(int)args[0]] = 0;
				break;
				
			// Mirrors the start of a cast: the hand is marked taken and the arm raised. The own
			// caster lights its hand UI, and the opponent's view shows the target when one is
			// needed.
			case spellcastingAction.startCasting:
				if((int)args[0] == 0){
					rightHandTaken = true;
					animator.SetLayerWeight(2, 1);
					animator.SetBool(shootR, true);
					activeSpell[0] = (int)args[1];
					if(stats.faction == 0){
						tracker.spellActivate(0, activeSpell[0]);
					} else if((bool)args[2]){
						tracker.showTarget(0, selectedTarget[0],selectedTarget[1]);
					}
				} else {
					leftHandTaken = true;
					animator.SetLayerWeight(1, 1);
					animator.SetBool(shootL, true);
					activeSpell[1] = (int)args[1];
					if(stats.faction == 0){
						tracker.spellActivate(1, activeSpell[1]);
					} else if((bool)args[2]){
						tracker.showTarget(1, selectedTarget[0],selectedTarget[1]);
					}
				}
				break;
				
			case spellcastingAction.updateSpElemPower:
				for(int i = 0; i < 8; i++){
					spellElementPower[i] = (float)args[i];
				}
				break;
				
			case spellcastingAction.updateCastTime:
				property.castingTimeFactor = (float)args[0];
				break;
				
			// A cost change also recomputes the mp of every card in the hand.
			case spellcastingAction.updateAddMPCost:
				manaAdjustment.additionalManaCost = (float)args[0];
				refreshManaCost();
				break;
				
			case spellcastingAction.updateSpellRecharge:
				property.castingTimeFactor = (float)args[0];
				break;
				
			case spellcastingAction.updateBloodMagic:
				manaAdjustment.bloodMagic = (int)args[0];
				break;
				
			case spellcastingAction.updateDrawTimer:
				property.drawCardTimerAdd = (float)args[0];
				break;
			case spellcastingAction.gainCard:
				gainSpell((int)args[0]);
				break;
			case spellcastingAction.loseCard:
				loseSpell((int)args[0]);
				break;
			case spellcastingAction.finishGFX:
				StartCoroutine(gfxSpellFinish());
				break;
				
			default: break;
		}
	}
	
	/// <summary>
	/// True when value is a valid index into an array of the given length.
	/// </summary>
	private static bool inRange(int value, int length){
		return value >= 0 && value < length;
	}
	
	/// <summary>
	/// Every half second it sends the current pools followed by the maxima, the order updateMana
	/// unpacks.
	/// </summary>
	IEnumerator updateP2Mana(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			sendMsg(spellcastingAction.updateMana, cur_mp[0], cur_mp[1], cur_mp[2], cur_mp[3], cur_mp[4], cur_mp[5], cur_mp[6], cur_mp[7], max_mp[0], max_mp[1], max_mp[2], max_mp[3], max_mp[4], max_mp[5], max_mp[6], max_mp[7]);
			// On the host the faction-1 caster also refreshes its foe mana bars directly.
			if(stats.faction == 1){
				for(int i = 0; i < 5; i++){
					if(mp_type[i] != -1){
						tracker.foeManaSprite[i].setValue(cur_mp[mp_type[i]]/(float)max_mp[mp_type[i]]);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Entering the mode needs a valid spot from checkStelae. The caster is rooted and lifted, the
	/// spell icons are swapped, and after 0.7 s taps begin placing circles. Leaving restores the
	/// icons and clears all three placement flags.
	/// </summary>
	IEnumerator magicCircleMode(bool shift){
		if(shift){
			if(checkStelae()){
				if(GOM.multiplayer){
					sendMsg(spellcastingAction.beginPlaceManaCircle);
				}
				for(int i = 0; i < 5; i++){
					tracker.spellSprite[i].spriteName = "pattern29";
				}
				movement.standGround();
				particles.emissionRate = 5;
				MasterAudio.PlaySound3DAtTransformAndForget("gush", myTrans, 1f, 1f, 0.5f);
				ShooterGameCamera.zoomOut();
				animator.SetBool(flying, true);
				animator.SetBool(placeCircle, false);
				stats.rooted = true;
				shifted = true;
				shiftFly = false;
				yield return new WaitForSeconds(0.7f);
				shiftFly = true;	
			}
		} else {
			if(GOM.multiplayer){
				sendMsg(spellcastingAction.finishPlaceManaCircle);
			}
			for(int i = 0; i < 5; i++){
				tracker.spellSprite[i].spriteName = spellMethods.spellIcon(hand[i].id);
			}
			particles.emissionRate = 0;
			ShooterGameCamera.zoomIn();
			animator.SetBool(flying, false);
			shifted = false;
			shiftFly = false;
			shiftedReady = false;
			stats.rooted = false;
		}
		yield return null;
	}
	
	/// <summary>
	/// Feat 0 toggles circle placement, feat 1 starts the pact boost and feat 2 toggles the spell
	/// boost.
	/// </summary>
	public void clickFeat(int number){
		if(number == 0){
			StartCoroutine(magicCircleMode(!shifted));
		} else if(number == 1){
			StartCoroutine(pactBoostMode());
		} else if(number == 2){
			StartCoroutine(spellBoostMode());
		}
	}
	
	/// <summary>
	/// Recharges cards every frame and refreshes the distance label while it is shown.
	/// </summary>
	virtual protected void Update () {
		if(multiplayerSkip){
			return;
		}
		chargeSpell();
		// (frameCount & 7) == 7 holds one frame in eight.
		if(circleRangeText && manaCirlceList.Count > 0 && (Time.frameCount & 7) == 7){ //update every 8 frame
			float minDist = 999f;
			float dist;
			for(int i = 0; i < manaCirlceList.Count; i++){
				dist = Vector3.Distance(manaCirlceList[i].myTrans.position, myTrans.position);
				if(dist < minDist) minDist = dist;
			}
			tracker.label_txt[0].text = (sb = new System.Text.StringBuilder().Append((int)minDist).Append('M')).ToString();
		}
	}
	
	/// <summary>
	/// Preloads every subunit of each pact, one per frame, then marks that summon button ready.
	/// When unknown is set, the opponent's sprite is hidden.
	/// </summary>
	public virtual IEnumerator preloadPacts(bool unknown = false){
		for(int i = 0; i < 6; i++){ //Pact
			if(_army[i] != pactEnum.none){
				if(army[i].subunits > 0){
					for(int j = 0; j < army[i].subunits; j++){
						GOM.unitPreload(army[i].prefab, (int)_army[i], stats.faction, (i+2), j, false);
						yield return null;
					}
				}
				tracker_gui.readySummon(stats.faction, i+2, unknown?"unknown":army[i].sprite);
			}
		}
	}

	/// <summary>
	/// The second player only sends a request; offline or on the host the summon runs here.
	/// </summary>
	public void initializePact(int idx){
		if(GOM.multiplayer && GOM.playerFaction == 1){
			sendMsg(spellcastingAction.p2RequestSummon, idx);
		} else {
			StartCoroutine(summonCoroutine(idx));
		}
	}
	
	/// <summary>
	/// A squire costs nothing while a living knight exists in any of the caster's pact groups 2–7.
	/// Otherwise pactDiscount takes 15% per point, and race 3 pacts also apply beastDiscount.
	/// Example: mp 40 with pactDiscount 2 gives 28.
	/// </summary>
	public float getPactMP(int idx){
		if(_army[idx] == pactEnum.squire){ //Squire mana cost reductions
			int fact = stats.faction;
			for(int i = 2; i < 8; i++){
				if(tracker_gui.unit_summoned[fact*8+i]){
					for(int j = 0; j < 5; j++){
						if(tracker_gui.unitStats[fact*40+i*5+j] != null && !tracker_gui.unitStats[fact*40+i*5+j].dead 
							&& tracker_gui.unitStats[fact*40+i*5+j].id == pactEnum.knight){
							return 0;
						}
					}
				}
			}
		}
		
		if(pactDb.id[(int)_army[idx]].race == 3){
			return (army[idx].mp*Mathf.Max(0, 1-manaAdjustment.beastDiscount)*(manaAdjustment.pactDiscount>0?(1-0.15f*manaAdjustment.pactDiscount): 1));
		} else {
			return (army[idx].mp*(manaAdjustment.pactDiscount>0?(1-0.15f*manaAdjustment.pactDiscount): 1));
		}
	}
	
	/// <summary>
	/// Extra summon conditions. Militia needs max gold mana of 20 (gold is index 4). Cultist needs
	/// a living cultistL in the caster's groups. The clone pacts need a valid unit target of the
	/// matching kind.
	/// </summary>
	public virtual bool meetPactPrereq(int idx){
		if(_army[idx] == pactEnum.militia && max_mp[4]<20){
			if(stats.faction == 0){
				tracker_gui.text(sb = new System.Text.StringBuilder("You can summon Militia only if your Max Gold mana is 20 or more."));
			}
			return false; 
		} else if(_army[idx] == pactEnum.cultist){
			int fact = stats.faction;
			for(int i = 2; i < 8; i++){
				if(tracker_gui.unit_summoned[fact*8+i]){
					for(int j = 0; j < 5; j++){
						if(tracker_gui.unitStats[fact*40+i*5+j] != null && !tracker_gui.unitStats[fact*40+i*5+j].dead 
							&& tracker_gui.unitStats[fact*40+i*5+j].id == pactEnum.cultistL){
							return true;
						}
					}
				}
			}
			if(stats.faction == 0){
				tracker_gui.text(sb = new System.Text.StringBuilder("You can summon Disciple il-Vek only if a Cardinal is summoned."));
			}
			return false;
		} else if(_army[idx] == pactEnum.cloneIllus || _army[idx] == pactEnum.clone3){
			return checkTarget(targeting.anyUnit);
		} else if(_army[idx] == pactEnum.clone1){
			return checkTarget(targeting.folkUnit);
		} else if(_army[idx] == pactEnum.clone2){
			return checkTarget(targeting.beastUnit);
		}
		return true;
	}
	
	/// <summary>
	/// Summons for the faction-1 side, using summon lights 5, 4 and 3 so both sides can summon at
	/// once. player1 is true on the machine with playerFaction 1. There the checks and payment are
	/// skipped and only the summon is played. On the host it validates, pays and then tells the
	/// other side.
	/// </summary>
	IEnumerator p2summonCoroutine(int idx){
		bool player1 = GOM.multiplayer && GOM.playerFaction == 1;
		if(!player1){
			if(army[idx].element == -1){
				yield break;
			}
			if(!meetPactPrereq(idx)){
				yield break;
			}
			if(getPactMP(idx) > mpAvailable(army[idx].element)){
				sendMsg(spellcastingAction.p2Text, army[idx].name + " requires "+string.Format("{0:0}",getPactMP(idx)) + " " + element_txt[army[idx].element] + " mana to summon.");
				yield break;
			}
			// Refuses while the first light used here is still busy.
			if(!tracker.summonLights[5].ready){ //Avoid simultaneous summon glitch
				sendMsg(spellcastingAction.p2Text, "Summoning portal busy.");
				yield break;
			}
		} 
		sb = new System.Text.StringBuilder("Opponent is summoning: ").Append(army[idx].name).Append("...");
		tracker_gui.text(sb);
		// A pact with no subunits takes on the pact of the selected target's group (its first
		// member's id) and preloads that.
		if(army[idx].subunits == 0){
			army[idx] = pactDb.id[(int)tracker_gui.unitStats[selectedTarget[0]*40+selectedTarget[1]*5].id];
			if(!player1){
				for(int j = 0; j < army[idx].subunits; j++){
					GOM.unitPreload(army[idx].prefab, (int)_army[idx], stats.faction, (idx+2), j, true);
				}
			}
		}
		
		if(army[idx].subunits > 0){
			if(!player1){
				if(!spendMana(army[idx].element, getPactMP(idx))){
					yield break;
				}
				// Waits until both machines report the same preload count before the other side is
				// told to summon.
				while(GOM.preloadCount != GOM.opponentPreloadCount){ //Wait for opponent preload
					yield return null;
				}
				sendMsg(spellcastingAction.summonP2Unit, idx);
			}
			// The element is cleared once paid, so the early check refuses this slot from then on.
			int ele = army[idx].element;
			army[idx].element = -1;
			yield return null;

			// Unit power is affinity × pact element power × race power × boost. Example: 1.3 × 1 ×
			// 1 × 1.1 = 1.43.
			float mul = (elementalAffinity[ele]*pactElementPower[ele]*(raceBonus(army[idx].race)))*(pactBoosted?pactBoostMultiplier:1f); //elemental multiplier
			// Layout: one unit 3 ahead. Two units 3 ahead at 2 right and 2 left. Three units put
			// one 4 ahead and two 3 ahead at ±2. Each light is set up a frame apart.
			switch(army[idx].subunits){
				case 1:
					tracker.summonLights[5].move(summonPos(3,0));
					tracker.summonLights[5].setup(army[idx].prefab, mul, stats.faction, (idx+2), 0);
					break;
				case 2:
					tracker.summonLights[5].move(summonPos(3,2));
					tracker.summonLights[5].setup(army[idx].prefab, mul, stats.faction, (idx+2), 0);
					yield return null;
					tracker.summonLights[4].move(summonPos(3,-2));
					tracker.summonLights[4].setup(army[idx].prefab, mul, stats.faction, idx+2, 1);
					break;
				case 3:
					tracker.summonLights[5].move(summonPos(4,0));
					tracker.summonLights[5].setup(army[idx].prefab, mul, stats.faction, (idx+2), 0);
					yield return null;
					tracker.summonLights[4].move(summonPos(3,2));
					tracker.summonLights[4].setup(army[idx].prefab, mul, stats.faction, idx+2, 1);
					yield return null;
					tracker.summonLights[3].move(summonPos(3,-2));
					tracker.summonLights[3].setup(army[idx].prefab, mul, stats.faction, idx+2, 2);
					break;
			}
			// Bonuses are applied after 2.75 s, once the units exist. The boost ends when its uses
			// reach 0.
			StartCoroutine(applySummonBonus(pactBoosted, idx+2));
			if(pactBoosted){
				pactBoostUseLeft--;
				if(pactBoostUseLeft <= 0){
					pactBoosted = false;
				}
			}
			yield return new WaitForSeconds(2.75f);
			tracker.newSummon(stats.faction, idx+2);
			if(!pactBoosted){
				pactAltar.DeActive();
			}
			
		}
	}

	/// <summary>
	/// Summons for the own side using summon lights 0, 1 and 2. On the second player's machine
	/// checks and payment are skipped, because the host validated them. On the host it waits for
	/// preload parity, then tells the other machine.
	/// </summary>
	public virtual IEnumerator summonCoroutine(int idx){
		bool player2 = GOM.multiplayer && GOM.playerFaction == 1;
		if(!player2){
			if(army[idx].element == -1){
				yield break;
			}
			if(!meetPactPrereq(idx)){
				yield break;
			}
			if(getPactMP(idx) > mpAvailable(army[idx].element)){
				tracker_gui.text(sb = new System.Text.StringBuilder(army[idx].name).Append(" requires ").Append((int)getPactMP(idx))
					.Append(' ').Append(element_txt[army[idx].element]).Append(" mana to summon."));
				yield break;
			}
			if(!tracker.summonLights[0].ready){ //Avoid simultaneous summon glitch
				tracker_gui.text(sb = new System.Text.StringBuilder("summoning portal busy."));
				yield break;
			}
		}
		
		tracker_gui.text(sb = new System.Text.StringBuilder("Summoning: ").Append(army[idx].name).Append("..."));
		if(army[idx].subunits == 0){
			army[idx] = pactDb.id[(int)tracker_gui.unitStats[tracker.unitSelected[0]*40+tracker.unitSelected[1]*5].id];
			if(!player2){
				for(int j = 0; j < army[idx].subunits; j++){
					GOM.unitPreload(army[idx].prefab, (int)_army[idx], stats.faction, (idx+2), j, true);
				}
			}
		}
		
		if(army[idx].subunits > 0){
			if(!player2 && !spendMana(army[idx].element, getPactMP(idx))){
				yield break;
			}
			if(GOM.multiplayer && GOM.playerFaction == 0){ //Wait for opponent preload
				while(GOM.preloadCount != GOM.opponentPreloadCount){
					yield return null;
				}
			}
			if(GOM.multiplayer && GOM.playerFaction == 0){
				sendMsg(spellcastingAction.summonP1Unit, idx);
			}
			int ele = army[idx].element;
			army[idx].element = -1;
			yield return null;

			float mul = (elementalAffinity[ele]*pactElementPower[ele]*(raceBonus(army[idx].race)))*(pactBoosted?pactBoostMultiplier:1f); //elemental multiplier
			switch(army[idx].subunits){
				case 1:
					tracker.summonLights[0].move(summonPos(3,0));
					tracker.summonLights[0].setup(army[idx].prefab, mul, stats.faction, (idx+2), 0);
					break;
				case 2:
					tracker.summonLights[0].move(summonPos(3,2));
					tracker.summonLights[0].setup(army[idx].prefab, mul, stats.faction, (idx+2), 0);
					yield return null;
					tracker.summonLights[1].move(summonPos(3,-2));
					tracker.summonLights[1].setup(army[idx].prefab, mul, stats.faction, idx+2, 1);
					break;
				case 3:
					tracker.summonLights[0].move(summonPos(4,0));
					tracker.summonLights[0].setup(army[idx].prefab, mul, stats.faction, (idx+2), 0);
					yield return null;
					tracker.summonLights[1].move(summonPos(3,2));
					tracker.summonLights[1].setup(army[idx].prefab, mul, stats.faction, idx+2, 1);
					yield return null;
					tracker.summonLights[2].move(summonPos(3,-2));
					tracker.summonLights[2].setup(army[idx].prefab, mul, stats.faction, idx+2, 2);
					break;
			}
			StartCoroutine(applySummonBonus(pactBoosted, idx+2));
			if(pactBoosted){
				pactBoostUseLeft--;
				if(pactBoostUseLeft <= 0){
					// Only this path starts the pact boost button's cooldown when the boost runs
					// out.
					pactBoosted = false;
					tracker_gui.tracker.featButton[1].StartCoroutine(tracker_gui.tracker.featButton[1].sleep(featCooldown[1]));
				}
			}
			yield return new WaitForSeconds(2.75f);
			tracker.newSummon(stats.faction, idx+2);
			if(!pactBoosted){
				pactAltar.DeActive();
			}
		}
	}
	
	/// <summary>
	/// Waits for the summon, then buffs each living member of the group at unitStats[faction*40 +
	/// group*5 + member]. The first four bonuses apply to every summon; cavalry, eliteGuard and
	/// shockTrooper apply only to boosted ones. Example: enduringRenewal 2 cuts respawnTime by 40.
	/// </summary>
	IEnumerator applySummonBonus(bool boosted, int idx){
		yield return new WaitForSeconds(2.75f);
		if(summonBonus.enduringRenewal > 0){
			for(int i = 0; i < 5; i++){
				if(tracker_gui.unitStats[stats.faction*40+idx*5+i] != null && !tracker_gui.unitStats[stats.faction*40+idx*5+i].dead){
					tracker_gui.unitStats[stats.faction*40+idx*5+i].respawnTime -= summonBonus.enduringRenewal*20;
				}
			}
		}
		if(summonBonus.oriflamme > 0){
			for(int i = 0; i < 5; i++){
				if(tracker_gui.unitStats[stats.faction*40+idx*5+i] != null && !tracker_gui.unitStats[stats.faction*40+idx*5+i].dead){
					tracker_gui.unitStats[stats.faction*40+idx*5+i].gameObject.AddComponent<XXBuff>().setup(100f*tracker_gui.unitStats[stats.faction*40+idx*5+i].multiplier*(float)summonBonus.oriflamme, 0,0,140,spellEnum.special,null);
				}
			}
		}
		
		if(summonBonus.bloodsucker){
			for(int i = 0; i < 5; i++){
				if(tracker_gui.unitStats[stats.faction*40+idx*5+i] != null && !tracker_gui.unitStats[stats.faction*40+idx*5+i].dead){
					tracker_gui.unitStats[stats.faction*40+idx*5+i].gameObject.AddComponent<vampiricbuff>().setup(0.2f, 0,140,spellEnum.special,null);
				}
			}
		}
		
		if(summonBonus.charmProof > 0){
			for(int i = 0; i < 5; i++){
				if(tracker_gui.unitStats[stats.faction*40+idx*5+i] != null && !tracker_gui.unitStats[stats.faction*40+idx*5+i].dead){
					tracker_gui.unitStats[stats.faction*40+idx*5+i].charmResist += (0.5f*(float)summonBonus.charmProof);
				}
			}
		}
		
		if(!boosted){
			yield break;
		}
		if(summonBonus.cavalry){
			for(int i = 0; i < 5; i++){
				if(tracker_gui.unitStats[stats.faction*40+idx*5+i] != null && !tracker_gui.unitStats[stats.faction*40+idx*5+i].dead){
					tracker_gui.unitStats[stats.faction*40+idx*5+i].changeSpeed(0.5f);
				}
			}
		}
		
		if(summonBonus.eliteGuard > 0){
			// The group's AI type is read from its first member.
			if(tracker_gui.unitStats[stats.faction*40+idx*5].ai_type == ai.meleeTank && summonBonus.eliteGuard > 0){
				for(int i = 0; i < 5; i++){
					if(tracker_gui.unitStats[stats.faction*40+idx*5+i] != null && !tracker_gui.unitStats[stats.faction*40+idx*5+i].dead){
						tracker_gui.unitStats[stats.faction*40+idx*5+i].gameObject.AddComponent<XXBuff>().setup(100f*tracker_gui.unitStats[stats.faction*40+idx*5+i].multiplier*summonBonus.eliteGuard, 200f*tracker_gui.unitStats[stats.faction*40+idx*5+i].multiplier*summonBonus.eliteGuard, 0,140,spellEnum.special,null);
					}
				}
			}
		}
		if(summonBonus.shockTrooper > 0){
			if(tracker_gui.unitStats[stats.faction*40+idx*5].ai_type == ai.attacker && summonBonus.shockTrooper > 0){
				for(int i = 0; i < 5; i++){
					if(tracker_gui.unitStats[stats.faction*40+idx*5+i] != null && !tracker_gui.unitStats[stats.faction*40+idx*5+i].dead){
						tracker_gui.unitStats[stats.faction*40+idx*5+i].gameObject.AddComponent<XXBuff>().setup(200f*tracker_gui.unitStats[stats.faction*40+idx*5+i].multiplier*summonBonus.shockTrooper, 100f*tracker_gui.unitStats[stats.faction*40+idx*5+i].multiplier*summonBonus.shockTrooper, 0,140,spellEnum.special,null);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Picks the pactRacePower entry for the race; unmatched races get 1.
	/// </summary>
	private float raceBonus(int t){
		switch((creature_type)t){
			case creature_type.folk: return pactRacePower[0];
			case creature_type.beast: return pactRacePower[1];
			case creature_type.enchanted: return pactRacePower[2];
			case creature_type.outsider: return pactRacePower[3];
			default: return 1f;
		}
	}
	
	/// <summary>
	/// Ground point at an offset forward and right of the teleport trap if one exists, else the
	/// pact altar while boosted, else the caster. A ray from 50 up, 100 long, hits layer 13 only;
	/// on a miss it returns the flat offset.
	/// </summary>
	protected Vector3 summonPos(float fwd, float rght){
		if(tracker_gui.teleportTrap != null){
			if(Physics.Raycast(tracker_gui.teleportTrap.position+tracker_gui.teleportTrap.forward*fwd+tracker_gui.teleportTrap.right*rght+Vector3.up*50, -Vector3.up, out summonHit, 100f, 1<<13)){
				return summonHit.point;
			} else {
				return tracker_gui.teleportTrap.position+tracker_gui.teleportTrap.forward*fwd+tracker_gui.teleportTrap.right*rght;
			}
		} else if(pactBoosted){
			if(Physics.Raycast(pactAltarTrans.position+pactAltarTrans.forward*fwd+pactAltarTrans.right*rght+Vector3.up*50, -Vector3.up, out summonHit, 100f, 1<<13)){
				return summonHit.point;
			} else {
				return pactAltarTrans.position+pactAltarTrans.forward*fwd+pactAltarTrans.right*rght;
			}
		} else {
			if(Physics.Raycast(myTrans.position+myTrans.forward*fwd+myTrans.right*rght+Vector3.up*50, -Vector3.up, out summonHit, 100f, 1<<13)){
				return summonHit.point;
			} else {
				return myTrans.position+myTrans.forward*fwd+myTrans.right*rght;
			}
		}
	}

//Utility
	public bool checkStelae(){
		// The first circle can go anywhere. After that the nearest circle must be at least 20 and
		// at most cirDistance (50 by default) away. On failure it flashes the circles and shows
		// the distance label.
		if(manaCirlceList.Count == 0){
			return true;
		}
		float minDist = 999f;
		float dist;
		for(int i = 0; i < manaCirlceList.Count; i++){
			dist = Vector3.Distance(manaCirlceList[i].myTrans.position, myTrans.position);
			if(dist < minDist) minDist = dist;
		}
		if(minDist < 20){
			sb = new System.Text.StringBuilder("too close. minimum 20m away from the nearest mana circle. (").Append((int)minDist).Append("m)");
			tracker_gui.text(sb);
			for(int i = 0; i < manaCirlceList.Count; i++){
				manaCirlceList[i].flash();
			}
			tracker.label_txt[0].text = ((int)minDist).ToString()+"M";
			tracker.label_txt[0].enabled = true;
			circleRangeText = true;
			return false;
		} else if(minDist > property.cirDistance){
			sb = new System.Text.StringBuilder("too far away. max ").Append((int)property.cirDistance).Append("m from the nearest mana circle. (").Append((int)minDist).Append("m)");
			tracker_gui.text(sb);
			for(int i = 0; i < manaCirlceList.Count; i++){
				manaCirlceList[i].flash();
			}
			tracker.label_txt[0].text =  ((int)minDist).ToString()+"M";
			tracker.label_txt[0].enabled = true;
			circleRangeText = true;
			return false;
		}
		tracker.label_txt[0].enabled = false;
		circleRangeText = false;
		return true;
	}
	
	/// <summary>
	/// Max rises by maxPerStelae but never above mp_top, current mana rises by the same amount
	/// capped at the new max, and regen always rises. Example: max 40, step 20, ceiling 50 gives
	/// 50; the next circle keeps 50 but still adds regen.
	/// </summary>
	public void addManaSource(int element){
		if(mp_top[element] == 0f) return;
		max_mp[element] = Mathf.Min(max_mp[element]+maxPerStelae[element], (float)mp_top[element]);
		cur_mp[element] = Mathf.Min(max_mp[element], cur_mp[element]+maxPerStelae[element]);
		mp_regen[element] += regenPerStelae[element];
	}
	
	/// <summary>
	/// Reverses addManaSource by a full step each time. Current mana is clamped to the lowered max.
	/// </summary>
	public void removeManaSource(int element){
		if(mp_top[element] == 0f) return;
		max_mp[element] -= maxPerStelae[element];
		cur_mp[element] = Mathf.Min(max_mp[element], cur_mp[element]);
		mp_regen[element] -= regenPerStelae[element];
	}
	
	/// <summary>
	/// Adds a mana source after a one-second delay.
	/// </summary>
	public IEnumerator addMana(int element){
		yield return new WaitForSeconds(1);
		addManaSource(element);
		yield return null;
	}
	
	/// <summary>
	/// Spawns a circle at the caster, registers it and adds its mana. Heal effects run only offline
	/// or on the host. Faction-1 circles in multiplayer place no message or camera shake.
	/// </summary>
	public void addStelae(int arg){
		manaCirlceList.Add((Instantiate(Resources.Load("manaCircle"), transform.position, 
			Quaternion.LookRotation(transform.forward)) as GameObject).GetComponent<stelaeScript>());
		manaCirlceList[manaCirlceList.Count-1].setMaster(gameObject, this, arg);
		MasterAudio.PlaySound3DAtTransformAndForget("drop", myTrans);
		addManaSource(arg);
		if(newCircleEvent != null) newCircleEvent.Invoke(stats);
		if(!GOM.multiplayer || GOM.playerFaction == 0){
			if(property.circleHealSelf){
				stats.heal(200*elementalAffinity[1]);
				GOM.gfxInstP("BeingHealedEffect", Vector3.up*2,stats,0);
				if(tracker_gui.unitStats[stats.faction*40] != null){
					tracker_gui.unitStats[stats.faction*40].heal(200*elementalAffinity[1]);
				}
			}
			// Each group's 200 × affinity heal is split by its highest occupied member slot.
			// unitBonus moves through 1/4, 1/3, 1/2 and 1 as empty top slots are skipped, then
			// resets to 1/5. Example: members 0 and 1 each get 100.
			if(property.circleHealUnit){
				int fact = stats.faction;
				float unitBonus = 0.2f;
				for(int i = 2; i < 8; i++){
					for(int j = 4; j >= 0; j--){
						if(tracker_gui.unitStats[fact*40+i*5+j] != null){
							if(!tracker_gui.unitStats[fact*40+i*5+j].dead){
								tracker_gui.unitStats[fact*40+i*5+j].heal(200*unitBonus*elementalAffinity[1]);
								GOM.gfxInstP("BeingHealedEffect", Vector3.up*2, tracker_gui.unitStats[fact*40+i*5+j],0);
							}
							if(j == 0){
								unitBonus = 1/5f;
							}
						} else {
							switch(j){
								case 4: unitBonus = 1/4f; break;
								case 3: unitBonus = 1/3f; break;
								case 2: unitBonus = 1/2f; break;
								case 1: unitBonus = 1f; break;
								case 0: unitBonus = 1/5f; break;
							}
						}
					}
				}
			}
		}
		
		if(!multiplayerSkip){
			sb = new System.Text.StringBuilder(stats.unit_name).Append(" placed ").Append(saveData.element_txt_article[arg]).Append(saveData.element_txt[arg]).Append(" mana circle.");
			tracker_gui.text(sb);
			CamShake.shake(new Vector3(0, 0.15f, 0), Vector3.zero);
		}
	}
	
	/// <summary>
	/// Counts cards that are filled and fully recharged.
	/// </summary>
	public virtual int cardCount(){
		int count = 0;
		for(int i = 0; i < 5; i++){
			if(hand[i].id != spellEnum.none && CDtimer[i] == 0){
				count += 1;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Each count zeroes the recharge of the filled card with the largest CDtimer, even one already
	/// at 0. Example: timers 12, 0, 5 become 0, 0, 5. The faction-1 caster forwards this to the
	/// other machine.
	/// </summary>
	public void gainSpell(int count = 1){ //called by cantrip spells, resolve CD timers first
		if(GOM.multiplayer && stats.faction == 1){
			sendMsg(spellcastingAction.gainCard, count);
			return;
		}
		for(int i = 0; i < count; i++){
			int maxSlot = -1;
			float maxTimer = -1;
			for(int j = 0; j < 5; j++){
				if(hand[j].id != spellEnum.none && CDtimer[j] > maxTimer){
					maxSlot = j;
					maxTimer = CDtimer[j];
				}
			}
			if(maxSlot > -1){
				CDtimer[maxSlot] = 0;
			}
		}
	}
	
	/// <summary>
	/// Each count redraws the filled card with the smallest CDtimer below 100, discarding it. The
	/// faction-1 caster forwards this to the other machine.
	/// </summary>
	public void loseSpell(int count = 1){
		if(GOM.multiplayer && stats.faction == 1){
			sendMsg(spellcastingAction.loseCard, count);
			return;
		}
		for(int i = 0; i < count; i++){
			int maxSlot = -1;
			float maxTimer = 100;
			for(int j = 0; j < 5; j++){
				if(hand[j].id != spellEnum.none && CDtimer[j] < maxTimer){
					maxSlot = j;
					maxTimer = CDtimer[j];
				}
			}
			if(maxSlot > -1){
				drawCard(maxSlot);
			}
		}
	}
	
	public void triggerSpellCastedEvent(spell_script ss){
		if(spellCastedEvent != null) spellCastedEvent.Invoke(ss);
	}
	
	/// <summary>
	/// Effects triggered by casting: a cascade buff, a 100 × affinity self heal, and a group heal
	/// split like the circle heal.
	/// </summary>
	public void spellTriggeredFeats(){
		if(property.cascadeBonus > 0f){
			StartCoroutine(cascadeBuff());
		}
		if(property.spellHealSelf){
			stats.heal(100*elementalAffinity[1]);
			GOM.gfxInstP("BeingHealedEffect", Vector3.up*2,stats,0);
		}
		if(property.spellHealUnit){
			int fact = stats.faction;
			float unitBonus = 0.2f;
			for(int i = 2; i < 8; i++){
				for(int j = 4; j >= 0; j--){
					if(tracker_gui.unitStats[fact*40+i*5+j] != null){
						if(tracker_gui.unitStats[fact*40+i*5+j].dead){
							tracker_gui.unitStats[fact*40+i*5+j].heal(100*unitBonus*elementalAffinity[1]);
							GOM.gfxInstP("BeingHealedEffect", Vector3.up*2, tracker_gui.unitStats[fact*40+i*5+j],0);
						}
						if(j == 0){
							unitBonus = 1/5f;
						}
					} else {
						switch(j){
							case 4: unitBonus = 1/4f; break;
							case 3: unitBonus = 1/3f; break;
							case 2: unitBonus = 1/2f; break;
							case 1: unitBonus = 1f; break;
							case 0: unitBonus = 1/5f; break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Raises cascadeMultiplier for 20 s, then removes the same amount.
	/// </summary>
	IEnumerator cascadeBuff(){
		cascadeMultiplier += property.cascadeBonus;
		yield return new WaitForSeconds(20);
		cascadeMultiplier -= property.cascadeBonus;
	}
	
	/// <summary>
	/// Recharges one card per frame, the earliest drawn, at deltaTime × castingTimeFactor, or 1.5×
	/// that with howlingMine1. A boosted element adds a second parallel track for its own cards,
	/// and howlingMine2 recharges all cards together. The hand UI is then refreshed.
	/// </summary>
	protected void chargeSpell(){
		int mul = -1;
		if(boostedElement != -1){
			
			if(property.howlingMine2){
				for(int i = 0; i < 5; i++){
					if(CDtimer[i] > 0){
						CDtimer[i] = Mathf.Max(0, CDtimer[i]-((Time.deltaTime*property.castingTimeFactor)*(property.howlingMine1?1.5f:1f)));
					}
					if(!isAI && hand[i].element != -1){
						tracker.updateSpellCharging(i, CDtimer[i]/hand[i].cooldown);
						if(activeSpell[0] != i && activeSpell[1] != i){
							// A recharged card stays greyed out when mana falls below its cost,
							// unless in placement mode, where mana is not used.
							if(CDtimer[i] <= 0 && (shifted || hand[i].mp <= mpAvailable(hand[i].element))){ // in case you lose mana when spell is charged up
								tracker.spellBox[i].setActive(true);
							} else {
								tracker.spellBox[i].setActive(false);
							}
						}
					}
				}
				return;
			}
						
			
			for(int i = 0; i < 5; i++){
				if(mul == -1 || drawTime[mul] > drawTime[i]){
					if(CDtimer[i] > 0 && hand[i].element == boostedElement){
						mul = i;
					}
				}
			}
			if(mul > -1){
				CDtimer[mul] = Mathf.Max(0, CDtimer[mul]-((Time.deltaTime*property.castingTimeFactor)*(property.howlingMine1?1.5f:1f)));
			}
		}
		// The card already advanced by the boosted track is excluded, so no card recharges twice
		// in one frame.
		int ele = -1;
		for(int i = 0; i < 5; i++){
			if(CDtimer[i] > 0 && i != mul){
				if(ele == -1 || drawTime[ele] > drawTime[i]){
					ele = i; 
				}
			}
		}
		if(ele > -1){
			CDtimer[ele] = Mathf.Max(0, CDtimer[ele]-((Time.deltaTime*property.castingTimeFactor)*(property.howlingMine1?1.5f:1f)));
		}
		if(!isAI){
			for(int i = 0; i < 5; i++){
				if(hand[i].element != -1){
					tracker.updateSpellCharging(i, CDtimer[i]/hand[i].cooldown);
					if(activeSpell[0] != i && activeSpell[1] != i){
						if(CDtimer[i] <= 0 && (shifted || hand[i].mp <= mpAvailable(hand[i].element))){ // in case you lose mana when spell is charged up
							tracker.spellBox[i].setActive(true);
						} else {
							tracker.spellBox[i].setActive(false);
						}
					}
				}
			}
		}
		
	}

	/// <summary>
	/// Called every 0.5 s. manaHosed stops regeneration. Normally each pool with a max above 0
	/// gains half its per-second rate. With a boosted element, all regeneration times cirManaRate
	/// goes into that element, capped at the total of all maxima. Example: regen 1 + 2 gives +1.5
	/// per tick.
	/// </summary>
	private void mp_regeneration(){
		if(manaAdjustment.manaHosed > 0){
			return;
		}
		if(boostedElement == -1){
			for(int i = 0; i < 8; i++){
				if(max_mp[i] <= 0){
					cur_mp[i] = 0;
				} else if(mp_regen[i] != 0){
					cur_mp[i] = Mathf.Clamp(cur_mp[i]+((mp_regen[i]*0.5f)*manaAdjustment.manaRegenFactor), 0, max_mp[i]);
				}
			}
		} else {
			float totalMana = max_mp[0]+max_mp[1]+max_mp[2]+max_mp[3]+max_mp[4]+max_mp[5]+max_mp[6]+max_mp[7];
			if(totalMana <= 0){
				cur_mp[boostedElement] = 0;
			} else {
				cur_mp[boostedElement] = Mathf.Clamp(cur_mp[boostedElement]+(((mp_regen[0]+mp_regen[1]+mp_regen[2]+mp_regen[3]+mp_regen[4]+mp_regen[5]+mp_regen[6]+mp_regen[7])*0.5f)*manaAdjustment.manaRegenFactor*manaAdjustment.cirManaRate), 0, totalMana);
			}
		}
		if(!GOM.multiplayer || stats.faction == 0){
			tracker.updateMana();
		}
	}
	
	/// <summary>
	/// Finds the highest filled position among the first 50, then swaps each filled card with a
	/// random position below that index. Trailing none entries stay at the end.
	/// </summary>
	public void shuffleDeck(){
		spellEnum temp;
		int randomIndex;
		int shiftIdx = 0;
		for (int i = 49; i >= 0; i--){
		   if(_deck[i] != spellEnum.none){
				if(shiftIdx == 0){
					shiftIdx = i;
				}
				
				randomIndex = Random.Range(0, shiftIdx);
				temp = _deck[i];
				_deck[i] = _deck[randomIndex];
				_deck[randomIndex] = temp;
		   }
		}
	}
	
	/// <summary>
	/// The faction-1 caster on the host asks the other machine to draw. Retrace restarts the deck
	/// once per point when it runs out. Cost is base plus additionalManaCost, less 15% per
	/// spellDiscount point. Example: 30 + 5 with discount 2 gives 24.5. An empty deck hides the
	/// slot without advancing deckIdx.
	/// </summary>
	virtual public void drawCard(int handSlot){
		if(GOM.multiplayer && GOM.playerFaction == 0 && stats.faction == 1){
			sendMsg(spellcastingAction.refillDraw, handSlot);
			return;
		}
		if(_deck[deckIdx] == spellEnum.none && property.retrace > 0){
			property.retrace -= 1;
			deckIdx = 0;
		}
		_hand[handSlot] = _deck[deckIdx];
		hand[handSlot].id = _deck[deckIdx];
		hand[handSlot].element = spellMethods.spellElement(hand[handSlot].id);
		hand[handSlot].casting_time = spellMethods.spellCastingTime(hand[handSlot].id);
		hand[handSlot].mp = (float)spellMethods.spellMP(hand[handSlot].id)+manaAdjustment.additionalManaCost;
		if(manaAdjustment.spellDiscount > 0){
			hand[handSlot].mp *= (1-0.15f*manaAdjustment.spellDiscount);
		}
		hand[handSlot].cooldown = 20+property.drawCardTimerAdd;
		if(_deck[deckIdx] == spellEnum.none){
			tracker.spellSprite[handSlot].gameObject.SetActive(false);
			return;
		} else {
			CDtimer[handSlot] = 20+property.drawCardTimerAdd;
			drawTime[handSlot] = Time.time;
		}
		deckIdx += 1;
		updateSpellSprite(handSlot);
	}
	
	/// <summary>
	/// Writes a card the second player reported. It is ready at once and its cooldown is fixed at
	/// 20. For the faction-1 instance multiplayerSkip short-circuits the empty-deck test.
	/// </summary>
	public void drawCard(int handSlot, spellEnum spellID){ //Player 2 multiplayer only
		_hand[handSlot] = spellID;
		hand[handSlot].id = spellID;
		hand[handSlot].element = spellMethods.spellElement(hand[handSlot].id);
		hand[handSlot].casting_time = spellMethods.spellCastingTime(hand[handSlot].id);
		hand[handSlot].mp = (float)spellMethods.spellMP(hand[handSlot].id)+manaAdjustment.additionalManaCost;
		if(manaAdjustment.spellDiscount > 0){
			hand[handSlot].mp *= (1-0.15f*manaAdjustment.spellDiscount);
		}
		hand[handSlot].cooldown = 20;
		if(!multiplayerSkip && _deck[deckIdx] == spellEnum.none){
			tracker.spellSprite[handSlot].gameObject.SetActive(false);
			return;
		} else {
			CDtimer[handSlot] = 0;
			drawTime[handSlot] = Time.time;
		} 
		if(!multiplayerSkip){
			updateSpellSprite(handSlot);
		}
	}
	
	
	/// <summary>
	/// Recomputes the cost of every filled card with the same formula drawCard uses.
	/// </summary>
	public void refreshManaCost(){
		for(int i = 0; i < 5; i++){
			if(hand[i].id != spellEnum.none){
				hand[i].mp = (float)spellMethods.spellMP(hand[i].id)+manaAdjustment.additionalManaCost;
				if(manaAdjustment.spellDiscount > 0){
					hand[i].mp *= (1-0.15f*manaAdjustment.spellDiscount);
				}
			}
		}
	}
	
	private void updateSpellSprite(int handSlot){
		tracker.spellSprite[handSlot].spriteName = spellMethods.spellIcon(hand[handSlot].id);
		tracker.spellSprite[handSlot].color = spellMethods.color[spellMethods.spellElement(hand[handSlot].id)];
	}
	
	/// <summary>
	/// Checks the target against a targeting rule, reading [0] as side and [1] as group. Group 1 is
	/// the caster itself, notTower excludes group 0, and groups above 1 are pact units. A target
	/// counts as alive while its dead_sprite marker is disabled. For the faction-1 caster in
	/// multiplayer it reads selectedTarget (side 1 is its own) and sends failures as text. Rules
	/// not listed there fall through to the local check.
	/// </summary>
	public bool checkTarget(targeting tar){
		if(GOM.multiplayer && stats.faction == 1){ //for Player 2, use P2 targeting system and send errors as text
			switch(tar){
				case targeting.any: 
					if(selectedTarget[0] > -1 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled){ 
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select a target.");
					return false;
				case targeting.anyUnit:
					if(selectedTarget[0] > -1 && selectedTarget[1] > 1 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select a unit.");
					return false;
				case targeting.selfUnit:
					if(selectedTarget[0] == 1 && selectedTarget[1] > 1 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select one of your unit.");
					return false;
				case targeting.foeUnit:
					if(selectedTarget[0] == 0 && selectedTarget[1] > 1 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select an enemy unit.");
					return false;
				case targeting.notFlyerUnit:
					if(selectedTarget[0] > -1 && selectedTarget[1] > 1 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled 
						&& !tracker_gui.unitStats[selectedTarget[0]*40+selectedTarget[1]*5].fly){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select a non-flying unit.");
					return false;
				case targeting.outsiderUnit:
					if(selectedTarget[0] > -1 && selectedTarget[1] > 1 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled
						&& tracker_gui.unitStats[selectedTarget[0]*40+selectedTarget[1]*5].creatureType == creature_type.outsider){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select an outsider unit.");
					return false;
				case targeting.foeFolkUnit:
					if(selectedTarget[0] == 0 && selectedTarget[1] > 1 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled 
						&& tracker_gui.unitStats[selectedTarget[0]*40+selectedTarget[1]*5].creatureType == creature_type.folk){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select an enemy folk unit.");
					return false;
				case targeting.foeBeastUnit:
					if(selectedTarget[0] == 0 && selectedTarget[1] > 1 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled 
						&& tracker_gui.unitStats[selectedTarget[0]*40+selectedTarget[1]*5].creatureType == creature_type.beast){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select an enemy beast unit.");
					return false;
				case targeting.notSelf:
					if(selectedTarget[0] > -1 && (selectedTarget[0] != 1 || selectedTarget[1] != 1) //not yourself
						 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select a target other than yourself.");
					return false;
				case targeting.notTower:
					if(selectedTarget[0] > -1 && selectedTarget[1] > 0 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select a mage or a unit.");
					return false;
				case targeting.folkUnit:
					if(selectedTarget[0] > -1 && selectedTarget[1] > 1 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled
						 && tracker_gui.unitStats[selectedTarget[0]*40+selectedTarget[1]*5].creatureType == creature_type.folk){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select a folk unit.");
					return false;
				case targeting.beastUnit:
					if(selectedTarget[0] > -1 && selectedTarget[1] > 1 && !tracker.dead_sprite[selectedTarget[0]].unit[selectedTarget[1]].enabled
						 && tracker_gui.unitStats[selectedTarget[0]*40+selectedTarget[1]*5].creatureType == creature_type.beast){
						return true;
					}
					sendMsg(spellcastingAction.p2Text, "Please select a beast unit.");
					return false;
			}
		}
		// Local check against tracker.unitSelected, where side 0 is the caster's own. Failure
		// texts are suppressed for AI, except for notSelf.
		switch(tar){
			case targeting.any: 
				if(tracker.unitSelected[0] > -1 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled){ 
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select a target."));
				}
				return false;
			case targeting.anyUnit:
				if(tracker.unitSelected[0] > -1 && tracker.unitSelected[1] > 1 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled){
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select a unit."));
				}
				return false;
			case targeting.selfUnit:
				if(tracker.unitSelected[0] == 0 && tracker.unitSelected[1] > 1 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled){
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select one of your unit."));
				}
				return false;
			case targeting.foeUnit:
				if(tracker.unitSelected[0] == 1 && tracker.unitSelected[1] > 1 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled){
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select an enemy unit."));
				}
				return false;
			case targeting.notFlyerUnit:
				if(tracker.unitSelected[0] > -1 && tracker.unitSelected[1] > 1 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled 
					&& !tracker_gui.unitStats[tracker.unitSelected[0]*40+tracker.unitSelected[1]*5].fly){
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select a non-flying unit."));
				}
				return false;
			case targeting.outsiderUnit:
				if(tracker.unitSelected[0] > -1 && tracker.unitSelected[1] > 1 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled
					&& tracker_gui.unitStats[tracker.unitSelected[0]*40+tracker.unitSelected[1]*5].creatureType == creature_type.outsider){
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select an outsider unit."));
				}
				return false;
			case targeting.foeFolkUnit:
				if(tracker.unitSelected[0] == 1 && tracker.unitSelected[1] > 1 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled 
					&& tracker_gui.unitStats[tracker.unitSelected[0]*40+tracker.unitSelected[1]*5].creatureType == creature_type.folk){
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select an enemy folk unit."));
				}
				return false;
			case targeting.foeBeastUnit:
				if(tracker.unitSelected[0] == 1 && tracker.unitSelected[1] > 1 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled 
					&& tracker_gui.unitStats[tracker.unitSelected[0]*40+tracker.unitSelected[1]*5].creatureType == creature_type.beast){
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select an enemy beast unit."));
				}
				return false;
			case targeting.notSelf:
				if(tracker.unitSelected[0] > -1 && (tracker.unitSelected[0] != 0 || tracker.unitSelected[1] != 1) //not yourself
					 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled){
					return true;
				}
				tracker_gui.text(sb = new System.Text.StringBuilder("Please select a target other than yourself."));
				return false;
			case targeting.notTower:
				if(tracker.unitSelected[0] > -1 && tracker.unitSelected[1] > 0 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled){
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select a mage or a unit."));
				}
				return false;
			case targeting.folkUnit:
				if(tracker.unitSelected[0] > -1 && tracker.unitSelected[1] > 1 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled
					 && tracker_gui.unitStats[tracker.unitSelected[0]*40+tracker.unitSelected[1]*5].creatureType == creature_type.folk){
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select a folk unit."));
				}
				return false;
			case targeting.beastUnit:
				if(tracker.unitSelected[0] > -1 && tracker.unitSelected[1] > 1 && !tracker.dead_sprite[tracker.unitSelected[0]].unit[tracker.unitSelected[1]].enabled
					 && tracker_gui.unitStats[tracker.unitSelected[0]*40+tracker.unitSelected[1]*5].creatureType == creature_type.beast){
					return true;
				}
				if(!isAI){
					tracker_gui.text(sb = new System.Text.StringBuilder("Please select a beast unit."));
				}
				return false;
			default:
				return true;	
		}
	}
	
	/// <summary>
	/// Moves toward the nearest circle of the bar's element, measured by squared distance from an
	/// initial 65536, so only circles within 256 qualify. With the portal and a boosted element it
	/// teleports instead. If it is already within 1 unit of that circle, it picks the next nearest
	/// one.
	/// </summary>
	public void returnToManaCircle(int idx){
		if(mp_type[idx] < 0){
			return;
		}
		if(manaCirlceList.Count <= 0){
			return;
		}
		Transform tar = null;
		float dist = 65536;
		float temp;
		int max = manaCirlceList.Count;
		for(int i = 0; i < max; i++){
			if(manaCirlceList[i].element == mp_type[idx]){
				temp = (manaCirlceList[i].myTrans.position-myTrans.position).sqrMagnitude;
				if(temp < dist){
					dist = temp;
					tar = manaCirlceList[i].myTrans;
				}
			}
		}
		if(tar == null) return;
		if(property.portal && boostedElement != -1){
			if((myTrans.position-tar.position).sqrMagnitude < 1){
				Transform tar2 = null;
				dist = 65536;
				foreach(stelaeScript ss in manaCirlceList){
					if(ss.myTrans != tar && ss.element == mp_type[idx]){
						temp = (ss.myTrans.position-myTrans.position).sqrMagnitude;
						if(temp < dist){
							dist = temp;
							tar2 = ss.myTrans;
						}
					}
				}
				tar = tar2;
			}
			if(tar != null){
				portalFX[0].play(myTrans.position);
				portalFX[1].play(stats.teleport(tar.position, 0));
			}
		} else {
			movement.setDestination(tar.position);
		}
	}
	
	/// <summary>
	/// Spawns a follower into the first free member slot 1–4 of the caster's own group 1; it does
	/// nothing when all are taken. Power uses the pact's element and race.
	/// </summary>
	public void addFollower(pactEnum id){
		if(GOM.multiplayer && GOM.playerFaction == 1){
			return;
		}
		int idx = 1;
		while(idx < 5 && tracker_gui.unitStats[stats.faction*40+5+idx] != null){
			idx++;
		}
		if(idx < 5){
			GOM.unitInst(pactDb.id[(int)id].prefab, myTrans.position+Vector3.up, myTrans.rotation, stats.faction, 1, idx,
			 			elementalAffinity[pactDb.id[(int)id].element]*pactElementPower[pactDb.id[(int)id].element]*raceBonus(pactDb.id[(int)id].race), true, true);
		}
	}
	
	public void addFollower(string prefab){
		if(GOM.multiplayer && GOM.playerFaction == 1){
			return;
		}
		int idx = 1;
		while(idx < 5 && tracker_gui.unitStats[stats.faction*40+5+idx] != null){
			idx++;
		}
		// Power is 0.7 plus 0.07–0.11 per battle cr. Example: cr 3 gives 0.91–1.03.
		if(idx < 5){
			GOM.unitInst(prefab, myTrans.position+Vector3.up, myTrans.rotation, stats.faction, 1, idx,
			 			0.7f+Random.Range(0.07f, 0.11f)*saveData.currentBattle.cr, true, true);
		}
	}
	
	/// <summary>
	/// Links the caster and the caster's group-0 unit: each takes half of its incoming damage, and
	/// the other loses the other half.
	/// </summary>
	public void shareTowerLife(){
		if(GOM.multiplayer && GOM.playerFaction == 1){
			return;
		}
		if(tracker_gui.unitStats[stats.faction*40] == null){
			return;
		}
		stats.damageModifier += new dmgModifier(m2t);
		tracker_gui.unitStats[stats.faction*40].damageModifier += new dmgModifier(t2m);
	}
	
	/// <summary>
	/// Example: 100 damage to the caster becomes 50 for the caster and 50 lost by the group-0 unit.
	/// </summary>
	private void m2t(statsController attacker, statsController victim, d_type type, ref float damage){
		damage = damage*0.5f;
		tracker_gui.unitStats[stats.faction*40].loseLife(tracker_gui.unitStats[stats.faction*40], damage);
	}
	
	private void t2m(statsController attacker, statsController victim, d_type type, ref float damage){
		damage = damage*0.5f;
		stats.loseLife(stats, damage);
	}
	
	/// <summary>
	/// Stops both looping charge sounds so they don't keep playing on a disabled caster.
	/// </summary>
	void OnDisable(){
		if(chargeSound[0] != null){
			chargeSound[0].ActingVariation.Stop();
			chargeSound[0] = null;
		}
		if(chargeSound[1] != null){
			chargeSound[1].ActingVariation.Stop();
			chargeSound[1] = null;
		}
	}
}
