/*
 * Runs the effect of one cast spell as coroutines on a spell object. A spell caster calls setup,
 * which resets the shared targeting state, plays the cast effects, lets a pending counterspell
 * cancel the cast, and then starts the coroutine chosen by the spell id once or, after a twincast
 * roll, twice. Each effect fills the five-slot target array or targetUnit's list through the
 * acquisition helpers, applies damage, buffs, shields or summons, and hands the result back to the
 * caster through endSpell, endCantrip or spellFail. Units are read from tracker_gui's flat tables
 * at faction*40 + rank*5 + slot, with two factions, ranks 0 to 7 and slots 0 to 4. Long-running
 * spells poll the caster's activeSpell slot for this hand, listen to tracker_gui.summonEvent while
 * active, and raise dispelEvent when they stop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
//PSA!!!!! Do note that all spells end with endSpell() to mark the spell as complete. 

public delegate void dispelBuffHandler();//fork yeah this is a delegate type that the buffs use to dispel

/// <summary>
/// Spawned buffs, missiles and shields are handed this script itself (setup(this),
/// missileInstB(..., this)), so the public properties below stay reachable from them after the
/// coroutine that made them has moved on.
/// </summary>
public class spell_script : MonoBehaviour, IBuffEvent {
	
	/// <summary>
	/// Index into the caster's per-hand arrays (activeSpell, wpn). Every loop here treats
	/// activeSpell[casting_hand] == -1 as the sign that this hand has stopped channelling the
	/// spell.
	/// </summary>
	public int casting_hand;
	/// <summary>
	/// Set in setup. The human player's selected group is read from tracker.unitSelected, and
	/// tracker.playerscript tells setup whether the caster is the local player.
	/// </summary>
	protected tracker_gui tracker = null;
	
	//Items used by spells
	
	private statsController[] target = new statsController[5];
	/// <summary>
	/// Created once by setup and then reused for every cast on this object. The acquisition helpers
	/// call targetUnit.init(this) and refill targetUnit.target, and effects are applied with
	/// targetUnit += ..., so each new acquisition replaces the set that the next += works on.
	/// </summary>
	private creature targetUnit;
	/// <summary>
	/// Copy of the caster's activeSpell[casting_hand] taken in setup. endCanceledSpell and
	/// endCantrip use this copy because the caster's own slot may already read -1 by the time the
	/// spell ends.
	/// </summary>
	private int activeSpell; 
	/// <summary>
	/// Holds the last object spawned by the running effect so that long-running spells can Destroy
	/// it when their loop ends. If a twincast starts two coroutines, they write to this same field.
	/// </summary>
	GameObject gfx;
	/// <summary>
	/// Reused only by spellFail to build the fizzle message for the tracker text.
	/// </summary>
	private StringBuilder sb;
	
	/// <summary>
	/// Chooses the effect coroutine in setup's switch, and is passed on to targetable, spellable
	/// and the missile spawners so they know which spell is acting.
	/// </summary>
	public spellEnum id{//the current spell being casted
		get{return _id;}
		set{_id = value;}
	}
	private spellEnum _id;

	/// <summary>
	/// All mana, card, cooldown and hand bookkeeping in this script goes through this caster
	/// reference; it is assigned in setup before anything reads it.
	/// </summary>
	public spellcasting_script sc_script{//reference to the spell caster script that called this script. 
		get {return _sc_script;}
		set {_sc_script = value;}
	}
	private spellcasting_script _sc_script;

	public float mp{//mana functions as the spell's level. As in the magnitude of a mana blast would that of a firebolt sized. This is set by the caster, and so is not equal to the manacost of the spell.
		get {return _mp;}
		set {_mp = value;}
	}
	private float _mp;
	
	public float multiplier{//some spells scale off of caster's stats. Like a Buff Spell can possibly stack once for every X amount of that stat thats higher than the base stat.
		get {return _multiplier;}
		set {_multiplier = value;}
	}
	private float _multiplier;
	
	/// <summary>
	/// setup resets this to 0, and effects that need a length set it before applying anything: 20
	/// for stuns, nightmare and sandstorm, 40 for entangle and sanctuary, 0.95 to 2.9 for the
	/// damage-over-time spells. Effects that never set it leave it at 0.
	/// </summary>
	public float duration{//how long the effect will go on for
		get {return _duration;}
		set {_duration = value;}
	}
	private float _duration;
	
	//event system. 
	public bool eventOn{
		get {return _eventOn;}
		set {_eventOn = value;}
	}
	/// <summary>
	/// setup makes this false and only the long-running aura spells (overrun, crusade,
	/// unshakableAsMountain, vortex, holyLight, boilBlood, thunderstorm) switch it on. While it is
	/// false, notBuffed answers true for every unit.
	/// </summary>
	private bool _eventOn;

	/// <summary>
	/// setup gives each cast a new empty list, so entries from an earlier cast on this object never
	/// carry over. Entries change only 0.15 s after enterBuff or leaveBuff is called.
	/// </summary>
	public List<statsController> buffedList;//used to track which units are buffed by this spell
	/// <summary>
	/// With events off this returns true without looking at the list. With events on it returns
	/// true only when tgt is not in buffedList.
	/// </summary>
	public bool notBuffed(statsController tgt){
		if (!eventOn){
			return true;
		}
		return !buffedList.Contains (tgt);
	}
	/// <summary>
	/// The add happens in a coroutine instead of at once, so it lands 0.15 s later and goes through
	/// notBuffed at that moment.
	/// </summary>
	public void enterBuff(statsController tgt){// when a unit is buffed by this spell, it is then added to the buffedList
		StartCoroutine(updateBuffedList(tgt,true));
	}
	public void leaveBuff(statsController tgt){// When it exists, removed.
		StartCoroutine(updateBuffedList(tgt,false));
	}
	/// <summary>
	/// Waits 0.15 s and then applies the change. An add checks notBuffed when it is applied, so two
	/// enterBuff calls for one unit inside that window still leave one entry while eventOn is true.
	/// Removing a unit that is not in the list leaves the list unchanged, because List.Remove just
	/// returns false. Since it is a Unity coroutine on this object, it stops if the object is
	/// destroyed or deactivated before the delay ends.
	/// </summary>
	IEnumerator updateBuffedList(statsController itm, bool add){
		yield return new WaitForSeconds (0.15f);
		if (add) {
			if (notBuffed(itm)){
				buffedList.Add(itm);
			}
		} else {
			buffedList.Remove(itm);
		}
	}
	
	/// <summary>
	/// The seven aura spells listed above invoke this once, after their loop ends and before they
	/// destroy gfx. Each checks for null first, because an event with no subscribers is null.
	/// </summary>
	public event dispelBuffHandler dispelEvent;//some spells are not permanent, but are removed when the caster cannot continue. This causes their events to be unregistered.
	/// <summary>
	/// Only holyLight invokes this, once per 0.5 s tick after the tick's mana has been paid.
	/// </summary>
	public event dispelBuffHandler OutOfRangeEvent;
	
	//the source of a event-triggered effect. Is updated for each unit affected, but a referce is not kept. 
	//This is used by spells such as holy light, where a unit is only buffed when nearby to the caster. As the caster moves, the unit toggles from a buffed to a non-buffed state.
	public Transform source{
		get {return _source;}
		set {_source = value;}
	}
	private Transform _source;
	/// <summary>
	/// holyLight sets source to the caster's transform and this range to 25. setup sets source back
	/// to null but does not reset this range.
	/// </summary>
	public float sourceRange{
		get {return _sourceRange;}
		set {_sourceRange = value;}
	}
	private float _sourceRange;

	private CharacterController cc;
	Transform myTrans;
	/// <summary>
	/// Caches the transform before any setup call, since every effect reads positions through
	/// myTrans.
	/// </summary>
	void Awake(){
		myTrans = transform;
	}
	
	
	/// <summary>
	/// The order matters. Targets and lists are cleared first, the cast is recorded, the visual and
	/// audio feedback plays, the caster's spell-cast event fires, and only then can a pending
	/// counterspell cancel the cast. After that the effect coroutine starts.
	/// </summary>
	public void setup(spellEnum sp, spellcasting_script sc, int hand, tracker_gui t, float mana, float power){//called by the spellcaster upon its casting of a spell. 
		// The acquisition helpers insert candidates by comparing them with what is already in the
		// slots. Anything left from an earlier cast would be ranked against the new candidates,
		// and could be returned as a target.
		for (int i = 0; i < 5; i++){
			target[i] = null;
		}
		buffedList = new List<statsController>();
		source = null;
		id = sp;
		sc_script = sc;
		casting_hand = hand;
		tracker = t;
		mp = mana;//store the actual mana allocated.
		multiplier = power;//store the multiplier of the spell - used to let differences in stats affect the strength ofa  spell
		duration = 0;//reset the duration
		eventOn = false;//turning off event based spells until later.
		// This copy is taken before the effect runs, because by the time the spell ends the caster
		// may have set its slot to -1.
		activeSpell = sc_script.activeSpell[casting_hand];
		// The creature wrapper is built only the first time. Later casts reuse it, and the helpers
		// re-initialise it on each acquisition.
		if (targetUnit == null) targetUnit = new creature(this);//set up the targetUnit

		//cast gfx effect
		if (sc_script == tracker.playerscript){
			CamShake.shake(new Vector3(0,0,0.15f),Vector3.zero);
			sc_script.StartCoroutine(sc_script.gfxSpellFinish());
		} else if (GOM.multiplayer){
			sc_script.StartCoroutine(sc_script.gfxSpellFinish());
			if (sc_script.stats.position == 1 && sc_script.stats.sub_unit == 0){
				GOM.camShake(new Vector3(0,0,0.15f),Vector3.zero);
			}
		} else {
			MasterAudio.PlaySound3DAtTransformAndForget("blast1",myTrans);
		}
		//do counterspell after cast gfx
		sc_script.triggerSpellCastedEvent(this);
		// Each counterspell() cast on a caster adds one to its spellFailure. Each later cast by
		// that caster uses up one point and fizzles through spellFail before any effect starts.
		// For example, after two counterspells the next two casts fizzle and the third goes
		// through. An uncounterable caster skips the check and keeps the points.
		if (!sc_script.property.uncounterable && sc_script.property.spellFailure > 0){
			sc_script.property.spellFailure--;
			spellFail();
			return;
		}
		//double spell feats
		sc_script.spellTriggeredFeats();
		
		int di=0;
		// The loop test is evaluated again before every pass. The first pass always runs, since 0
		// is below both 1 and 2. The second pass runs only if the test at di == 1 yields 2, which
		// needs spellBoosted and a fresh roll. With twincastChance 0.25 a boosted cast gets a
		// second coroutine a quarter of the time; the first roll has no effect. Both coroutines
		// share the target array, targetUnit and gfx, and each one ends the spell.
		while(di < (sc_script.spellBoosted && Random.value <= sc_script.property.twincastChance ? 2 : 1)){
			// Maps each spellEnum to its coroutine. commandBeast and dominate reuse mindControl.
			switch (id){//to find the respective function for the spell.
			case spellEnum.firebolt: 
				StartCoroutine(firebolt());
				break;
			case spellEnum.disintegrate: 
				StartCoroutine(disintegrate());
				break;
			case spellEnum.flameMissiles: 
				StartCoroutine(flameMissiles());
				break;
			case spellEnum.flamingBlade: 
				StartCoroutine(flamingBlade());
				break;
			case spellEnum.lunacy: 
				StartCoroutine(lunacy());
				break;
			case spellEnum.oneWithFire: 
				StartCoroutine(oneWithFire());
				break;
			case spellEnum.boilBlood: 
				StartCoroutine(boilBlood());
				break;
			case spellEnum.war: 
				StartCoroutine(war());
				break;
			case spellEnum.swiftAsWind: 
				StartCoroutine(swiftAsWind());
				break;
			case spellEnum.slow: 
				StartCoroutine(slow());
				break;
			case spellEnum.fierceAsFlame: 
				StartCoroutine(fierceAsFlame());
				break;
			case spellEnum.spellTrap: 
				StartCoroutine(spellTrap());
				break;
			case spellEnum.bloodlust: 
				StartCoroutine(bloodlust());
				break;
			case spellEnum.deathlessFrenzy: 
				StartCoroutine(deathlessFrenzy());
				break;
			case spellEnum.kamaitachi: 
				StartCoroutine(kamaitachi());
				break;
			case spellEnum.baptise: 
				StartCoroutine(baptise());
				break;
			case spellEnum.curaga: 
				StartCoroutine(curaga());
				break;
			case spellEnum.mindControl: 
				StartCoroutine(mindControl());
				break;
			case spellEnum.commandBeast: 
				StartCoroutine(mindControl());
				break;
			case spellEnum.dominate: 
				StartCoroutine(mindControl());
				break;
			case spellEnum.primalBoon: 
				StartCoroutine(primalBoon());
				break;
			case spellEnum.barkskin: 
				StartCoroutine(barkskin());
				break;
			case spellEnum.overrun: 
				StartCoroutine(overrun());
				break;
			case spellEnum.solarBurst: 
				StartCoroutine(solarBurst());
				break;
			case spellEnum.inferno: 
				StartCoroutine(inferno());
				break;
			case spellEnum.firePillars: 
				StartCoroutine(firePillars());
				break;
			case spellEnum.despondence: 
				StartCoroutine(despondence());
				break;
			case spellEnum.electricJolt: 
				StartCoroutine(electricJolt());
				break;
			case spellEnum.insight: 
				StartCoroutine(insight());
				break;
			case spellEnum.groundStomp: 
				StartCoroutine(groundStomp());
				break;
			case spellEnum.earthquake: 
				StartCoroutine(earthquake());
				break;
			case spellEnum.crusade: 
				StartCoroutine(crusade());
				break;
			case spellEnum.petrify: 
				StartCoroutine(petrify());
				break;
			case spellEnum.basilisksStare: 
				StartCoroutine(basilisksStare());
				break;
			case spellEnum.frostNova: 
				StartCoroutine(frostNova());
				break;
			case spellEnum.daze: 
				StartCoroutine(daze());
				break;
			case spellEnum.sleep: 
				StartCoroutine(sleep());
				break;
			case spellEnum.entangle: 
				StartCoroutine(entangle());
				break;
			case spellEnum.barbedVines: 
				StartCoroutine(barbedVines());
				break;
			case spellEnum.horror: 
				StartCoroutine(horror());
				break;
			case spellEnum.nightmare: 
				StartCoroutine(nightmare());
				break;
			case spellEnum.blind: 
				StartCoroutine(blind());
				break;
			case spellEnum.allure: 
				StartCoroutine(allure());
				break;
			case spellEnum.invisibility: 
				StartCoroutine(invisibility());
				break;
			case spellEnum.giantGrowth: 
				StartCoroutine(giantGrowth());
				break;
			case spellEnum.yggdrasilsFruits: 
				StartCoroutine(yggdrasilsFruits());
				break;
			case spellEnum.decimate: 
				StartCoroutine(decimate());
				break;
			case spellEnum.arcaneImmunity: 
				StartCoroutine(arcaneImmunity());
				break;
			case spellEnum.globeOfInvulnerability: 
				StartCoroutine(globeOfInvulnerability());
				break;
			case spellEnum.greaterGlobeOfInvulnerability: 
				StartCoroutine(greaterGlobeOfInvulnerability());
				break;
			case spellEnum.trollsBlood: 
				StartCoroutine(trollsBlood());
				break;
			case spellEnum.forceOfGaia: 
				StartCoroutine(forceOfGaia());
				break;
			case spellEnum.ironBody: 
				StartCoroutine(ironBody());
				break;
			case spellEnum.arcaneArchon: 
				StartCoroutine(arcaneArchon());
				break;
			case spellEnum.soundBlast: 
				StartCoroutine(soundBlast());
				break;
			case spellEnum.holyLight: 
				StartCoroutine(holyLight());
				break;
			case spellEnum.valor: 
				StartCoroutine(valor());
				break;
			case spellEnum.siphoningMist: 
				StartCoroutine(siphoningMist());
				break;
			case spellEnum.plagueBomb: 
				StartCoroutine(plagueBomb());
				break;
			case spellEnum.clarity: 
				StartCoroutine(clarity());
				break;
			case spellEnum.fieryRain: 
				StartCoroutine(fieryRain());
				break;
			case spellEnum.shennongsBlessing: 
				StartCoroutine(shennongsBlessing());
				break;
			case spellEnum.despair: 
				StartCoroutine(despair());
				break;
			case spellEnum.mist: 
				StartCoroutine(mist());
				break;
			case spellEnum.phoenixDown: 
				StartCoroutine(phoenixDown());
				break;
			case spellEnum.aquaVitae: 
				StartCoroutine(aquaVitae());
				break;
			case spellEnum.web: 
				StartCoroutine(web());
				break;
			case spellEnum.xenophobia: 
				StartCoroutine(xenophobia());
				break;
			case spellEnum.stoneskin: 
				StartCoroutine(stoneskin());
				break;
			case spellEnum.imprism: 
				StartCoroutine(imprism());
				break;
			case spellEnum.flameShield: 
				StartCoroutine(flameShield());
				break;
			case spellEnum.frostShield: 
				StartCoroutine(frostShield());
				break;
			case spellEnum.dampeningField: 
				StartCoroutine(dampeningField());
				break;
			case spellEnum.waterWall: 
				StartCoroutine(waterWall());
				break;
			case spellEnum.wallOfSpears: 
				StartCoroutine(wallOfSpears());
				break;
			case spellEnum.zettaiRyouiki: 
				StartCoroutine(zettaiRyouiki());
				break;
			case spellEnum.reflectingShield: 
				StartCoroutine(reflectingShield());
				break;
			case spellEnum.realityBubble: 
				StartCoroutine(realityBubble());
				break;
			case spellEnum.manaShell: 
				StartCoroutine(manaShell());
				break;
			case spellEnum.circleOfProtection: 
				StartCoroutine(circleOfProtection());
				break;
			case spellEnum.haven: 
				StartCoroutine(haven());
				break;
			case spellEnum.healingSigil: 
				StartCoroutine(healingSigil());
				break;
			case spellEnum.shatterShield: 
				StartCoroutine(shatterShield());
				break;
			case spellEnum.badBreath: 
				StartCoroutine(badBreath());
				break;
			case spellEnum.demonFire: 
				StartCoroutine(demonFire());
				break;
			case spellEnum.vitriolicOrb: 
				StartCoroutine(vitriolicOrb());
				break;
			case spellEnum.magmaBlast: 
				StartCoroutine(magmaBlast());
				break;
			case spellEnum.orderlyAsForest: 
				StartCoroutine(orderlyAsForest());
				break;
			case spellEnum.spiritBomb: 
				StartCoroutine(spiritBomb());
				break;
			case spellEnum.sling: 
				StartCoroutine(sling());
				break;
			case spellEnum.illumination: 
				StartCoroutine(illumination());
				break;
			case spellEnum.manaBloom: 
				StartCoroutine(manaBloom());
				break;
			case spellEnum.concentration: 
				StartCoroutine(concentration());
				break;
			case spellEnum.powerSurge: 
				StartCoroutine(powerSurge());
				break;
			case spellEnum.bloodMagic: 
				StartCoroutine(bloodMagic());
				break;
			case spellEnum.immix: 
				StartCoroutine(immix());
				break;
			case spellEnum.yggdrasilsSeed: 
				StartCoroutine(yggdrasilsSeed());
				break;
			case spellEnum.manaDrain: 
				StartCoroutine(manaDrain());
				break;
			case spellEnum.dissipate: 
				StartCoroutine(dissipate());
				break;
			case spellEnum.manaBarbs: 
				StartCoroutine(manaBarbs());
				break;
			case spellEnum.silence: 
				StartCoroutine(silence());
				break;
			case spellEnum.conflagration: 
				StartCoroutine(conflagration());
				break;
			case spellEnum.jokulhaup: 
				StartCoroutine(jokulhaup());
				break;
			case spellEnum.eruption: 
				StartCoroutine(eruption());
				break;
			case spellEnum.bladeStorm: 
				StartCoroutine(bladeStorm());
				break;
			case spellEnum.deathFog: 
				StartCoroutine(deathFog());
				break;
			case spellEnum.sandstorm: 
				StartCoroutine(sandstorm());
				break;
			case spellEnum.counterspell: 
				StartCoroutine(counterspell());
				break;
			case spellEnum.mindleech: 
				StartCoroutine(mindleech());
				break;
			case spellEnum.mindscrew: 
				StartCoroutine(mindscrew());
				break;
			case spellEnum.memoryLapse: 
				StartCoroutine(memoryLapse());
				break;
			case spellEnum.stasis: 
				StartCoroutine(stasis());
				break;
			case spellEnum.insectSwarm: 
				StartCoroutine(insectSwarm());
				break;
			case spellEnum.manaBurn: 
				StartCoroutine(manaBurn());
				break;
			case spellEnum.aetherStorm: 
				StartCoroutine(aetherStorm());
				break;
			case spellEnum.tekagen: 
				StartCoroutine(tekagen());
				break;
			case spellEnum.blackVise: 
				StartCoroutine(blackVise());
				break;
			case spellEnum.soulTrap: 
				StartCoroutine(soulTrap());
				break;
			case spellEnum.acidRain: 
				StartCoroutine(acidRain());
				break;
			case spellEnum.luBansBlessing: 
				StartCoroutine(luBansBlessing());
				break;
			case spellEnum.meteorStrike: 
				StartCoroutine(meteorStrike());
				break;
			case spellEnum.auraDrill: 
				StartCoroutine(auraDrill());
				break;
			case spellEnum.peashot: 
				StartCoroutine(peashot());
				break;
			case spellEnum.gatlingPeashot: 
				StartCoroutine(gatlingPeashot());
				break;
			case spellEnum.bury: 
				StartCoroutine(bury());
				break;
			case spellEnum.entomb: 
				StartCoroutine(entomb());
				break;
			case spellEnum.banishOutsider: 
				StartCoroutine(banishOutsider());
				break;
			case spellEnum.twister: 
				StartCoroutine(twister());
				break;
			case spellEnum.unsummon: 
				StartCoroutine(unsummon());
				break;
			case spellEnum.longinusStela: 
				StartCoroutine(longinusStela());
				break;
			case spellEnum.aegisStela: 
				StartCoroutine(aegisStela());
				break;
			case spellEnum.twinTower: 
				StartCoroutine(twinTower());
				break;
			case spellEnum.chainBolts: 
				StartCoroutine(chainBolts());
				break;
			case spellEnum.unshakableAsMountain: 
				StartCoroutine(unshakableAsMountain());
				break;
			case spellEnum.blink: 
				StartCoroutine(blink());
				break;
			case spellEnum.vortex: 
				StartCoroutine(vortex());
				break;
			case spellEnum.teleporterTrap: 
				StartCoroutine(teleporterTrap());
				break;
			case spellEnum.dismiss: 
				StartCoroutine(dismiss());
				break;
			case spellEnum.teleport: 
				StartCoroutine(teleport());
				break;
			case spellEnum.rockHalo: 
				StartCoroutine(rockHalo());
				break;
			case spellEnum.orbOfChaos: 
				StartCoroutine(orbOfChaos());
				break;
			case spellEnum.spectralBlade: 
				StartCoroutine(spectralBlade());
				break;
			case spellEnum.martyr: 
				StartCoroutine(martyr());
				break;
			case spellEnum.eightMaidens: 
				StartCoroutine(eightMaidens());
				break;
			case spellEnum.shadowMirror: 
				StartCoroutine(shadowMirror());
				break;
			case spellEnum.chainLightning: 
				StartCoroutine(chainLightning());
				break;
			case spellEnum.lifelink: 
				StartCoroutine(lifelink());
				break;
			case spellEnum.feedback: 
				StartCoroutine(feedback());
				break;
			case spellEnum.umbilicus: 
				StartCoroutine(umbilicus());
				break;
			case spellEnum.thornArmor: 
				StartCoroutine(thornArmor());
				break;
			case spellEnum.sanctuary: 
				StartCoroutine(sanctuary());
				break;
			case spellEnum.thunderstorm: 
				StartCoroutine(thunderstorm());
				break;
			case spellEnum.iceSpikes: 
				StartCoroutine(iceSpikes());
				break;
			case spellEnum.etherealArmor: 
				StartCoroutine(etherealArmor());
				break;
			case spellEnum.bladeBarrier: 
				StartCoroutine(bladeBarrier());
				break;
			case spellEnum.ram: 
				StartCoroutine(ram());
				break;
			case spellEnum.mistForm: 
				StartCoroutine(mistForm());
				break;
			case spellEnum.infiniteBladeWorks: 
				StartCoroutine(infiniteBladeWorks());
				break;
			case spellEnum.armageddon: 
				StartCoroutine(armageddon());
				break;
			case spellEnum.simulacrum: 
				StartCoroutine(simulacrum());
				break;
			// Any id without its own case runs dummySpell, which only logs a message and ends the
			// spell normally.
			default: 
				StartCoroutine(dummySpell());
				break;
			}
			di++;
		}
	}
	/// <summary>
	/// Ends a finished spell. If the caster's slot for this hand is already -1, the card is given
	/// back through endCanceledSpell. Otherwise the caster's finishSpell handles the hand.
	/// </summary>
	void endSpell(){//used to end a spell as a regular spell
		if (sc_script.activeSpell[casting_hand] == -1){
			endCanceledSpell();
		} else {
			sc_script.finishSpell(casting_hand);
		}
	}
	/// <summary>
	/// Ends the spell normally and then overwrites the cooldown of the cached spell with t. Both
	/// callers, unsummon and primalBoon, pass no argument, so the cooldown is set to 0.
	/// </summary>
	void endCantrip(float t=0.0f){//used to end a spell as a cantrip
		endSpell();
		sc_script.CDtimer[activeSpell] = t;
		// The raw cooldown is sent only when the local player is faction 0 and the caster is
		// faction 1.
		if (GOM.multiplayer && GOM.playerFaction == 0 && sc_script.stats.faction == 1){//sync the raw cd time
			sc_script.sendMsg(spellcastingAction.cantrip,new object[1]{activeSpell});
		}
	}
	/// <summary>
	/// Gives the cached spell back to the caster as a card instead of finishing it.
	/// </summary>
	void endCanceledSpell(){//used to end the spell as a spell that cannot be completed
		sc_script.drawCard(activeSpell);
	}
	/// <summary>
	/// Fizzling reports the spell name locally, and to the other player in multiplayer. A hand
	/// still held is interrupted, so the card stays in it; a released hand ends as endSpell does.
	/// </summary>
	void spellFail(){//used to indicate that spell failed to cast like a target is unavailable. And thus the caster keeps the spell instead of it going into cooldown.
		sb = new StringBuilder(spellMethods.spellName(id)).Append(" fizzles.");
		tracker_gui.text(sb);
		if (GOM.multiplayer){
			sc_script.sendMsg(spellcastingAction.p2Text,new object[1]{spellMethods.spellName(id) + " fizzles."});
		}
		// Uses the same -1 test as endSpell. A released hand gets its card back. A hand still held
		// is interrupted through interruptSpell, not finished.
		if (sc_script.activeSpell[casting_hand] == -1){
			endCanceledSpell();
		} else {
			sc_script.interruptSpell(casting_hand);
		}
	}
	
		
	#region spell scripts
	/// <summary>
	/// Pattern used by most single-target spells. acquireClosestTarget(true,1) puts the live unit
	/// of the selected group nearest this object into slot 0. targetable must also agree, or the
	/// spell fizzles. The missile is spawned at the casting hand's weapon with its values scaled by
	/// multiplier. After one frame the spell ends.
	/// </summary>
	IEnumerator firebolt(){//spell test case
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			gfx = GOM.missileInstA("firebolt",sc_script.wpn[casting_hand].position,300.0f * multiplier,d_type.fire, 20, 10,6,sc_script.stats,target[0],mp,missileType.straight,id);
			// The camera shakes only for casters in slot 0 of their group. Faction 0 uses the
			// local CamShake against the missile's direction, and faction 1 sends half the forward
			// vector to the second player's camera.
			if (sc_script.stats.sub_unit == 0){
				if (sc_script.stats.faction == 0){
					CamShake.shake(CamShake.myTrans.InverseTransformDirection(-gfx.transform.forward),Vector3.zero);
				} else {
					GOM.p2Shake(gfx.transform.forward * 0.5f);
				}
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Channelled damage. Every 0.25 s, while the hand is held and the target lives, spendMana(4,
	/// 2.5f) pays for a 12.5*multiplier physical hit. With multiplier 1.2 that is 15 per tick and
	/// 60 a second, for 10 mana a second. If the mana runs out, the loop stops and the spell still
	/// ends normally.
	/// </summary>
	IEnumerator infiniteBladeWorks(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id) && target[0].spellable(sc_script.stats,id,mp)){
			gfx = GOM.gfxInstPOD("unlimitedBlades",Vector3.zero,target[0]);
			while (sc_script.activeSpell[casting_hand] != -1 && !target[0].dead){
				if (sc_script.spendMana(4,2.5f)){
					// A shielded target first passes the hit through hitShield, which can change
					// tempdmg by ref. Damage lands only when the shield answers ignore, and then
					// it uses the changed amount.
					if (target[0].shield != null){
						float tempdmg = 12.5f * multiplier;
						if (target[0].shield.hitShield(d_type.physical,ref tempdmg,mp) == shieldEffect.ignore){
							target[0].take_damage(d_type.physical,tempdmg);
						}
					} else {
						target[0].take_damage(d_type.physical,12.5f * multiplier);
					}
				} else {
					break;
				}
				yield return new WaitForSeconds(0.25f);
			}
			yield return null;
			// The blades effect is destroyed only after the loop has finished.
			Destroy(gfx);
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// The first scaled value is random: Random.value lies in [0,1], so it ranges from 0 to
	/// 500*multiplier on each cast. The homing orb is not followed after it is spawned.
	/// </summary>
	IEnumerator orbOfChaos(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			GOM.missileInstA("chaosOrb",sc_script.wpn[casting_hand].position,Random.value * 500 * multiplier,d_type.fire, 20, 7,10,sc_script.stats,target[0],mp,missileType.homing,id);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Three homing bolts go to the same target[0], 0.5 s apart: fire, then frost, then shock. The
	/// target is not checked again between bolts, so later bolts still launch if it dies.
	/// </summary>
	IEnumerator chainBolts(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			GOM.missileInstA("boltFire",sc_script.wpn[casting_hand].position,100.0f * multiplier,d_type.fire, 20, 0,6,sc_script.stats,target[0],mp,missileType.homing,id);
			yield return new WaitForSeconds(0.5f);
			GOM.missileInstA("boltIce",sc_script.wpn[casting_hand].position,100.0f * multiplier,d_type.frost, 20, 0,6,sc_script.stats,target[0],mp,missileType.homing,id);
			yield return new WaitForSeconds(0.5f);
			GOM.missileInstA("boltShock",sc_script.wpn[casting_hand].position,100.0f* multiplier,d_type.shock, 20, 0,6,sc_script.stats,target[0],mp,missileType.homing,id);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// acquireThreeChain searches foes from rank 1 up. The bolt then travels caster to target 0,
	/// target 0 to target 1, and target 1 to target 2. A shield collider on any leg can end the
	/// chain there. Whatever is left in targetUnit.target afterwards receives the shock
	/// damage-over-time.
	/// </summary>
	IEnumerator chainLightning(){//hit 3
		duration = 1.95f;//lowered slightly to guard against issues with currently held units during OTC
		// 1024 is a squared range, so each hop looks up to 32 units from the previous link. For
		// example, if the foes are 10, 25 and 40 units from the caster in a line, 15 units apart,
		// the chain picks the 10, hops 15 to the 25, then 15 to the 40.
		if (acquireThreeChain(1-sc_script.stats.faction, 1, 1024f) > 0){
			int jump = 3;
			float dmg=0.0f;
			// dmg stays 0 because these casts only ask the shield what it does; the damage itself
			// comes later from the damage-over-time.
			RaycastHit hit;//gets its own in case the obstructtion is not a shield
			// The linecast uses the same collider mask as the other shield checks in this file and
			// expects a shieldScript on whatever it hits. nullify draws the beam to the shield and
			// empties the target list. reflect also empties the list and puts the caster in it.
			// Both set jump to 0.
			if (Physics.Linecast(sc_script.wpn[casting_hand].position,targetUnit.target[0].myTrans.position + targetUnit.target[0].cc.center*1.4f,out hit,32768)){
                switch (hit.collider.GetComponent<shieldScript>().hitShield(d_type.shock,ref dmg,mp)){
                case shieldEffect.nullify:
                    GOM.beamInst("beamShock",sc_script.stats,sc_script.wpn[casting_hand].position - myTrans.position,hit.point,2);
					targetUnit.target.Clear();
					jump = 0;
                    break;
                case shieldEffect.reflect:
                    GOM.beamInst("beamShock",sc_script.stats,sc_script.wpn[casting_hand].position - myTrans.position,hit.point,2);
					targetUnit.target.Clear();
					targetUnit.target.Add(sc_script.stats);
					jump = 0;
                    break;
                }
			}
			
			// The first leg is drawn only if no shield stopped it. Each drawn leg uses up one of
			// the three jumps.
			if (jump > 0) {
				GOM.beamInst("beamShock",sc_script.stats,sc_script.wpn[casting_hand].position - myTrans.position,targetUnit.target[0],targetUnit.target[0].cc.center*1.4f,2);
				GOM.gfxInst("blastShock",targetUnit.target[0].myTrans.position + targetUnit.target[0].cc.center*1.4f,targetUnit.target[0].myTrans.rotation,0);
				jump--;
			}
			
			// Second leg. A shield between target 0 and target 1 removes targets 2 and 1 (index 2
			// first, so index 1 stays valid). Target 0 keeps the damage-over-time, and a reflect
			// adds the caster as well.
			if (jump > 0 && targetUnit.target.Count > 1){//jump to target 2
				if (Physics.Linecast(targetUnit.target[0].myTrans.position + targetUnit.target[0].cc.center*1.4f,targetUnit.target[1].myTrans.position + targetUnit.target[1].cc.center*1.4f,out hit,32768)){
					switch (hit.collider.GetComponent<shieldScript>().hitShield(d_type.shock,ref dmg,mp)){
					case shieldEffect.nullify:
						GOM.beamInst("beamShock",targetUnit.target[0],targetUnit.target[0].cc.center*1.4f,hit.point,2);
						if (targetUnit.target.Count > 2) targetUnit.target.RemoveAt(2);
						targetUnit.target.RemoveAt(1);
						jump = 0;
						break;
					case shieldEffect.reflect:
						GOM.beamInst("beamShock",sc_script.stats,sc_script.wpn[casting_hand].position - myTrans.position,hit.point,2);
						if (targetUnit.target.Count > 2) targetUnit.target.RemoveAt(2);
						targetUnit.target.RemoveAt(1);
						targetUnit.target.Add(sc_script.stats);
						jump = 0;
						break;
					}
				}
				if (jump > 0) {
					GOM.beamInst("beamShock",targetUnit.target[0],targetUnit.target[0].cc.center*1.4f,targetUnit.target[1],targetUnit.target[1].cc.center*1.4f,2);
					GOM.gfxInst("blastShock",targetUnit.target[1].myTrans.position + targetUnit.target[1].cc.center*1.4f,targetUnit.target[1].myTrans.rotation,0);
					jump--;
				}
			}
				
			// Third leg, the same pattern: a shield here drops only target 2.
			if (jump > 0 && targetUnit.target.Count > 2){//jump to target 3
				if (Physics.Linecast(targetUnit.target[1].myTrans.position + targetUnit.target[1].cc.center*1.4f,targetUnit.target[2].myTrans.position + targetUnit.target[2].cc.center*1.4f,out hit,32768)){//the case hit 3
					switch (hit.collider.GetComponent<shieldScript>().hitShield(d_type.shock,ref dmg,mp)){
					case shieldEffect.nullify:
						GOM.beamInst("beamShock",targetUnit.target[1],targetUnit.target[1].cc.center*1.4f,hit.point,2);
						targetUnit.target.RemoveAt(2);
						jump = 0;
						break;
					case shieldEffect.reflect:
						GOM.beamInst("beamShock",sc_script.stats,sc_script.wpn[casting_hand].position - myTrans.position,hit.point,2);
						targetUnit.target.RemoveAt(2);
						targetUnit.target.Add(sc_script.stats);
						jump = 0;
						break;
					}
				}
				if (jump > 0) {
					GOM.beamInst("beamShock",targetUnit.target[1],targetUnit.target[1].cc.center*1.4f,targetUnit.target[2],targetUnit.target[2].cc.center*1.4f,2);
					GOM.gfxInst("blastShock",targetUnit.target[2].myTrans.position + targetUnit.target[2].cc.center*1.4f,targetUnit.target[2].myTrans.rotation,0);
					jump--;
				}
			}
				
			// The += applies to the list as the legs left it: only the units the bolt reached,
			// plus the caster after a reflect.
			if (targetUnit.target.Count > 0){//DOT applied to the original target 
				targetUnit += gains.shockDOT * 150.0f;
			}
			yield return null;
			endSpell();
		} else {
			spellFail();//no targets entered
		}
	}
	
	/// <summary>
	/// The bomb starts 6 units above the weapon.
	/// </summary>
	IEnumerator spiritBomb(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			GOM.missileInstA("spirtBomb",sc_script.wpn[casting_hand].position + Vector3.up*6,200.0f * multiplier,d_type.arcane, 5, 0.5f,30,sc_script.stats,target[0],mp,missileType.homing,id);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Same flow as firebolt, but a physical rock on an arc path.
	/// </summary>
	IEnumerator sling(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			gfx = GOM.missileInstA("rockThrow",sc_script.wpn[casting_hand].position,200.0f * multiplier,d_type.physical, 20, 10,6,sc_script.stats,target[0],mp,missileType.arc,id);
			if (sc_script.stats.sub_unit == 0){
				if (sc_script.stats.faction == 0){
					CamShake.shake(CamShake.myTrans.InverseTransformDirection(-gfx.transform.forward),Vector3.zero);
				} else {
					GOM.p2Shake(gfx.transform.forward * 0.5f);
				}
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}

	/// <summary>
	/// Uses missileInstB, which takes this script instead of mp and id, so the missile gets this
	/// spell object itself.
	/// </summary>
	IEnumerator demonFire(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			gfx = GOM.missileInstB("demonFire",sc_script.wpn[casting_hand].position,300.0f * multiplier,d_type.fire,20,10,6,sc_script.stats,target[0],missileType.homing,this);
			if (sc_script.stats.sub_unit == 0){
				if (sc_script.stats.faction == 0){
					CamShake.shake(CamShake.myTrans.InverseTransformDirection(-gfx.transform.forward),Vector3.zero);
				} else {
					GOM.p2Shake(gfx.transform.forward * 0.5f);
				}
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// Starts one unit above the weapon, with 0 as its first scaled value.
	/// </summary>
	IEnumerator auraDrill(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			gfx = GOM.missileInstB("auraDrill",sc_script.wpn[casting_hand].position + Vector3.up,0,d_type.arcane,8,2,20,sc_script.stats,target[0],missileType.arc,this);
			if (sc_script.stats.sub_unit == 0){
				if (sc_script.stats.faction == 0){
					CamShake.shake(CamShake.myTrans.InverseTransformDirection(-gfx.transform.forward),Vector3.zero);
				} else {
					GOM.p2Shake(gfx.transform.forward * 0.5f);
				}
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Four shots 0.25 s apart. Each one starts from a point offset up and forward, plus a random
	/// point inside a unit sphere, so the volley spreads.
	/// </summary>
	IEnumerator peashot(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			for (int i=0; i<4; i++){
				GOM.missileInstB("peaShot",sc_script.wpn[casting_hand].position + new Vector3(0,1.5f,1.5f) + Random.insideUnitSphere,25.0f * multiplier,d_type.physical,17,0,20,sc_script.stats,target[0],missileType.straight,this);
				yield return new WaitForSeconds(0.25f);
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}

	/// <summary>
	/// The opening volley matches peashot. After it, a shot follows every 0.25 s while the target
	/// lives, the hand is held and spendMana(5,10) succeeds.
	/// </summary>
	IEnumerator gatlingPeashot(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			for (int i=0; i<4; i++){
				GOM.missileInstB("peaShot",sc_script.wpn[casting_hand].position + new Vector3(0,1.5f,1.5f) + Random.insideUnitSphere,25.0f * multiplier,d_type.physical,17,0,20,sc_script.stats,target[0],missileType.straight,this);
				yield return new WaitForSeconds(0.25f);
			}
			// p counts the extra shots, so each one's dispelPower rises by 10: 55 for the first,
			// 65 for the second, 145 for the tenth.
			int p = 0;
			while (!target[0].dead && sc_script.activeSpell[casting_hand] != -1 && sc_script.spendMana(5,10)){
				p++;
				gfx = GOM.missileInstB("peaShot",sc_script.wpn[casting_hand].position + new Vector3(0,1.5f,1.5f) + Random.insideUnitSphere,25.0f * multiplier,d_type.physical,17,0,20,sc_script.stats,target[0],missileType.straight,this);
				gfx.GetComponent<missileDebuffAura>().dispelPower = 45.0f + (10*p);
				yield return new WaitForSeconds(0.25f);
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}

	IEnumerator vitriolicOrb(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			gfx = GOM.missileInstB("vOrb",sc_script.wpn[casting_hand].position,300.0f * multiplier,d_type.physical,20,10,6,sc_script.stats,target[0],missileType.homing,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// Fails only when no target can be found. If spellable refuses, no aura is attached, yet the
	/// spell still ends normally.
	/// </summary>
	IEnumerator plagueBomb(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			if (target[0].spellable(sc_script.stats,id,mp)){
				target[0].gameObject.AddComponent<plagueBombAuraBuff>().setup(this);
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// Same gate as plagueBomb: a spellable refusal uses up the cast with no effect.
	/// </summary>
	IEnumerator shennongsBlessing(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			if (target[0].spellable(sc_script.stats,id,mp)){
				target[0].gameObject.AddComponent<shennongsBlessingAuraBuff>().setup(this);
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Needs five slots filled. acquireWeakestTarget with allowRepeat reuses foes when fewer than
	/// five exist, so one live foe gets all five missiles. The missiles go out 0.2 s apart, offset
	/// ±0.25 and ±0.5 sideways.
	/// </summary>
	IEnumerator flameMissiles(){
		if (acquireWeakestTarget(5,true) == 5){
			GOM.missileInstA("fireMissle",sc_script.wpn[casting_hand].position + Vector3.up*0.25f,100.0f* multiplier,d_type.fire, 10, 5,8,sc_script.stats,target[0],mp,missileType.homing,id);
			yield return new WaitForSeconds(0.2f);
			GOM.missileInstA("fireMissle",sc_script.wpn[casting_hand].position + Vector3.up*0.25f + transform.right*0.25f,100.0f* multiplier,d_type.fire, 10, 5,8,sc_script.stats,target[1],mp,missileType.homing,id);
			yield return new WaitForSeconds(0.2f);
			GOM.missileInstA("fireMissle",sc_script.wpn[casting_hand].position + Vector3.up*0.25f - transform.right*0.25f,100.0f* multiplier,d_type.fire, 10, 5,8,sc_script.stats,target[2],mp,missileType.homing,id);
			yield return new WaitForSeconds(0.2f);
			GOM.missileInstA("fireMissle",sc_script.wpn[casting_hand].position + Vector3.up*0.25f + transform.right*0.5f,100.0f* multiplier,d_type.fire, 10, 5,8,sc_script.stats,target[3],mp,missileType.homing,id);
			yield return new WaitForSeconds(0.2f);
			GOM.missileInstA("fireMissle",sc_script.wpn[casting_hand].position + Vector3.up*0.25f - transform.right*0.5f,100.0f* multiplier,d_type.fire, 10, 5,8,sc_script.stats,target[4],mp,missileType.homing,id);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// A burst centred on the caster, radius 6. If the caster has its own shield, the shield
	/// decides: ignore hits nearby units from rank 0 up except the caster, and reflect turns the
	/// blast onto friendly units within 6. Any other shield answer deals no damage.
	/// </summary>
	IEnumerator solarBurst(){
		GOM.gfxInst("sunburst",myTrans.position,myTrans.rotation,0);
		if (sc_script.stats.shield != null ){//targeting self
			float tempDmg = 400.0f * multiplier;
			switch (sc_script.stats.shield.hitShield(d_type.fire, ref tempDmg, mp)){
			case shieldEffect.ignore:
				if (nearbyUnits(myTrans.position,6f,0,true) > 0){
					// hitShield sees the scaled amount, and dividing by multiplier takes it back
					// to the base scale the unshielded branch uses. With multiplier 2 and an
					// untouched 800, the damage gain is 400, the same as with no shield.
					targetUnit += gains.fireDamage * (tempDmg/ multiplier);
				}
				break;
			case shieldEffect.reflect:
				if (nearbyFriendUnits(myTrans.position,6f,0) > 0){
					targetUnit += gains.fireDamage * (tempDmg/ multiplier);
				}
				break;
			}
		} else if (nearbyUnits(myTrans.position,6f,0,true) > 0){
			targetUnit += gains.fireDamage * 400.0f;
		}
        yield return null;
        endSpell();
	}
	
	/// <summary>
	/// Five spikes, 4, 8, 12, 16 and 20 units ahead, 0.2 s apart. Each one hits foes and friends
	/// from rank 1 up within 4, except the caster, with frost damage and a speed penalty.
	/// </summary>
	IEnumerator iceSpikes(){
		duration = 20.0f;
		float tempDmg = 200.0f * multiplier;
		Vector3 startPos = myTrans.position;
		Vector3 forwardV = myTrans.forward * 4.0f;
		for (int i=1; i<6; i++){
			RaycastHit hit;
			Vector3 hitPos;
			// Drops a ray from 50 units above to find the ground. If it misses, the spike sits at
			// the flat offset.
			if (Physics.Raycast(startPos + forwardV*i + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
				hitPos = hit.point;
			} else {
				hitPos = startPos + forwardV*i;
			}
			GOM.gfxInst("iceSpike",hitPos,myTrans.rotation,0);
			// tempDmg is shared by all the spikes, so any change a shield makes by ref carries on
			// to the later spikes.
			Collider[] shields = Physics.OverlapSphere(hitPos,4f,32768);
			if (shields.Length > 0){
				for (int i2=0; i2<shields.Length; i2++){
					switch (shields[i2].GetComponent<shieldScript>().hitShield(d_type.frost,ref tempDmg,mp)){
					case shieldEffect.nullify:
						tempDmg = 0.0f;
						continue;
					case shieldEffect.reflect:
						tempDmg = 0.0f;
						continue;
					}
				}
			}
			// A nullify or reflect sets the damage to 0, and the line of spikes stops at that
			// point.
			if (tempDmg <= 0.0f) break;
			if (nearbyUnits(hitPos,4f,1,true) > 0){
				targetUnit += gains.frostDamage * (tempDmg/multiplier);
				targetUnit += gains.speed * -50.0f;
			}
			yield return new WaitForSeconds(0.2f);
		}
        yield return null;
        endSpell();
	}
	
	/// <summary>
	/// Calls breach(125) on every shield-mask collider within 20 of this object, friend or foe
	/// alike. It never fizzles.
	/// </summary>
	IEnumerator shatterShield(){
		GOM.gfxInst("GroundFX_Fire01",myTrans.position,myTrans.rotation,0);
		Collider[] shields = Physics.OverlapSphere(transform.position,20f,32768);
		if (shields.Length > 0){
			for (int i=0; i<shields.Length; i++){
				shields[i].GetComponent<shieldScript>().breach(125);
			}
		}
        yield return null;
        endSpell();
	}
	/// <summary>
	/// Stuns units from rank 1 up within 6, except the caster, for 20 s.
	/// </summary>
	IEnumerator soundBlast(){
		GOM.gfxInst("soundBlast",myTrans.position + Vector3.up*2,myTrans.rotation,0);
		duration = 20.0f;
		if (nearbyUnits(myTrans.position,6f,1,true) > 0){
			targetUnit += eff.stun;
		}
		// This sits outside the if, so it runs whether or not the search found anyone.
		targetUnit += gains.physDamage * 100f;
		yield return null;
		endSpell();
	}
	
	/// <summary>
	/// Goes through every foe rank from 1 to 7. For faction 1, rank 3, slot 2 the index is 40 + 15
	/// + 2 = 57. Each live unit that spellable accepts gets loseLife(0.1f) and a claw effect at
	/// chest height.
	/// </summary>
	IEnumerator decimate(){
		int foe = 1 - sc_script.stats.faction;
		for (int i=1; i<8; i++){
			for (int j=0; j<5; j++){
				if (tracker_gui.unitStats[foe*40 + i*5 + j] != null && !tracker_gui.unitStats[foe*40 + i*5 + j].dead && tracker_gui.unitStats[foe*40 + i*5 + j].spellable(sc_script.stats,id,mp)){
					tracker_gui.unitStats[foe*40 + i*5 + j].loseLife(0.1f);
					GOM.gfxInst("clawBase",tracker_gui.unit[foe*40 + i*5 + j].position + Vector3.up*1.4f,tracker_gui.unit[foe*40 + i*5 + j].rotation,0);
				}
			}
		}
		yield return null;
		endSpell();
	}
	
	/// <summary>
	/// Deals 300 physical damage straight through take_damage to every non-flying unit within 4,
	/// from rank 0 up, of both factions, except the caster.
	/// </summary>
	IEnumerator groundStomp(){
		GOM.gfxInst("sand_exp",myTrans.position,myTrans.rotation,4);
		GOM.localShake(myTrans.position,new Vector3(0,0.6f,0),Vector3.zero);
		if (nearbyUnits(transform.position,4f,0,true) > 0){
			for (int i=0; i<targetUnit.target.Count; i++){
				if (!targetUnit.target[i].fly){
					targetUnit.target[i].take_damage(d_type.physical,300f,sc_script.stats,false);
				}
			}
		}
		yield return null;
        endSpell();
	}

	/// <summary>
	/// The sword appears, then a flash 0.5 s later, then a hit 0.2 s after that. The area is 4
	/// units ahead with radius 4, measured from where the caster is when the hit lands. This spell
	/// has no final one-frame wait.
	/// </summary>
	IEnumerator spectralBlade(){
		GOM.gfxInstS("pSword",myTrans.position+Vector3.up*1.5f,myTrans.rotation,"sbGFX",0);
		yield return new WaitForSeconds(0.5f);
		GOM.gfxInst("flash",myTrans.position,myTrans.rotation,4);
		yield return new WaitForSeconds(0.2f);
		if (nearbyUnits(myTrans.position + myTrans.forward*4,4f,1,true) > 0){
			targetUnit += gains.physDamage * 200.0f;
		}
		endSpell();
	}
	
	/// <summary>
	/// Freezes units of both factions from rank 2 up within 7, except the caster, for 20 s.
	/// </summary>
	IEnumerator frostNova(){
		duration = 20.0f;
		GOM.gfxInst("nova",myTrans.position,myTrans.rotation,0);
		if (nearbyUnits(transform.position,7f,2,true) > 0){
			targetUnit += eff.freeze;
		}
        yield return null;
        endSpell();
	}

	/// <summary>
	/// Fear only reaches foes, rank 1 up, within 7.
	/// </summary>
	IEnumerator horror(){
		duration = 20.0f;
		GOM.gfxInst("deathExplosion",myTrans.position,myTrans.rotation,0);
		if (nearbyFoeUnits(transform.position,7f,1) > 0){
			targetUnit += eff.fear;
		}
        yield return null;
        endSpell();
	}
	/// <summary>
	/// Centred 7 units ahead, on the ground when the downward ray hits something.
	/// </summary>
	IEnumerator nightmare(){
		duration = 20.0f;
		RaycastHit hit;
		if (Physics.Raycast(transform.position + transform.forward*7.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
			GOM.gfxInst("deathExplosion",hit.point,myTrans.rotation,0);
		} else {
			GOM.gfxInst("deathExplosion",myTrans.position+myTrans.forward*7.0f,myTrans.rotation,0);
		}
		// When the ray misses, hit stays at its default value, whose transform is null. The search
		// then uses the flat point, the same one the effect used.
		if (nearbyFoeUnits(hit.transform == null ? transform.position + transform.forward*7.0f : hit.point,7f,1) > 0){
			targetUnit += eff.nightmare;
		}
		yield return null;
		endSpell();
	}
	
	/// <summary>
	/// Every non-flying live unit on both sides gets a physical damage-over-time: 50 for ranks 1 to
	/// 7 and 75 for rank 0.
	/// </summary>
	IEnumerator earthquake(){
		GOM.earthQuake(8f);
		for (int i=0; i<2; i++){
			for (int j=1; j<8; j++){
				for (int k=0; k<5; k++){
					if (tracker_gui.unitStats[i*40 + j*5 + k] != null && !tracker_gui.unitStats[i*40 + j*5 + k].dead && !tracker_gui.unitStats[i*40 + j*5 + k].fly){
						tracker_gui.unitStats[i*40 + j*5 + k].gameObject.AddComponent<DOTbuff>().setup(d_type.physical, 50.0f,7.9f,200.0f/*DOT of 50 over 8 seconds*/,spellEnum.earthquake,null);
					}
				}
			}
		}
		for (int i=0; i<2; i++){
			for (int k=0; k<5; k++){
				if (tracker_gui.unitStats[i*40 + k] != null && !tracker_gui.unitStats[i*40 + k].dead && !tracker_gui.unitStats[i*40 + k].fly){
					tracker_gui.unitStats[i*40 + k].gameObject.AddComponent<DOTbuff>().setup(d_type.physical, 75.0f,7.9f,200.0f/*DOT of 75 over 8 seconds*/,spellEnum.earthquake,null);
				}
			}
		}
		yield return null;
		endSpell();
	}

	/// <summary>
	/// Uses up all of cur_mp[0]. Damage is set before the spend: 40 mana at multiplier 1 gives 200,
	/// so each damage-over-time starts with 50. Every live unit on both sides, ranks 0 to 7, is
	/// hit, the caster's own units included.
	/// </summary>
	IEnumerator conflagration(){
		float damage = sc_script.cur_mp[0] * 5 * multiplier;//to recomp for mana recycle
		// mp grows by the mana spent so the damage-over-time setup receives the larger value.
		mp += sc_script.cur_mp[0];//for OTC application
		and(sc_script.spendMana(0,sc_script.cur_mp[0]));
		GOM.gfxInstC("evilFire",new Vector3(0,-1,2.5f),4);
        for (int i=0; i<2; i++){
            for (int j=0; j<8; j++){
                for (int k=0; k<5; k++){
                    if (tracker_gui.unitStats[i*40 + j*5 + k] != null && !tracker_gui.unitStats[i*40 + j*5 + k].dead){
                        tracker_gui.unitStats[i*40 + j*5 + k].gameObject.AddComponent<DOTbuff>().setup(d_type.fire, damage/4,3.9f,mp,spellEnum.conflagration,null);
                    }
                }
            }
        }
        yield return null;
        endSpell();
	}
	
	IEnumerator armageddon(){
		GOM.gfxInstC("evilFire",new Vector3(0,-1,2.5f),4);
		// The count is read before the circles are disabled. With three circles and multiplier 1,
		// damage is 300, and each foe's damage-over-time gets 75.
		float damage = sc_script.manaCirlceList.Count * 100 * multiplier;
		for (int i=sc_script.manaCirlceList.Count-1; i>=0; i--){
			sc_script.manaCirlceList[i].disable();
		}
		int foe = 1 - sc_script.stats.faction;
        for (int j=0; j<8; j++){
            for (int k=0; k<5; k++){
                if (tracker_gui.unitStats[foe*40 + j*5 + k] != null && !tracker_gui.unitStats[foe*40 + j*5 + k].dead){
                    tracker_gui.unitStats[foe*40 + j*5 + k].gameObject.AddComponent<DOTbuff>().setup(d_type.physical, damage/4,3.9f,mp,spellEnum.armageddon,null);
                }
            }
        }
        yield return null;
		GOM.earthQuake(4f);
        endSpell();
	}

	/// <summary>
	/// Frost damage-over-time of 50*multiplier on every non-flying unit, ranks 1 to 7, of both
	/// factions, that spellable accepts. Flyers and rank 0 are skipped.
	/// </summary>
	IEnumerator jokulhaup(){
		GOM.gfxInstC("flood",new Vector3(0,-1,3f),4);
        for (int i=0; i<2; i++){
            for (int j=1; j<8; j++){
                for (int k=0; k<5; k++){
                    if (tracker_gui.unitStats[i*40 + j*5 + k] != null && !tracker_gui.unitStats[i*40 + j*5 + k].dead && !tracker_gui.unitStats[i*40 + j*5 + k].fly && tracker_gui.unitStats[i*40 + j*5 + k].spellable(sc_script.stats,id,mp)){
                        tracker_gui.unitStats[i*40 + j*5 + k].gameObject.AddComponent<DOTbuff>().setup(d_type.frost, 50.0f * multiplier,3.9f,mp,spellEnum.jokulhaup,null);
                    }
                }
            }
        }
        yield return null;
        endSpell();
	}
	
	/// <summary>
	/// Fire in a radius of 4. The shield answer decides the centre: reflect puts it on the caster,
	/// ignore on the target. nearbyUnits is called without notSelf, so the caster can be hit by its
	/// own reflected blast.
	/// </summary>
	IEnumerator inferno(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			if (target[0].shield != null ){
				float tempDmg = 300.0f * multiplier;
				switch (target[0].shield.hitShield(d_type.fire, ref tempDmg, mp)){
				case shieldEffect.reflect:
					GOM.gfxInst("OIl_Fire",myTrans.position,myTrans.rotation,0);
					if (nearbyUnits(myTrans.position,4f,0) > 0){
						targetUnit += gains.fireDamage * (tempDmg/ multiplier);
					}
					break;
				case shieldEffect.ignore:
					GOM.gfxInst("OIl_Fire",target[0].myTrans.position,target[0].myTrans.rotation,0);
					if (nearbyUnits(target[0].myTrans.position,4f,0) > 0){
						targetUnit += gains.fireDamage * (tempDmg/multiplier);
					}
					break;
				}
			} else {
				GOM.gfxInst("OIl_Fire",target[0].myTrans.position,target[0].myTrans.rotation,0);
				if (nearbyUnits(target[0].myTrans.position,4f,0) > 0){
					targetUnit += gains.fireDamage * 300.0f;
				}
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// A fog of radius 7 that damages one side and heals the other. On reflect, the caster's
	/// friends take the damage and the foes are healed.
	/// </summary>
	IEnumerator deathFog(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			if (target[0].shield != null ){
				float tempDmg = 200.0f * multiplier;
				switch (target[0].shield.hitShield(d_type.arcane, ref tempDmg, mp)){
				case shieldEffect.reflect:
					GOM.gfxInst("deathFog",myTrans.position,myTrans.rotation,0);
					if (nearbyFriendUnits(myTrans.position,7f,1) > 0){
						targetUnit += gains.arcaneDamage * (tempDmg/ multiplier);
					}
					if (nearbyFoeUnits(myTrans.position,7f,1) > 0){
						// Heal scales with how many units the latest search found:
						// tempDmg*0.01/multiplier per unit. At multiplier 1 with an untouched 200
						// that gives 2 per unit, so three units give 6, the same as the unshielded
						// 2*count.
						targetUnit += gains.heal * ((tempDmg * 0.01f/  multiplier)*targetUnit.target.Count);
					}
					break;
				case shieldEffect.ignore:
					GOM.gfxInst("deathFog",target[0].myTrans.position,target[0].myTrans.rotation,0);
					if (nearbyFoeUnits(target[0].myTrans.position,7f,1) > 0){
						targetUnit += gains.arcaneDamage * (tempDmg/ multiplier);
					}
					if (nearbyFriendUnits(target[0].myTrans.position,7f,1) > 0){
						targetUnit += gains.heal * ((tempDmg * 0.01f/ multiplier)*targetUnit.target.Count);
					}
					break;
				}
			} else {
				GOM.gfxInst("deathFog",target[0].myTrans.position,target[0].myTrans.rotation,0);
				if (nearbyFoeUnits(target[0].myTrans.position,7f,1) > 0){
					targetUnit += gains.arcaneDamage * 200.0f;
				}
				if (nearbyFriendUnits(target[0].myTrans.position,7f,1) > 0){
					targetUnit += gains.heal * (2.0f*targetUnit.target.Count);
				}
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// The eruption is a shield object that damages over time. dps is the total divided by 20, so
	/// 300 at multiplier 1 gives 15. A shield answer other than reflect or ignore spawns nothing,
	/// and the spell still ends.
	/// </summary>
	IEnumerator eruption(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			shieldEruption shld;
			if (target[0].shield != null ){
				float tempDmg = 300.0f * multiplier;
				switch (target[0].shield.hitShield(d_type.fire, ref tempDmg, mp)){
				case shieldEffect.reflect:
					shld = GOM.shieldInst("eruption",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldEruption>();
					shld.dps = tempDmg / 20f;
					break;
				case shieldEffect.ignore:
					shld = GOM.shieldInst("eruption",target[0].myTrans.position,target[0].myTrans.rotation,sc_script.stats,null).GetComponent<shieldEruption>();
					shld.dps = tempDmg / 20f;
					break;
				}
			} else {
				shld = GOM.shieldInst("eruption",target[0].myTrans.position,target[0].myTrans.rotation,sc_script.stats,null).GetComponent<shieldEruption>();
				shld.dps = (300.0f * multiplier) / 20f;
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Same as eruption but physical, and the total is divided by 40, so 300 gives 7.5 dps.
	/// </summary>
	IEnumerator bladeStorm(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			shieldBladeStorm shld;
			if (target[0].shield != null ){
				float tempDmg = 300.0f * multiplier;
				switch (target[0].shield.hitShield(d_type.physical, ref tempDmg, mp)){
				case shieldEffect.reflect:
					shld = GOM.shieldInst("bladeStorm",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldBladeStorm>();
					shld.dps = tempDmg / 40f;
					break;
				case shieldEffect.ignore:
					shld = GOM.shieldInst("bladeStorm",target[0].myTrans.position,target[0].myTrans.rotation,sc_script.stats,null).GetComponent<shieldBladeStorm>();
					shld.dps = tempDmg / 40f;
					break;
				}
			} else {
				shld = GOM.shieldInst("bladeStorm",target[0].myTrans.position,target[0].myTrans.rotation,sc_script.stats,null).GetComponent<shieldBladeStorm>();
				shld.dps = (300.0f * multiplier) / 40f;
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// One unit takes 200 fire plus 200 physical on the base scale. validTarget puts only that unit
	/// (or the caster on reflect) into targetUnit, so no one nearby is touched.
	/// </summary>
	IEnumerator magmaBlast(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			if (target[0].shield != null ){
				float tempDmg = 200.0f * multiplier;
				switch (target[0].shield.hitShield(d_type.physical, ref tempDmg, mp)){
				case shieldEffect.reflect:
					GOM.gfxInst("MagmaEffect",myTrans.position,myTrans.rotation,0);
					if (validTarget(sc_script.stats)){
						targetUnit += gains.fireDamage * (tempDmg/ multiplier);
						targetUnit += gains.physDamage * (tempDmg/ multiplier);
					}
					break;
				case shieldEffect.ignore:
					GOM.gfxInst("MagmaEffect",target[0].myTrans.position,target[0].myTrans.rotation,0);
					if (validTarget(target[0])){
						targetUnit += gains.fireDamage * (tempDmg/ multiplier);
						targetUnit += gains.physDamage * (tempDmg/ multiplier);
					}
					break;
				}
			} else {
				GOM.gfxInst("MagmaEffect",target[0].myTrans.position,target[0].myTrans.rotation,0);
				if (validTarget(target[0])){
					targetUnit += gains.fireDamage * 200.0f;
					targetUnit += gains.physDamage * 200.0f;
				}
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Up to five random units from both sides, rank 1 up. If five or fewer exist, all of them are
	/// taken. Each gets a pillar effect and then fire damage-over-time.
	/// </summary>
	IEnumerator firePillars(){
		duration = 2.9f;//lowered slightly to guard against issues with currently held units during OTC
		if (randomUnitsAll(5,1) > 0){
			int x = targetUnit.target.Count;
			for (int i=0; i<x; i++){
				GOM.gfxInstP("firePillar",Vector3.zero,targetUnit.target[i]);
			}
			targetUnit += gains.fireDOT * 100f;
		}
		yield return null;
		endSpell();
	}
	
	/// <summary>
	/// A stun of 20 s duration around the target, radius 4, from rank 2 up, on both sides and
	/// including the caster.
	/// </summary>
	IEnumerator electricJolt(){
		duration = 20.0f;
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			GOM.gfxInst("ShockWave_OneShot",target[0].myTrans.position,target[0].myTrans.rotation,0);
			if (nearbyUnits(target[0].myTrans.position,4f) > 0){
				// and() ignores its argument; passing the expression makes the targetUnit
				// arithmetic run.
				and(targetUnit - 0 | -2);
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// acquireSelectedUnit loads every live unit of the selected group, and targetable is asked
	/// about the first one only.
	/// </summary>
	IEnumerator baptise(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.heal * 4f;
			targetUnit += gains.dispel * 105.0f;
			for (int i=0; i<targetUnit.target.Count;i++){
				GOM.gfxInstP("BeingHealedEffect",Vector3.up*2,targetUnit.target[i]);
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Each unit of the selected group loses life first. 0.4 s later, every friendly rank from 2 to
	/// 7 gets godMode and a boost.
	/// </summary>
	IEnumerator martyr(){
		duration = 20.0f;
		if (acquireSelectedUnit() > 0){
			for (int i=0; i<targetUnit.target.Count; i++){
				targetUnit.target[i].loseLife(1.1f);
			}
			yield return new WaitForSeconds(0.4f);
		
			for (int i=2; i<8; i++){
				if (loopThroughUnits(sc_script.stats.faction,i) > 0){
					targetUnit += eff.godMode;
					and(targetUnit + 3 | 0);
				}
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Heals each friendly rank from 2 to 7 in turn, reacquiring targetUnit for each rank. It never
	/// fails.
	/// </summary>
	IEnumerator curaga(){
		for (int i=2; i<8; i++){
			if (loopThroughUnits(sc_script.stats.faction,i) > 0){
				targetUnit += gains.heal * 2f;
				for (int j=0; j<targetUnit.target.Count;j++){
					GOM.gfxInstP("BeingHealedEffect",Vector3.up*2,targetUnit.target[j]);
				}
			}
		}
		yield return null;
		endSpell();
	}
	
	/// <summary>
	/// Picks the highest occupied slot from 1 to 4 in the foe's rank 0, or slot 0 if none are
	/// occupied. If slots 0, 1 and 3 are filled, slot 3 is chosen. The hit lands 0.4 s after the
	/// visual.
	/// </summary>
	IEnumerator meteorStrike(){
		if (tracker_gui.unitStats[(1-sc_script.stats.faction)*40] != null){
			int sub = 0;
			for (int i=1; i<5; i++){
				if (tracker_gui.unitStats[(1-sc_script.stats.faction)*40 + i] != null){
					sub = i;
				}
			}
			GOM.gfxInst("meteorStrike",tracker_gui.unitStats[(1-sc_script.stats.faction)*40 + sub].myTrans.position,Quaternion.LookRotation(tracker_gui.unitStats[(1-sc_script.stats.faction)*40 + sub].myTrans.position - myTrans.position),0);
			yield return new WaitForSeconds(0.4f);
			if (tracker_gui.unitStats[(1-sc_script.stats.faction)*40 + sub].shield != null){
				float temp = 500.0f * multiplier;
				switch (tracker_gui.unitStats[(1-sc_script.stats.faction)*40 + sub].shield.hitShield(d_type.physical, ref temp, mp)){
				// Only an ignore answer lets the hit through, with the amount hitShield left.
				case shieldEffect.ignore:	tracker_gui.unitStats[(1-sc_script.stats.faction)*40 + sub].take_damage(d_type.physical,temp);break;
				}
			} else {
				tracker_gui.unitStats[(1-sc_script.stats.faction)*40 + sub].take_damage(d_type.physical,500.0f* multiplier);
			}
			endSpell();
		} else {
			spellFail();
		}
	}

	/// <summary>
	/// Needs the foe's rank 0 slot 0 and a selected group. Each selected unit is flung toward the
	/// highest occupied rank-0 slot, one unit per frame.
	/// </summary>
	IEnumerator ram(){//note that this version flings only the topmost unit
		if (tracker_gui.unitStats[(1-sc_script.stats.faction)*40] != null && acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			int sub = 0;
			for (int i=1; i<5; i++){
				if (tracker_gui.unitStats[(1-sc_script.stats.faction)*40 + i] != null){
					sub = i;
				}
			}
			for (int i=0; i<targetUnit.target.Count; i++){
				GOM.fling(targetUnit.target[i],sc_script.stats,tracker_gui.unitStats[(1-sc_script.stats.faction)*40 + sub]);
				yield return null;
			}
			endSpell();
		} else {
			spellFail();
		}
	}

	/// <summary>
	/// Heals the caster faction's rank 0 slot 0 by 1000*multiplier, and fizzles if that slot is
	/// empty.
	/// </summary>
	IEnumerator luBansBlessing(){
		if (tracker_gui.unitStats[sc_script.stats.faction*40] != null){
			tracker_gui.unitStats[sc_script.stats.faction*40].heal(1000f * multiplier);
			GOM.gfxInst("repairGFX",tracker_gui.unitStats[sc_script.stats.faction*40].myTrans.position + Vector3.up*2, tracker_gui.unitStats[sc_script.stats.faction*40].myTrans.rotation,5);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Clears mental effects on every live friendly unit, rank 1 to 7.
	/// </summary>
	IEnumerator clarity(){
		for (int i=1; i<8; i++){
			if (loopThroughUnits(sc_script.stats.faction,i) > 0){
				for (int j=0; j<targetUnit.target.Count;j++){
					targetUnit.target[j].dispelMental();
					GOM.gfxInst("hit1",targetUnit.target[j].myTrans.position+(targetUnit.target[j].cc.center*2.2f),targetUnit.target[j].myTrans.rotation,0);
				}
			}
		}
		yield return null;
		endSpell();
	}
	
	/// <summary>
	/// After a 1 s delay, heals ranks 2 to 7 on both sides. Only the first live unit's creature
	/// type is checked for each rank, and it decides for the whole rank.
	/// </summary>
	IEnumerator yggdrasilsFruits(){
		GOM.gfxInst("MagicCircleExplode",transform.position,transform.rotation,0);
		yield return new WaitForSeconds(1f);
		for (int i=0; i<2; i++){
			for (int j=2; j<8; j++){
				if (loopThroughUnits(i,j) > 0){
					if (targetUnit.target[0].creatureType == creature_type.folk || targetUnit.target[0].creatureType == creature_type.beast){
						targetUnit += gains.heal * 2f;
						for (int k=0; k<targetUnit.target.Count;k++){
							GOM.gfxInstP("BeingHealedEffect",Vector3.up*2,targetUnit.target[k]);
						}
					}
				}
			}
		}
		yield return null;
		endSpell();
	}
	
	/// <summary>
	/// The total is split over the group: 200 across four units gives each 50.
	/// </summary>
	IEnumerator kamaitachi(){
		duration = 0.95f;//lowered slightly to guard against issues with currently held units during OTC
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.physDOT * (200f / targetUnit.target.Count);
			for (int i=0; i<targetUnit.target.Count;i++){
				GOM.gfxInstP("kamaitachi",Vector3.up*1.5f,targetUnit.target[i]);
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Pattern for the selected-group spells below. Every live unit of the selected group gets the
	/// effect when the first one is targetable. An empty selection or a refusal fizzles.
	/// </summary>
	IEnumerator invisibility(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.invisible;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator blink(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.blink;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator umbilicus(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.upkeepLink;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator lifelink(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.lifelink;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator feedback(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.treacherouslink;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// Copies units of the selected group into empty slots 1 to 4 of that group. One or two units
	/// give that many clones, and three or four give 5 - count, so 3 gives 2 and 4 gives 1. The
	/// clones copy units from the later list entries backwards, so with two units the second is
	/// cloned first. Slot 0 is never filled.
	/// </summary>
	IEnumerator shadowMirror(){
		if (acquireSelectedUnit() > 0 && targetUnit.target.Count < 5 && targetUnit.target[0].targetable(sc_script,id)){
			int cloneCount;
			if (targetUnit.target.Count <= 2){
				cloneCount = targetUnit.target.Count;
			} else {
				cloneCount = 5 - targetUnit.target.Count;
			}
			int fac = targetUnit.target[0].faction;
			int pos = targetUnit.target[0].position;
			for (int i=1; i<5; i++){
				if (tracker_gui.unitStats[fac*40 + pos*5 + i] == null){
					GOM.unitInst(targetUnit.target[cloneCount-1].prefab,targetUnit.target[cloneCount-1].myTrans.position,targetUnit.target[cloneCount-1].myTrans.rotation,fac,pos,i,multiplier,true,false);
					GOM.gfxInst("dissolveOneShot",targetUnit.target[cloneCount-1].myTrans.position,targetUnit.target[cloneCount-1].myTrans.rotation,0);
					cloneCount--;
					if (cloneCount <= 0){
						break;
					}
				}
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}

	IEnumerator trollsBlood(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			// Regen is split across the group: 200 over two units gives 100 each.
			targetUnit += gains.regen * (200f / targetUnit.target.Count);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	

	/// <summary>
	/// Applies the gains in this order; the regen is split per unit like trollsBlood's.
	/// </summary>
	IEnumerator forceOfGaia(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.dispel * 65.0f;
			targetUnit += gains.fireResist * -50.0f;
			targetUnit += gains.regen * (100f / targetUnit.target.Count);
			targetUnit += gains.changeSize * 135.0f;
			targetUnit += gains.changeSkin * 4.0f;
			and(targetUnit + 2 | 2);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator thornArmor(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.thorn * 50.0f;
            and(targetUnit + 0 | 1);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator mistForm(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.gasForm;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator sanctuary(){
		duration = 40.0f;
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.sanctuary;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Speed boost up front. While the hand is held and spendMana(2,5f) succeeds, a tick comes
	/// every 0.5 s, and every fourth tick (every 2 s) the targetUnit boost runs again.
	/// </summary>
	IEnumerator eightMaidens(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.speed * 50f;
			int counter = 0;
			while(sc_script.activeSpell[casting_hand] != -1 && sc_script.spendMana(2,5f)){
				counter++;
				if (counter == 4){
					counter = 0;
					and(targetUnit + 1 | 0);
				}
				yield return new WaitForSeconds(0.5f);
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator arcaneImmunity(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.magicResist * 50f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// The greater version applies twice this spellImmunity value.
	/// </summary>
	IEnumerator globeOfInvulnerability(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.spellImmunity * 1f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator greaterGlobeOfInvulnerability(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.spellImmunity * 2f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	#region mostly mind/weakening spells
	
	IEnumerator petrify(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.petrify;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// The stun applies with a duration of 20.
	/// </summary>
	IEnumerator daze(){
		duration = 20.0f;
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.stun;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator blind(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.blind;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator allure(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.lure;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator soulTrap(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.soulTrap;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Centred 6 ahead with radius 6. Petrifies units of both factions from rank 2 up, except the
	/// caster. It ends normally even if nobody is there.
	/// </summary>
	IEnumerator basilisksStare(){
		if (nearbyUnits(transform.position + transform.forward*6f,6f,2,true) > 0){
			targetUnit += eff.petrify;
		}
        yield return null;
        endSpell();
	}
	
	/// <summary>
	/// Centred 10 units ahead with radius 10. Blinds units from rank 1 up and removes their
	/// invisibility; both ground-hit and flat-point branches do the same thing.
	/// </summary>
	IEnumerator sandstorm(){
		duration = 20.0f;
		RaycastHit hit;
		if (Physics.Raycast(myTrans.position + myTrans.forward*10.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
			GOM.gfxInst("sandstorm",hit.point,myTrans.rotation,0);
			if (nearbyUnits(hit.point,10f,1) > 0){//affect foes only
				targetUnit += eff.blind;
				for (int i=0; i<targetUnit.target.Count; i++){
					targetUnit.target[i].dispelInvis();
				}
			}
		} else {
			GOM.gfxInst("sandstorm",myTrans.position+myTrans.forward*10.0f,myTrans.rotation,0);
			if (nearbyUnits(myTrans.position + myTrans.forward*10.0f,10f,1) > 0){//affect foes only
				targetUnit += eff.blind;
				for (int i=0; i<targetUnit.target.Count; i++){
					targetUnit.target[i].dispelInvis();
				}
			}
		}
        yield return null;
        endSpell();
	}
	
	/// <summary>
	/// The cloud is at target[0] with radius 6. Sleep reaches units of both sides from rank 2 up,
	/// except the caster.
	/// </summary>
	IEnumerator sleep(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			GOM.gfxInst("sleepgas",target[0].myTrans.position,target[0].myTrans.rotation,0);
			if (nearbyUnits(target[0].myTrans.position,6f,2,true) > 0){
				targetUnit += eff.sleep;
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator flamingBlade(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.fireWeapon;
			and(targetUnit + 2 | 0);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator etherealArmor(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.empyrial;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator web(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.antiAir * 50.0f;
			and(targetUnit + 1 | 1);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// The same gain as phoenixDown at twice the value, 100 against 50.
	/// </summary>
	IEnumerator aquaVitae(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			for (int i=0; i<targetUnit.target.Count; i++){
				GOM.gfxInst("rainFall",targetUnit.target[i].myTrans.position,targetUnit.target[i].myTrans.rotation,0);
			}
			targetUnit += gains.phoenixDown * 100.0f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator phoenixDown(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			for (int i=0; i<targetUnit.target.Count; i++){
				GOM.gfxInstP("feather",Vector3.up*3,targetUnit.target[i]);
			}
			targetUnit += gains.phoenixDown * 50.0f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// A size gain with a 20-second duration, then a targetUnit boost.
	/// </summary>
	IEnumerator giantGrowth(){
		duration = 20.0f;
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.changeSize * 200.0f;
			and(targetUnit + 3 | 3);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator despondence(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.timid * 0.5f;
			and(targetUnit - 3 | 0);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator lunacy(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.berserk;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator xenophobia(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.protectFromNonFolk * 90.0f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator stoneskin(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.stoneskin * 5f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator imprism(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.iceCage * 4.0f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator mindControl(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.charm;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// Each live selected unit that spellable accepts is killed by the effect. Units that refuse
	/// are skipped, and the spell still ends normally.
	/// </summary>
	IEnumerator bury(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			for (int i=0; i<targetUnit.target.Count;i++){
				if (targetUnit.target[i].spellable(sc_script.stats,id,mp)){
					GOM.instaKillGFX("zombieGrab",targetUnit.target[i]);
				}
			}
            yield return null;
            endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator entomb(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			for (int i=0; i<targetUnit.target.Count;i++){
				if (targetUnit.target[i].spellable(sc_script.stats,id,mp)){
					// The respawn time is set before the kill call so that the kill sees it;
					// twister sets it to 0 instead.
					targetUnit.target[i].respawnTime = 120;
					GOM.instaKillGFX("zombieGrab",targetUnit.target[i]);
				}
			}
            yield return null;
            endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator twister(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			for (int i=0; i<targetUnit.target.Count;i++){
				if (targetUnit.target[i].spellable(sc_script.stats,id,mp)){
					targetUnit.target[i].respawnTime = 0;
					GOM.instaKillGFX("twister",targetUnit.target[i]);
				}
			}
            yield return null;
            endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Differs from unsummon only in the second argument to GOM.unsummon, and in ending as a
	/// regular spell instead of a cantrip.
	/// </summary>
	IEnumerator banishOutsider(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			for (int i=0; i<targetUnit.target.Count;i++){
				if (targetUnit.target[i].spellable(sc_script.stats,id,mp)){
					GOM.unsummon(targetUnit.target[i],-1);
					GOM.gfxInst("dissolveOneShot",targetUnit.target[i].myTrans.position, targetUnit.target[i].myTrans.rotation,0);
				}
			}
            yield return null;
            endSpell();

		} else {
			spellFail();
		}
	}
	IEnumerator unsummon(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			for (int i=0; i<targetUnit.target.Count;i++){
				if (targetUnit.target[i].spellable(sc_script.stats,id,mp)){
					GOM.unsummon(targetUnit.target[i],1);
					GOM.gfxInst("dissolveOneShot",targetUnit.target[i].myTrans.position, targetUnit.target[i].myTrans.rotation,0);
				}
			}
            yield return null;
            endCantrip();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// The return point depends on the target's faction and is swapped when the battle has
	/// reversePosition. Each accepted unit dissolves, moves to within 2 of that point and dissolves
	/// again there. The stun then reaches the whole group, whether or not spellable accepted each
	/// unit.
	/// </summary>
	IEnumerator dismiss(){
		duration = 10.0f;
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			Vector3 telePoint;
			if (targetUnit.target[0].faction == 0){
				if (saveData.currentBattle.reversePosition){
					telePoint = tracker_gui.tracker.p2Pos.position;
				} else {
					telePoint = tracker_gui.tracker.p1Pos.position;
				}
			} else {
				if (saveData.currentBattle.reversePosition){
					telePoint = tracker_gui.tracker.p1Pos.position;
				} else {
					telePoint = tracker_gui.tracker.p2Pos.position;
				}
			}
			for (int i=0; i<targetUnit.target.Count;i++){
				if (targetUnit.target[i].spellable(sc_script.stats,id,mp)){
					GOM.gfxInst("dissolveOneShot",targetUnit.target[i].myTrans.position, targetUnit.target[i].myTrans.rotation,0);
					GOM.gfxInst("dissolveOneShot",targetUnit.target[i].teleport(telePoint,2f),targetUnit.target[i].myTrans.rotation,0);
				}
			}
			targetUnit += eff.stun;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Moves the caster's own rank-1 units, and any bodyguard-AI units from rank 2 to 7, to within
	/// 8 of the chosen target's position, if spellable accepts them.
	/// </summary>
	IEnumerator teleport(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			Vector3 telePoint = target[0].myTrans.position;
			int fac = sc_script.stats.faction;
			for (int i=0; i<5; i++){
				if (tracker_gui.unitStats[fac*40 + 5 + i] != null && !tracker_gui.unitStats[fac*40 + 5 + i].dead && tracker_gui.unitStats[fac*40 + 5 + i].spellable(sc_script.stats,id,mp)){
					GOM.gfxInst("dissolveOneShot",tracker_gui.unitStats[fac*40 + 5 + i].myTrans.position, tracker_gui.unitStats[fac*40 + 5 + i].myTrans.rotation,0);
					GOM.gfxInst("dissolveOneShot",tracker_gui.unitStats[fac*40 + 5 + i].teleport(telePoint,8f),tracker_gui.unitStats[fac*40 + 5 + i].myTrans.rotation,0);
				}
			}
			for (int i=2; i<8; i++){
				for (int j=0; j<5; j++){
					if (tracker_gui.unitStats[fac*40 + i*5 + j] != null && !tracker_gui.unitStats[fac*40 + i*5 + j].dead && tracker_gui.unitStats[fac*40 + i*5 + j].ai_type == ai.bodyguard && tracker_gui.unitStats[fac*40 + i*5 + j].spellable(sc_script.stats,id,mp)){
						GOM.gfxInst("dissolveOneShot",tracker_gui.unitStats[fac*40 + i*5 + j].myTrans.position, tracker_gui.unitStats[fac*40 + i*5 + j].myTrans.rotation,0);
						GOM.gfxInst("dissolveOneShot",tracker_gui.unitStats[fac*40 + i*5 + j].teleport(telePoint,8f),tracker_gui.unitStats[fac*40 + i*5 + j].myTrans.rotation,0);
					}
				}
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator swiftAsWind(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.speed * 100f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator slow(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.speed * -50.0f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator oneWithFire(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.fireResist * 200.0f;
			targetUnit += eff.fireWeapon;
			targetUnit += gains.changeSkin * 5.0f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator arcaneArchon(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.changeSkin * 6.0f;
			targetUnit += gains.fireResist * 90.0f;
			targetUnit += gains.frostResist * 90.0f;
			targetUnit += gains.shockResist * 90.0f;
			targetUnit += gains.physResist * 90.0f;
			// The arcane value is large and negative, the reverse of the other resist gains here.
			targetUnit += gains.arcaneResist * -500.0f;//just to guarantee dmg in OTC
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator barkskin(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.physResist * 50.0f;
			targetUnit += gains.changeSkin * 2.0f;
			and(targetUnit + 0 | 1);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator ironBody(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.physResist * 80.0f;
			targetUnit += gains.shockResist * 100.0f;
			targetUnit += gains.changeSkin * 3.0f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Entangle with a 40-second duration.
	/// </summary>
	IEnumerator entangle(){
		duration = 40.0f;
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.entangled;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// Centred 6 ahead, radius 6: entangles units of both factions from rank 2 up, except the
	/// caster, and deals 100 physical on the base scale. It never fizzles.
	/// </summary>
	IEnumerator barbedVines(){
		duration = 40.0f;
		if (nearbyUnits(transform.position+transform.forward*6,6f,2,true) > 0){
			targetUnit += eff.entangled;
			targetUnit += gains.physDamage * 100.0f;
		}
        yield return null;
        endSpell();
	}
	#endregion
	
	/// <summary>
	/// A cantrip: applies the boost and ends through endCantrip, so its cooldown is set to 0.
	/// </summary>
	IEnumerator primalBoon(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			and(targetUnit + 1 | 1);
			yield return null;
			endCantrip();
		} else {
			spellFail();
		}
	}
	
	IEnumerator spellTrap(){
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += gains.spellTrap * 4f;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	/// <summary>
	/// Pattern for self buffs. The component is added to this spell object, not to the caster, and
	/// its setup receives this script. The caster's own stats must be spellable, or the spell
	/// fizzles.
	/// </summary>
	IEnumerator fierceAsFlame(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<fierceAsFlameBuff>().setup(0,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator illumination(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<illuminationBuff>().setup(0,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator rockHalo(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<rockHaloBuff>().setup(0,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator stasis(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<stasisBuff>().setup(0,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
    IEnumerator acidRain(){
        if (sc_script.stats.spellable(sc_script.stats,id,mp)){
            gameObject.AddComponent<acidRainBuff>().setup(0,this);
            yield return null;
			endSpell();
        } else {
            spellFail();
        }
    }
    IEnumerator aetherStorm(){
        if (sc_script.stats.spellable(sc_script.stats,id,mp)){
            gameObject.AddComponent<aetherStormBuff>().setup(0,this);
            yield return null;
			endSpell();
        } else {
            spellFail();
        }
    }
    IEnumerator manaBloom(){
        if (sc_script.stats.spellable(sc_script.stats,id,mp)){
            gameObject.AddComponent<manaBloomBuff>().setup(0,this);
            yield return null;
			endSpell();
        } else {
            spellFail();
        }
    }
    IEnumerator concentration(){
        if (sc_script.stats.spellable(sc_script.stats,id,mp)){
            gameObject.AddComponent<concentrationBuff>().setup(0,this);
            yield return null;
			endSpell();
        } else {
            spellFail();
        }
    }
    IEnumerator bladeBarrier(){
        if (sc_script.stats.spellable(sc_script.stats,id,mp)){
            gameObject.AddComponent<bladeBarrierBuff>().setup(0,this);
            yield return null;
			endSpell();
        } else {
            spellFail();
        }
    }
	
	IEnumerator powerSurge(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			// The same self-buff pattern, with 20 passed to setup instead of 0.
			gameObject.AddComponent<powerSurgeBuff>().setup(20,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator bloodMagic(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<bloodMagicBuff>().setup(20,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator immix(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<immixBuff>().setup(40,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}

	/// <summary>
	/// Applies to both the caster and the enemy mage, and never fizzles. Mathf.Min(0,x) leaves each
	/// of the eight entries at zero or below, so 35 becomes 0 and -5 stays -5.
	/// </summary>
	IEnumerator manaDrain(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			for (int i=0; i<8; i++){
				sc_script.cur_mp[i] = Mathf.Min(0,sc_script.cur_mp[i]);
			}
			GOM.gfxInst("dissipateFX",sc_script.stats.myTrans.position,sc_script.stats.myTrans.rotation,0);
		}
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			for (int i=0; i<8; i++){
				sc.cur_mp[i] = Mathf.Min(0,sc.cur_mp[i]);
			}
			GOM.gfxInst("dissipateFX",sc.stats.myTrans.position,sc.stats.myTrans.rotation,0);
		}
		yield return null;
		endSpell();
	}
	
	/// <summary>
	/// The same reduction as manaDrain, but enemy only, and it fizzles when there is no enemy mage
	/// or spellable refuses.
	/// </summary>
	IEnumerator dissipate(){
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			for (int i=0; i<8; i++){
				sc.cur_mp[i] = Mathf.Min(0,sc.cur_mp[i]);
			}
			GOM.gfxInst("dissipateFX",sc.stats.myTrans.position,sc.stats.myTrans.rotation,0);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator counterspell(){
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			GOM.gfxInst("darkDebuffOneOff",sc.stats.myTrans.position,sc.stats.myTrans.rotation,0);
			// Adds one to the enemy's spellFailure count, which setup uses up on that caster's
			// next cast.
			sc.property.spellFailure++;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator silence(){
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			// Unlike the self buffs, the component goes onto the enemy mage's object.
			sc.gameObject.AddComponent<silenceBuff>().setup(20,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator mindleech(){
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			sc.gameObject.AddComponent<mindleechBuff>().setup(0,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator insectSwarm(){
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			sc.gameObject.AddComponent<insectSwarmBuff>().setup(60,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator blackVise(){
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			sc.gameObject.AddComponent<blackViseBuff>().setup(0,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// For each of the eight entries, burns up to 20 and deals 5*multiplier per point burned.
	/// Entries of 30, 10 and 0 burn 20 + 10 = 30, which gives 150 arcane damage at multiplier 1.
	/// </summary>
	IEnumerator manaBurn(){
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			float damage = 0;
			for (int i=0; i<8; i++){
				damage += Mathf.Min(20,sc.cur_mp[i]);
				sc.cur_mp[i] = Mathf.Max(0,sc.cur_mp[i] - 20);
			}
			sc.stats.take_damage(d_type.arcane,damage * 5 * multiplier);
			GOM.gfxInst("manaBurn",sc.stats.myTrans.position,Quaternion.LookRotation(Vector3.up),5.2f);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// Brings both mages down to the lower of their values: hit points first, then each mana entry,
	/// then card counts. For example, 300 against 200 hit points costs the first mage 100.
	/// </summary>
	IEnumerator tekagen(){
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			if (sc_script.stats.cur_hp > sc.stats.cur_hp ){
                sc_script.stats.loseLife(sc_script.stats,sc_script.stats.cur_hp - sc.stats.cur_hp);
            } else {
                sc.stats.loseLife(sc.stats,sc.stats.cur_hp - sc_script.stats.cur_hp);
            }
			for (int i=0; i<8; i++){
				if (sc_script.cur_mp[i] > sc.cur_mp[i]){
					sc_script.cur_mp[i] = sc.cur_mp[i];
				} else {
					sc.cur_mp[i] = sc_script.cur_mp[i];
				}
			}
			int mySpellCount = GOM.getCardCount(sc_script);
			int foeSpellCount = GOM.getCardCount(sc);
			// In multiplayer it waits for GOM.cardCountRecd. A -1 from getCardCount marks the side
			// whose count is filled from GOM.cardCount.
			if (GOM.multiplayer) {
				while (!GOM.cardCountRecd){
					yield return null;
				}
				yield return null;
				if (foeSpellCount == -1){
					foeSpellCount = GOM.cardCount;
				} else {
					mySpellCount = GOM.cardCount;
				}
			}
			// Whoever holds more cards loses the difference, so 7 against 4 costs the first caster
			// 3.
			if (mySpellCount > foeSpellCount){
				sc_script.loseSpell(mySpellCount - foeSpellCount);
			}
			if (mySpellCount < foeSpellCount){
				sc.loseSpell(foeSpellCount - mySpellCount);
			}
			GOM.gfxInst("manaBurn",sc.stats.myTrans.position,Quaternion.LookRotation(Vector3.up),5.2f);
			GOM.gfxInst("manaBurn",myTrans.position,Quaternion.LookRotation(Vector3.up),5.2f);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	IEnumerator mindscrew(){
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			sc.gameObject.AddComponent<mindscrewBuff>().setup(0,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator memoryLapse(){
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			sc.gameObject.AddComponent<memoryLapseBuff>().setup(0,this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// Puts the barbs on the caster and on the enemy mage, each when spellable allows. It always
	/// ends normally, even when neither accepts.
	/// </summary>
	IEnumerator manaBarbs(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<manaBarbsBuff>().setup(0,this);
			yield return null;
		}
		spellcasting_script sc = enemyMage();
		if (sc != null && sc.stats.spellable(sc_script.stats,id,mp)){
			sc.gameObject.AddComponent<manaBarbsBuff>().setup(0,this);
			yield return null;
		}
		endSpell();
	}
	
	/// <summary>
	/// Aura buffs are added to this spell object with a one-argument setup(this). The spellable
	/// gate is the same as for the self buffs.
	/// </summary>
	IEnumerator valor(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<valorAuraBuff>().setup(this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator siphoningMist(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<siphoningMistAuraBuff>().setup(this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator despair(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<despairAuraBuff>().setup(this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator mist(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<mistAuraBuff>().setup(this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator fieryRain(){
		if (sc_script.stats.spellable(sc_script.stats,id,mp)){
			gameObject.AddComponent<purgatoryAuraBuff>().setup(this);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}

	IEnumerator insight(){
		yield return null;
		// The spell ends before the five cards are gained.
		endSpell();
		sc_script.gainSpell(5);
	}
	//cantrips
	IEnumerator bloodlust(){
		// Both effects, then the boost, go to the whole selected group.
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.cannotHeal;
			targetUnit += eff.attacker;
			and(targetUnit + 4 | 0);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator deathlessFrenzy(){
		duration = 20.0f;
		if (acquireSelectedUnit() > 0 && targetUnit.target[0].targetable(sc_script,id)){
			targetUnit += eff.godMode;
			targetUnit += eff.doom;
			and(targetUnit + 3 | 0);
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	//Mage and Folk combo spells
	IEnumerator disintegrate(){
		// The beam's offset scales the target's controller centre by its scale. Every 0.25 s,
		// while the hand is held and the target lives, spendMana(0,5.0f) pays for dealDamage. The
		// beam stops and the spell ends when either stops being true or mana runs short.
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			disintegrateBeamScript beamScript = GOM.beamD(sc_script.stats,sc_script.wpn[casting_hand].position - myTrans.position,target[0],target[0].myTrans.GetComponent<CharacterController>().center*1.4f*target[0].myTrans.localScale.x,25.0f*multiplier,20f).GetComponent<disintegrateBeamScript>();
			yield return null;
			while (sc_script.activeSpell[casting_hand] != -1 && !target[0].dead){//keeps going while the caster keeps going
				if (sc_script.spendMana(0,5.0f)){
					beamScript.dealDamage();
				} else {
					break;//insufficient mana, so stop. Keeps the beam going whilst the target is alive and we can regenerate.
				}
				yield return new WaitForSeconds(0.25f);
			}
			beamScript.stopBeam();
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	
	//COP damage boosts
	IEnumerator war(){
		// Runs the boost on every rank from 2 to 7 of both factions, and never fails.
		for (int i=0; i<2; i++){
			for (int j=2; j<8; j++){
				if (loopThroughUnits(i,j) > 0){
					and(targetUnit + 3 | 0);
				}
			}
		}
		yield return null;
		endSpell();
	}
	
	IEnumerator overrun(){
		// Buffs every friendly rank from 2 to 7 at once and keeps subscribing newly summoned ranks
		// through the handler. It runs until the hand releases or, for an AI caster, until 45 s
		// pass, checking once a frame. Then it unsubscribes, raises dispelEvent, removes gfx and
		// ends.
		eventOn = true;
		gfx = GOM.gfxInstPOD("CurePlacer",Vector3.up*2,sc_script.stats);
		int x = sc_script.stats.faction;
		for (int y = 2; y < 8; y++){
			if (loopThroughUnits(x,y) > 0){
				targetUnit += gains.speed * 20f;
				and(targetUnit + 2 | 2);
			}
		}
		tracker_gui.summonEvent += overrunSummonHandler;
		yield return null;
		if (sc_script.isAI){
			float timer = Time.time + 45f;
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return null;
				if (Time.time > timer){
					break;
				}
			}
		} else {
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return null;
			}
		}
		tracker_gui.summonEvent -= overrunSummonHandler;
		if (dispelEvent != null){
			dispelEvent();
		}
		Destroy(gfx);
		endSpell();
	}
	/// <summary>
	/// Called by tracker_gui.summonEvent with the summoned faction and rank, and only acts on the
	/// caster's own faction.
	/// </summary>
	void overrunSummonHandler(int faction, int rank){//universal summon event applier
		if (faction == sc_script.stats.faction && loopThroughUnits(faction,rank) > 0){
			targetUnit += gains.speed * 20f;
			and(targetUnit + 2 | 2);
		}
	}
	
	IEnumerator crusade(){
		// The same lifecycle as overrun, with the attacker effect and a different boost.
		eventOn = true;
		gfx = GOM.gfxInstPOD("CurePlacer",Vector3.up*2,sc_script.stats);
		int x = sc_script.stats.faction;
		for (int y = 2; y < 8; y++){
			if (loopThroughUnits(x,y) > 0){
				targetUnit += eff.attacker;
				and(targetUnit + 2 | 1);
			}
		}
		tracker_gui.summonEvent += crusadeSummonHandler;
		yield return null;
		if (sc_script.isAI){
			float timer = Time.time + 45f;
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return null;
				if (Time.time > timer){
					break;
				}
			}
		} else {
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return null;
			}
		}
		tracker_gui.summonEvent -= crusadeSummonHandler;
		if (dispelEvent != null){
			dispelEvent();
		}
		Destroy(gfx);
		endSpell();
	}
	void crusadeSummonHandler(int faction, int rank){
		if (faction == sc_script.stats.faction && loopThroughUnits(faction,rank) > 0){
			targetUnit += eff.attacker;
			and(targetUnit + 2 | 1);
		}
	}
	
	IEnumerator unshakableAsMountain(){
		// The same as crusade with defender, but with no 45-second limit for AI casters.
		eventOn = true;
		gfx = GOM.gfxInstPOD("CurePlacer",Vector3.up*2,sc_script.stats);
		int x = sc_script.stats.faction;
		for (int y = 2; y < 8; y++){
			if (loopThroughUnits(x,y) > 0){
				targetUnit += eff.defender;
				and(targetUnit + 1 | 2);
			}
		}
		tracker_gui.summonEvent += mountainSummonHandler;
		yield return null;
		while (sc_script.activeSpell[casting_hand] != -1){
			yield return null;
		}
		tracker_gui.summonEvent -= mountainSummonHandler;
		if (dispelEvent != null){
			dispelEvent();
		}
		Destroy(gfx);
		endSpell();
	}
	void mountainSummonHandler(int faction, int rank){
		if (faction == sc_script.stats.faction && loopThroughUnits(faction,rank) > 0){
			targetUnit += eff.defender;
			and(targetUnit + 1 | 2);
		}
	}
	
	IEnumerator vortex(){
		// Gives bodyguard and blink to friendly ranks 2 to 7 and to summons. It lasts while the
		// hand is held and spendMana(2,0.5f) succeeds every 0.5 s.
		eventOn = true;
		gfx = GOM.gfxInstPOD("rune2",Vector3.zero,sc_script.stats);
		int x = sc_script.stats.faction;
		for (int y = 2; y < 8; y++){
			if (loopThroughUnits(x,y) > 0){
				targetUnit += eff.bodyguard;
				targetUnit += eff.blink;
			}
		}
		tracker_gui.summonEvent += vortexSummonHandler;
		yield return null;
		while (sc_script.activeSpell[casting_hand] != -1 && sc_script.spendMana(2,0.5f)){//keep going
			yield return new WaitForSeconds(0.5f);
		}
		tracker_gui.summonEvent -= vortexSummonHandler;
		if (dispelEvent != null){
			dispelEvent();
		}
		Destroy(gfx);
		endSpell();
	}
	void vortexSummonHandler(int faction, int rank){
		if (faction == sc_script.stats.faction && loopThroughUnits(faction,rank) > 0){
			targetUnit += eff.bodyguard;
			targetUnit += eff.blink;
		}
	}
	
	//follower spells
	IEnumerator holyLight(){
		// The light follows the caster. Every 0.5 s, friendly units from rank 1 up within 5 of the
		// source gain magic resist. Each tick costs spendMana(6,2), and an AI caster stops after
		// 18 s. OutOfRangeEvent is raised after each paid tick.
		eventOn = true;
		source = sc_script.stats.myTrans;
		sourceRange = 25.0f;
		gfx = GOM.chaseInst("Lightshaft",GOM.stats2Int(sc_script.stats),Vector3.zero);
		float timer = Time.time + 18f;
		while (sc_script.activeSpell[casting_hand] != -1){
			if (nearbyFriendUnits(source.position,5f,1) > 0){
				targetUnit += gains.magicResist * 105.0f;//guarantee it has value in the OTC, but cannot be exploited because it would require colliding with the source of holy light to boost the defender
			}
			yield return new WaitForSeconds(0.5f);
			if (!sc_script.spendMana(6,2) || (sc_script.isAI && Time.time > timer)){
				break;
			}
			if (OutOfRangeEvent != null){//for throwing units out of light
				OutOfRangeEvent();
			}
		}
		if (dispelEvent != null){
			dispelEvent();
		}
		Destroy(gfx);
		endSpell();
	}
	
	//shield spells
	IEnumerator flameShield(){
		// Shield spells keep the shield up while the hand is held, or for up to 18 s for an AI
		// caster, checking every frame. At the end the caster link is cleared, then breach(500) is
		// called, and the null check covers a shield that was already destroyed.
		shieldFlame shld = GOM.shieldInst("flameShield",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldFlame>();
		shld.casting_hand = casting_hand;
		yield return null;
		if (sc_script.isAI){
			float timer = Time.time + 18f;
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return null;
				if (Time.time > timer){
					break;
				}
			}
		} else {
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return null;
			}
		}
		if (shld != null){
			shld.casterStats = null;
			shld.breach(500);
		}
		yield return null;
		endSpell();
	}
	
	IEnumerator zettaiRyouiki(){
		// Besides the hold, the shield costs spendMana(6,1) every 0.25 s, and it drops when mana
		// runs out.
		shieldZettai shld = GOM.shieldInst("AT_field",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldZettai>();
		shld.casting_hand = casting_hand;
		yield return null;
		if (sc_script.isAI){
			float timer = Time.time + 18f;
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return new WaitForSeconds(0.25f);
				if (!sc_script.spendMana(6,1)){
					break;
				}
				if (Time.time > timer){
					break;
				}
			}
		} else {
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return new WaitForSeconds(0.25f);
				if (!sc_script.spendMana(6,1)){
					break;
				}
			}
		}
		if (shld != null){
			shld.casterStats = null;
			shld.breach(500);
		}
		yield return null;
		endSpell();
	}
	IEnumerator reflectingShield(){
		// The same as zettaiRyouiki, but paid with spendMana(7,1).
		shieldReflect shld = GOM.shieldInst("reflectingShield",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldReflect>();
		shld.casting_hand = casting_hand;
		yield return null;
		if (sc_script.isAI){
			float timer = Time.time + 18f;
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return new WaitForSeconds(0.25f);
				if (!sc_script.spendMana(7,1)){
					break;
				}
				if (Time.time > timer){
					break;
				}
			}
		} else {
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return new WaitForSeconds(0.25f);
				if (!sc_script.spendMana(7,1)){
					break;
				}
			}
		}
		if (shld != null){
			shld.casterStats = null;
			shld.breach(500);
		}
		yield return null;
		endSpell();
	}
	
	IEnumerator frostShield(){
		shieldFrost shld = GOM.shieldInst("frostShield",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldFrost>();
		shld.casting_hand = casting_hand;
		// Shield health is set at 200*multiplier.
		shld.shieldHealth = 200f * multiplier;
		yield return null;
		if (sc_script.isAI){
			float timer = Time.time + 18f;
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return null;
				if (Time.time > timer){
					break;
				}
			}
		} else {
			while (sc_script.activeSpell[casting_hand] != -1){
				yield return null;
			}
		}
		if (shld != null){
			shld.casterStats = null;
			shld.breach(500);
		}
		yield return null;
		endSpell();
	}
	
	IEnumerator manaShell(){
		// The shell is placed on target[0], not on the caster, and is given the target and the
		// multiplier.
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			shieldManaShell shld = GOM.shieldInst("manaShell",target[0].myTrans.position,target[0].myTrans.rotation,sc_script.stats,target[0]).GetComponent<shieldManaShell>();
			shld.casting_hand = casting_hand;
			shld.multiplier = multiplier;
			yield return null;
			if (sc_script.isAI){
				float timer = Time.time + 18f;
				while (sc_script.activeSpell[casting_hand] != -1){
					yield return null;
					if (Time.time > timer){
						break;
					}
				}
			} else {
				while (sc_script.activeSpell[casting_hand] != -1){
					yield return null;
				}
			}
			if (shld != null){
				shld.casterStats = null;
				shld.breach(500);
			}
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	IEnumerator dampeningField(){
		shieldDampening shld = GOM.shieldInst("dpField",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldDampening>();
		// Health and maximum are both 200*multiplier, and regen is a twentieth of that. It ends at
		// once and leaves the shield to run on its own.
		shld.shieldHealth = shld.shieldHealthMax = 200f * multiplier;
		shld.shieldRegen = shld.shieldHealth/*max health*/ /20;//averages to regen 10 a second
		yield return null;
		endSpell();
	}
	
	IEnumerator circleOfProtection(){
		shieldCoP shld = GOM.shieldInst("CoP",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldCoP>();
		shld.multiplier = multiplier;
		yield return null;
		endSpell();
	}
	IEnumerator haven(){
		GOM.shieldInst("haven",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldHaven>();
		yield return null;
		endSpell();
	}
	IEnumerator healingSigil(){
		shieldHealingSigil shld = GOM.shieldInst("healSigil",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldHealingSigil>();
		shld.multiplier = multiplier;
		yield return null;
		endSpell();
	}
	IEnumerator badBreath(){
		if (acquireClosestTarget(true,1) > 0 && target[0].targetable(sc_script,id)){
			shieldBadBreath shld =  GOM.shieldInst("badBreath",target[0].myTrans.position,target[0].myTrans.rotation,sc_script.stats,null).GetComponent<shieldBadBreath>();
			shld.multiplier = multiplier;
			yield return null;
			endSpell();
		} else {
			spellFail();
		}
	}
	/// <summary>
	/// The shield takes the whole of cur_mp[6] before that entry is spent, so 60 there becomes
	/// shieldMP 60 and leaves the entry empty.
	/// </summary>
	IEnumerator realityBubble(){
		shieldReality shld = GOM.shieldInst("realityBubble",myTrans.position,myTrans.rotation,sc_script.stats,null).GetComponent<shieldReality>();
		shld.multiplier = multiplier;
		shld.shieldMP = sc_script.cur_mp[6];
		and(sc_script.spendMana(6,sc_script.cur_mp[6]));//lose all mana
		yield return null;
		endSpell();
	}
	/// <summary>
	/// Placed 5 units ahead, on the ground when the downward ray hits something, for the caster's
	/// faction.
	/// </summary>
	IEnumerator orderlyAsForest(){
		RaycastHit hit;
		if (Physics.Raycast(myTrans.position + myTrans.forward*5.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
			GOM.bannerInst("stelaeWood",hit.point,myTrans.rotation,sc_script.stats.faction);
		} else {
			GOM.bannerInst("stelaeWood",myTrans.position+myTrans.forward*5.0f,myTrans.rotation,sc_script.stats.faction);
		}
        yield return null;
        endSpell();
	}
	IEnumerator teleporterTrap(){
		RaycastHit hit;
		if (Physics.Raycast(myTrans.position + myTrans.forward*5.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
			GOM.TeleTrapInst("teleTrap",hit.point,myTrans.rotation);
		} else {
			GOM.TeleTrapInst("teleTrap",myTrans.position+myTrans.forward*5.0f,myTrans.rotation);
		}
        yield return null;
        endSpell();
	}

    /// <summary>
    /// The stela gets the caster's stats and the multiplier after it is spawned.
    /// </summary>
    IEnumerator longinusStela(){
        RaycastHit hit;
		if (Physics.Raycast(myTrans.position + myTrans.forward*5.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
			gfx = GOM.bannerInst("longinus",hit.point,myTrans.rotation,sc_script.stats.faction);
		} else {
			gfx = GOM.bannerInst("longinus",myTrans.position+myTrans.forward*5.0f,myTrans.rotation,sc_script.stats.faction);
		}
        stelaLonginus stela = gfx.GetComponent<stelaLonginus>();
        stela.casterStats = sc_script.stats;
        stela.multiplier = multiplier;
        yield return null;
        endSpell();
    }
    IEnumerator aegisStela(){
        RaycastHit hit;
		if (Physics.Raycast(myTrans.position + myTrans.forward*5.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
			gfx = GOM.bannerInst("aegis",hit.point,myTrans.rotation,sc_script.stats.faction);
		} else {
			gfx = GOM.bannerInst("aegis",myTrans.position+myTrans.forward*5.0f,myTrans.rotation,sc_script.stats.faction);
		}
        stelaAegis stela = gfx.GetComponent<stelaAegis>();
        stela.casterStats = sc_script.stats;
        stela.multiplier = multiplier;
        yield return null;
        endSpell();
    }
	
	/// <summary>
	/// Fizzles if the caster's rank 0 slot 4 is occupied. Otherwise the loop counts down from 3 to
	/// 1, so sub ends as the lowest empty slot from 1 to 3, falling back to 4. With slot 1 filled
	/// and slots 2 and 3 empty, the tower goes to slot 2.
	/// </summary>
	IEnumerator twinTower(){
		if (tracker_gui.unitStats[sc_script.stats.faction*40 + 4] != null){//remove overload
			spellFail();
		} else {
			int sub = 4;
			for (int i=3; i>0; i--){
				if (tracker_gui.unitStats[sc_script.stats.faction*40 + i] == null){
					sub = i;
				}
			}
			RaycastHit hit;
			if (Physics.Raycast(myTrans.position + myTrans.forward*5.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
				GOM.unitInst("decoyTower",hit.point,myTrans.rotation,sc_script.stats.faction,0,sub,multiplier,true,false);
			} else {
				GOM.unitInst("decoyTower",myTrans.position+myTrans.forward*5.0f,myTrans.rotation,sc_script.stats.faction,0,sub,multiplier,true,false);
			}
			GOM.earthQuake(3);
			yield return null;
			endSpell();
		}
	}
	
	IEnumerator simulacrum(){
		// The same slot search as twinTower, but in the caster's rank 1, placed 3 units ahead.
		if (tracker_gui.unitStats[sc_script.stats.faction*40 + 5 + 4] != null){//remove overload
			spellFail();
		} else {
			int sub = 4;
			for (int i=3; i>0; i--){
				if (tracker_gui.unitStats[sc_script.stats.faction*40 + 5 + i] == null){
					sub = i;
				}
			}
			RaycastHit hit;
			if (Physics.Raycast(myTrans.position + myTrans.forward*3.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
				gfx = GOM.unitInst("decoyMage",hit.point,myTrans.rotation,sc_script.stats.faction,1,sub,multiplier,true,false);
			} else {
				gfx = GOM.unitInst("decoyMage",myTrans.position+myTrans.forward*3.0f,myTrans.rotation,sc_script.stats.faction,1,sub,multiplier,true,false);
			}
			// The decoy's spellcasting copies the caster's mana.
			gfx.GetComponent<dummySpellcasting>().mirrorTarget(sc_script);//mirror the mana of the target
			GOM.gfxInst("dissolveOneShot",gfx.transform.position,gfx.transform.rotation,0);
			yield return null;
			endSpell();
		}
	}
	
	IEnumerator yggdrasilsSeed(){
		RaycastHit hit;
		if (Physics.Raycast(myTrans.position + myTrans.forward*5.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
			gfx = GOM.gfxInst("manaSeed",hit.point,myTrans.rotation,0);
		} else {
			gfx = GOM.gfxInst("manaSeed",myTrans.position+myTrans.forward*5.0f,myTrans.rotation,0);
		}
        // The seed is linked back to this caster.
        gfx.GetComponent<manaSeed>().caster = sc_script;
        yield return null;
        endSpell();
	}
	
	IEnumerator waterWall(){
		RaycastHit hit;
		shieldWaterfall shld;
		if (Physics.Raycast(myTrans.position + myTrans.forward*5.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
			shld = GOM.shieldInst("waterWall",hit.point,myTrans.rotation,sc_script.stats,null).GetComponent<shieldWaterfall>();
		} else {
			shld = GOM.shieldInst("waterWall",myTrans.position+myTrans.forward*5.0f,myTrans.rotation,sc_script.stats,null).GetComponent<shieldWaterfall>();
		}
		// Health is 100*multiplier and regen a twentieth of it: 150 and 7.5 at multiplier 1.5.
		shld.shieldHealth = shld.shieldHealthMax = 100f * multiplier;
		shld.shieldRegen = shld.shieldHealth/*max hp*/ / 20;
		yield return null;
		endSpell();
	}
	
	IEnumerator wallOfSpears(){
		RaycastHit hit;
		shieldSpear shld;
		if (Physics.Raycast(myTrans.position + myTrans.forward*5.0f + Vector3.up*50.0f, -Vector3.up, out hit,8192f)){
			shld = GOM.shieldInst("wallOfSpears",hit.point,myTrans.rotation,sc_script.stats,null).GetComponent<shieldSpear>();
		} else {
			shld = GOM.shieldInst("wallOfSpears",myTrans.position+myTrans.forward*5.0f,myTrans.rotation,sc_script.stats,null).GetComponent<shieldSpear>();
		}
		shld.shieldHealth = shld.shieldHealthMax = 100f * multiplier;
		shld.shieldRegen = shld.shieldHealth/*max hp*/ / 20;
		// Same as waterWall, plus a contact dps of 5*multiplier.
		shld.dps = 5.0f * multiplier;
		yield return null;
		endSpell();
	}
	
	//panel spells - they can go to 9 or so, thus go with 8+
	IEnumerator boilBlood(){
		// Puts berserk and fire damage-over-time on ranks 2 to 7 of both factions, and on any
		// faction's summons while active. It lasts while the hand is held and spendMana(0,0.5f)
		// succeeds every 0.25 s.
		eventOn = true;
		gfx = GOM.chaseInst("mist",444,new Vector3(0,-3,0));
		for (int i=0; i<2; i++){
			for (int j=2; j<8; j++){
				if (loopThroughUnits(i,j) > 0){
					targetUnit += eff.berserk;
					targetUnit += gains.fireDOT * 3f;
				}
			}
		}
		tracker_gui.summonEvent += boilBloodSummonHandler;
		yield return null;
		while (sc_script.activeSpell[casting_hand] != -1){
			if (!sc_script.spendMana(0,0.5f)){
				break;
			}
			yield return new WaitForSeconds(0.25f);
		}
		tracker_gui.summonEvent -= boilBloodSummonHandler;
		if (dispelEvent != null){
			dispelEvent();
		}
		Destroy(gfx);
		endSpell();
	}
	/// <summary>
	/// Unlike the other summon handlers, it has no faction check, so both sides' summons are
	/// affected.
	/// </summary>
	void boilBloodSummonHandler(int faction, int rank){
		if (loopThroughUnits(faction,rank) > 0){
			targetUnit += eff.berserk;
			targetUnit += gains.fireDOT * 3f;
		}
	}
	
	IEnumerator thunderstorm(){
		// Slows ranks 2 to 7 of both sides and their summons. Every 0.25 s it pays spendMana(2,1).
		// Every 5 s it strikes one random unit from any rank on either side for 200*multiplier.
		eventOn = true;
		for (int i=0; i<2; i++){
			for (int j=2; j<8; j++){
				if (loopThroughUnits(i,j) > 0){
					targetUnit += gains.speed * -30f;
				}
			}
		}
		tracker_gui.summonEvent += thunderstormSummonHandler;
		lightningStrike thunder = GOM.gfxInstD("lightningStrike",Vector3.zero,myTrans.rotation).GetComponent<lightningStrike>();
		thunder.caster = sc_script;
		yield return null;
		gfx = GOM.chaseInst("acidRain",333,Vector3.zero);
		yield return null;
		float timer = Time.time + 5f;
		while (sc_script.activeSpell[casting_hand] != -1){
			if (!sc_script.spendMana(2,1)){
				break;
			}
			if (Time.time > timer){
				timer = Time.time + 5f;
				// The 5-second timer is only restarted when it has run out, so one strike happens
				// per 5 s at most.
				if (randomUnitsAll(1,0) > 0){
					thunder.strike(targetUnit.target[0],200 * multiplier,mp);
				}
			}
			yield return new WaitForSeconds(0.25f);
		}
		tracker_gui.summonEvent -= thunderstormSummonHandler;
		if (dispelEvent != null){
			dispelEvent();
		}
		Destroy(gfx);
		Destroy(thunder.gameObject);//clear this even if not mystified
		endSpell();
	}
	void thunderstormSummonHandler(int faction, int rank){
		if (loopThroughUnits(faction,rank) > 0){
			targetUnit += gains.speed * -30f;
		}
	}
	#endregion
	/// <summary>
	/// The fallback for ids with no effect: it logs and ends normally, so the card is spent.
	/// </summary>
	IEnumerator dummySpell(){
		Debug.Log(spellMethods.spellName(id) + " spell effect to be added later.");
		yield return null;
		endSpell();
	}
	
	#region target acquisition
	//parameters: true would allocate targets from selected unit
	//number is the number of targets we should acquire - 1 to 5
	int acquireClosestTarget(bool fromSelected, int number, bool allowRepeat = false, int types = 0){if (number == 0) return 0;
		// Returns 0 when there is no selection. Otherwise each live unit of the selected group is
		// inserted in order of squared distance from this object. The result is the highest filled
		// slot plus one, capped at number. It relies on setup having emptied the five slots.
		if (fromSelected){
			if (sc_script.isAI){
				if (sc_script.selectedTarget[0] == -1) return 0;
				if (sc_script.selectedTarget[1] == -1) return 0;
			} else {
				if (tracker.unitSelected[0] == -1) return 0;
				if (tracker.unitSelected[1] == -1) return 0;
			}
			int x = sc_script.isAI ? sc_script.selectedTarget[0] : tracker.unitSelected[0];
            int y = sc_script.isAI ? sc_script.selectedTarget[1] : tracker.unitSelected[1];
			for (int i=0; i<5; i++){//find the closest target to fill the five slots
				if (tracker_gui.unit[x*40 + y*5 + i] != null && !tracker_gui.unitStats[x*40 + y*5 + i].dead){
					insertTargetSlot(tracker_gui.unitStats[x*40 + y*5 + i],fitClosestTargetSlot(tracker_gui.unitStats[x*40 + y*5 + i]));
				}
			}
			// Fills empty slots by repeating earlier ones: slots 1, 2 and 4 copy slot 0 and slot 3
			// copies slot 1. Two units A and B give A, B, A, B, A.
			if (allowRepeat && target[0] != null){
				if (target[1] == null) target[1] = target[0];
				if (target[2] == null) target[2] = target[0];
				if (target[3] == null) target[3] = target[1];
				if (target[4] == null) target[4] = target[0];
			}
			for (int i=4; i>=0; i--){
				if (target[i] != null){
					return Mathf.Min(i +1,number);
				}
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Builds up to three links. Each one is the nearest live unit of fac from rank start up, not
	/// already chosen and within the squared range of the previous link's position. target[0] is
	/// reused as scratch for each search. It stops early when no unit is close enough.
	/// </summary>
	int acquireThreeChain(int fac, int start = 1, float rangeSQ = 256){//low ram alternative to calling acquire 3 times
		targetUnit.init(this);
		statsController sc = sc_script.stats;
		Vector3 pos = sc.myTrans.position;
		float bestDist;
		float newDist;
		for (int k=0; k<3; k++){//3 chain
			bestDist = rangeSQ;
			target[0] = null;
			for (int i=start; i<8; i++){
				for (int j=0; j<5; j++){
					if (tracker_gui.unitStats[fac*40 + i*5 + j] != null && !tracker_gui.unitStats[fac*40 + i*5 + j].dead && !targetUnit.target.Contains(tracker_gui.unitStats[fac*40 + i*5 + j])){
						newDist = (tracker_gui.unitStats[fac*40 + i*5 + j].myTrans.position - pos).sqrMagnitude;
						if (newDist < bestDist){
							bestDist = newDist;
							target[0] = tracker_gui.unitStats[fac*40 + i*5 + j];
						}
					}
				}
			}
			if (target[0] == null)break;
			targetUnit.target.Add(target[0]);
			pos = target[0].myTrans.position;
		}
		return targetUnit.target.Count;//returned for ease
	}
	
	//used for the Flame Missile spell
	int acquireWeakestTarget(int number, bool allowRepeat = false, int types = 0){if (number == 0) return 0;
		// Ranks every live foe, from rank 0 up, by current hit points, lowest first, across the
		// five slots.
		int foe = 1 - sc_script.stats.faction;
		for (int i=0; i<8; i++){
			for (int j=0; j<5; j++){
				if (tracker_gui.unitStats[foe*40 + i*5 + j] != null && !tracker_gui.unitStats[foe*40 + i*5 + j].dead){
					insertTargetSlot(tracker_gui.unitStats[foe*40 + i*5 + j],fitWeakestTargetSlot(tracker_gui.unitStats[foe*40 + i*5 + j]));
				}
			}
		}
		if (allowRepeat && target[0] != null){
			if (target[1] == null) target[1] = target[0];
			if (target[2] == null) target[2] = target[0];
			if (target[3] == null) target[3] = target[1];
			if (target[4] == null) target[4] = target[0];
		}
		// foe is reused as the starting slot index for the count scan below.
		foe = 4;
		for (int i=foe; i>=0; i--){
			if (target[i] != null){
				return Mathf.Min(i +1,number);
			}
		}
		return 0;
	}
	
	//get the target of the spellcaster specifically.
	int acquireSelectedUnit(){
		// Loads every live unit of the selected group into both the slot array and targetUnit,
		// returning how many there were. Slots past cnt keep whatever they held before.
		if (sc_script.isAI){
			if (sc_script.selectedTarget[0] == -1) return 0;
			if (sc_script.selectedTarget[1] == -1) return 0;
		} else {
			if (tracker.unitSelected[0] == -1) return 0;
			if (tracker.unitSelected[1] == -1) return 0;
		}
		int x = sc_script.isAI ? sc_script.selectedTarget[0] : tracker.unitSelected[0];
        int y = sc_script.isAI ? sc_script.selectedTarget[1] : tracker.unitSelected[1];
		int cnt = 0;
		targetUnit.init(this);
        for (int i=0; i<5; i++){//for lunacy and such which work on only the selected unit
			if (tracker_gui.unitStats[x*40 + y*5 + i] != null && !tracker_gui.unitStats[x*40 + y*5 + i].dead){
				target[cnt] = tracker_gui.unitStats[x*40 + y*5 + i];
				targetUnit.target.Add(tracker_gui.unitStats[x*40 + y*5 + i]);
				cnt++;
			}
		}
		return cnt;
	}
	
	//Targets an entire rank for spells such as thunderstorm
	int loopThroughUnits(int i, int j){//targets in the spell class the targets of a given faction/rank in the cache
		// Loads one rank of one faction into targetUnit; a negative faction or rank returns 0.
		if (i < 0 || j < 0){
			return 0;
		}
		targetUnit.init(this);
		int cnt = 0;
		for (int k=0; k<5; k++){
			if (tracker_gui.unitStats[i*40 + j*5 + k] != null && !tracker_gui.unitStats[i*40 + j*5 + k].dead){
				targetUnit.target.Add(tracker_gui.unitStats[i*40 + j*5 + k]);
				cnt++;
			}
		}
		return cnt;
	}
	
	//for a given faction, picks X number of units from start->7, depending on their index positions in the cache
	//usually used for offensive stuff - thus start = 2.
	int randomUnits(int number, int faction, int start = 2){if (number <= 0) return 0; if (number > 5) number = 5;
		// Collects every live unit of faction from rank start up, then keeps a random number of
		// them. More than 5 is lowered to 5.
		targetUnit.init(this);
		for (int i=start; i<8; i++){
			for (int k=0; k<5; k++){
				if (tracker_gui.unitStats[faction*40 + i*5 + k] != null && !tracker_gui.unitStats[faction*40 + i*5 + k].dead){
					targetUnit.target.Add(tracker_gui.unitStats[faction*40 + i*5 + k]);
				}
			}
		}
		// When there are no more candidates than requested, all of them stay in the list and
		// nothing is drawn.
		if (targetUnit.target.Count <= number) return targetUnit.target.Count;
		int randGet;
		for (int i=0; i<number; i++){
			// Draws without replacement: each pick is removed, so the same unit cannot be chosen
			// twice.
			if (targetUnit.target.Count > 0){//prevent sampling random in [0,0]
				randGet = Random.Range(0,targetUnit.target.Count);
				target[i] = targetUnit.target[randGet];
				targetUnit.target.RemoveAt(randGet);
			}
		}
		//kind of silly, but only way to avoid unwanted null parameters like earlier
		targetUnit.target = new List<statsController>();
		for (int i=0; i<number; i++){
			if (target[i] != null){
				targetUnit.target.Add(target[i]);
			}
		}
		return targetUnit.target.Count;//so it can end with a gasp instead of a sigh.
	}
	
	/// <summary>
	/// Replaces targetUnit's set with just sender when it is alive, and returns whether it did.
	/// </summary>
	bool validTarget(statsController sender){
		targetUnit.init(this);
		if (sender != null && !sender.dead){
			targetUnit.target.Add(sender);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The same as randomUnits, but candidates come from both factions.
	/// </summary>
	int randomUnitsAll(int number, int start = 2){if (number <= 0) return 0; if (number > 5) number = 5;
		targetUnit.init(this);
		for (int f=0; f<2; f++){
			for (int i=start; i<8; i++){
				for (int k=0; k<5; k++){
					if (tracker_gui.unitStats[f*40 + i*5 + k] != null && !tracker_gui.unitStats[f*40 + i*5 + k].dead){
						targetUnit.target.Add(tracker_gui.unitStats[f*40 + i*5 + k]);
					}
				}
			}
		}
		if (targetUnit.target.Count <= number) return targetUnit.target.Count;
		int randGet;
		for (int i=0; i<number; i++){
			if (targetUnit.target.Count > 0){//prevent sampling random in [0,0]
				randGet = Random.Range(0,targetUnit.target.Count);
				target[i] = targetUnit.target[randGet];
				targetUnit.target.RemoveAt(randGet);
			}
		}
		//kind of silly, but only way to avoid unwanted null parameters like earlier
		targetUnit.target = new List<statsController>();
		for (int i=0; i<number; i++){
			if (target[i] != null){
				targetUnit.target.Add(target[i]);
			}
		}
		return targetUnit.target.Count;//so it can end with a gasp instead of a sigh.
	}
	
	//used for AoE - such as Solar burst - can be set to allow for dual use - hitting both sides or just foes
	int nearbyUnits(Vector3 pos, float range, int start = 2, bool notSelf = false){
		// Compares squared distances with range squared, so a range of 6 accepts units with
		// squared distance up to 36. Both factions are searched from rank start up. notSelf leaves
		// out the caster's own stats.
		int val = 0;
		targetUnit.init(this);
		range *= range;
		for (int f=0; f<2; f++){
			for (int i=start; i<8; i++){
				for (int k=0; k<5; k++){
					if (tracker_gui.unitStats[f*40 + i*5 + k] != null && !tracker_gui.unitStats[f*40 + i*5 + k].dead){
						if ((tracker_gui.unitStats[f*40 + i*5 + k].myTrans.position - pos).sqrMagnitude <= range){
							if (!notSelf || tracker_gui.unitStats[f*40 + i*5 + k] != sc_script.stats){
								targetUnit.target.Add(tracker_gui.unitStats[f*40 + i*5 + k]);
								val++;
							}
						}
					}
				}
			}
		}
		return val;
	}
	//added for spells like deathFog that selectively target foes or alies
	int nearbyFoeUnits(Vector3 pos, float range, int start = 2){
		// The same squared-range search as nearbyUnits, limited to the enemy faction; the caster
		// is never in it.
		int val = 0;
		targetUnit.init(this);
		range *= range;
		int f = 1 - sc_script.stats.faction;
		for (int i=start; i<8; i++){
			for (int k=0; k<5; k++){
				if (tracker_gui.unitStats[f*40 + i*5 + k] != null && !tracker_gui.unitStats[f*40 + i*5 + k].dead){
					if ((tracker_gui.unitStats[f*40 + i*5 + k].myTrans.position - pos).sqrMagnitude <= range){
						targetUnit.target.Add(tracker_gui.unitStats[f*40 + i*5 + k]);
						val++;
					}
				}
			}
		}
		return val;
	}
	
	/// <summary>
	/// Friendly-faction version. The caster is only included when start is 0 or 1, and only if it
	/// lies in range.
	/// </summary>
	int nearbyFriendUnits(Vector3 pos, float range, int start = 2){
		int val = 0;
		targetUnit.init(this);
		range *= range;
		int f = sc_script.stats.faction;
		for (int i=start; i<8; i++){
			for (int k=0; k<5; k++){
				if (tracker_gui.unitStats[f*40 + i*5 + k] != null && !tracker_gui.unitStats[f*40 + i*5 + k].dead){
					if ((tracker_gui.unitStats[f*40 + i*5 + k].myTrans.position - pos).sqrMagnitude <= range){
						targetUnit.target.Add(tracker_gui.unitStats[f*40 + i*5 + k]);
						val++;
					}
				}
			}
		}
		return val;
	}
	
	//used for closest targeting spells - holds 5 target slots
	int fitClosestTargetSlot(statsController tar){
		// Returns the first slot that is empty or holds a unit farther away than tar. Five means
		// tar is farther than all five, and insertTargetSlot then discards it.
		int x = 0;
		do{
			if (target[x] == null){//if each slot is null, the target target gets slot 1
				return x;
			} else if (dist(tar) < dist(target[x])){//insert into the line if the distance is less than current
				return x;
			}
			x++;
		} while (x < 5);
		//if the target cannot fit because space is limited but is closer than 4 units, it will be placed at the end. (replacing the 5th unit as a result)
		return x;//this is just in case the number of things considered is less than 5.
	}
	
	/// <summary>
	/// The same as fitClosestTargetSlot, but ordered by current hit points: a unit on 40 goes ahead
	/// of one on 60.
	/// </summary>
	int fitWeakestTargetSlot(statsController tar){
		int x = 0;
		do{
			if (target[x] == null){//if each slot is null, the target target gets slot 1
				return x;
			} else if (tar.cur_hp < target[x].cur_hp){//insert into the line if the health is lower than current
				return x;
			}
			x++;
		} while (x < 5);
		return x;//this is just in case the number of things considered is less than 5.
	}
	
	//and push the targets to the right 
	void insertTargetSlot (statsController tar, int pos){
		// Position 5 is dropped. An empty slot or slot 4 is simply overwritten. Otherwise the
		// later entries shift right by one and the old slot 4 falls off.
		if (pos >= 5) return;
		if (target[pos] == null || pos == 4){
			target[pos] = tar;return;
		}
		for (int i=4; i>pos; i--){
			target[i] = target[i-1];//push back by one - last one is replaced if limit of 5 is reached
		}
		target[pos] = tar;
	}

	//get the enemy mage
	spellcasting_script enemyMage(){
		// The enemy mage is read from the opposing faction's rank 1, slot 0; it is null when that
		// slot or its spellcasting component is missing.
		if (tracker_gui.unitStats[(1 - sc_script.stats.faction)*40 + 5] != null && tracker_gui.unitStats[(1 - sc_script.stats.faction)*40 + 5].spcasting != null){
			return tracker_gui.unitStats[(1 - sc_script.stats.faction)*40 + 5].spcasting;
		}
		return null;//mage does not exist!
	}
	
	/// <summary>
	/// Squared distance from this spell object, used only for ordering, so the square root is never
	/// needed.
	/// </summary>
	float dist(statsController tar){//gets the distance
		return (transform.position - tar.transform.position).sqrMagnitude;
	}
	#endregion
	
	//a substitute for bool andOperator; which is not possible since bool has no operators, only conversion
	//if a condition is false, the targeting criteria called by it is not filled
	void and(bool t){
	}
	
}
