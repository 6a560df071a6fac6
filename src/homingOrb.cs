/*
 * Homing missile that steers toward a target, heals or refills mana on the unit it hits, and can
 * breach or be reflected by shields. One of three set_stats overloads must run before flight: one
 * for spells, one for AI weapons, one for network copies. Network copies skip the buff bookkeeping
 * and only explode on contact. FixedUpdate moves the orb, tests bounds and raycasts, and hands any
 * hit to colliTrigger, which filters by faction and calls takeEffect. As an IBuffEvent it keeps a
 * delayed list of buffed units, and its helpers gather units near a point into targetUnit.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class homingOrb : missileScript, IBuffEvent {
	
	public spellcasting_script sc_script{get;set;}
	public homingEffect effect;
	public bool dispelShield;
	public float dispelPower;
	
	//Buff inheritance by spell
	public float duration{get;set;}
	public bool eventOn{get;set;}
	public Transform source{get;set;}
	public float sourceRange{get;set;}
	public event dispelBuffHandler dispelEvent;
	public event dispelBuffHandler OutOfRangeEvent;
	[HideInInspector]
	public List<statsController> buffedList;
	public spellEnum id{get;set;}
	public float mp{get;set;}
	private float _multiplier;
	public float multiplier{
		get{return _multiplier;}
		set{_multiplier = value;}
	}
	protected tracker_gui tracker;
	protected creature targetUnit;
	protected statsController host;
	protected statsController[] target = new statsController[5];

	/// <summary>
	/// While the event is off, every unit counts as unbuffed; otherwise membership in buffedList
	/// decides.
	/// </summary>
	public bool notBuffed(statsController tgt){
		if(!eventOn)	return true;
		return !buffedList.Contains(tgt);
	}
	//Usually used by statsController, this Function adds statsController to the buff-list of the spell
	//to prevent potential same-spell-different-instance buff from infinitely stack-up.
	public void enterBuff(statsController tgt){
		StartCoroutine(updateBuffedList(tgt, true));
	}
	//Usually used by statsController, this Function removes statsController from the buff-list
	//thus allowing a same-spell-different-instance buff to take effect.
	//Use this on exiting an dispel trigger list, but not on source spell dispel.
	public void leaveBuff(statsController tgt){
		StartCoroutine(updateBuffedList(tgt, false));
	}
	/// <summary>
	/// Adding and removing both wait 0.15 seconds, and the add checks notBuffed again, so a unit
	/// entered twice is listed once.
	/// </summary>
	IEnumerator updateBuffedList(statsController itm, bool add){
		yield return new WaitForSeconds(0.15f);
		if(add){
			if(notBuffed(itm))	buffedList.Add(itm);
		}else{
			buffedList.Remove(itm);
		}
	}
	
	protected void activateDispelEvent(){
		if(dispelEvent != null)	dispelEvent();
	}
	protected void activateOutOfRangeEvent(){
		if(OutOfRangeEvent != null)	OutOfRangeEvent();
	}
	
	/// <summary>
	/// A fresh buffedList is made on each launch, so units from an earlier flight are forgotten,
	/// and duration starts at 20 seconds.
	/// </summary>
	protected void initIBuff(){
		sc_script = caster.spcasting;
		duration = 20f;
		buffedList = new List<statsController>();
		eventOn = false;
		targetUnit = new creature(this);
	}
	//Called by spell script/faction AI when launching spell
	public void set_stats(float d, d_type dt, float s, float a, float t, statsController mage, Transform target,
		spell_script ssc, bool nc=false){
		damage = d;
		damageType = dt;
		Velocity = s;
		Accelaration = a;
		Life = t;
		caster = mage;
		target1 = target;
		// The aim point is the target's CharacterController centre times its x scale, or 1.4 units
		// up when it has none; a centre of (0,1,0) at scale 2 aims 2 units above the root.
		CharacterController temp_cc = target1.GetComponent<CharacterController>();
		if(temp_cc != null){
			targetHeight = temp_cc.center*target1.localScale.x;
		}else{
			targetHeight = Vector3.up*1.4f;
		}
		mp = ssc.mp;
		id = ssc.id;
		multiplier = ssc.multiplier;
		ElapsedTime = 0;
		this.element = spellMethods.spellElement(id);
		if(explosion != null){
			explosion.transform.position = Vector3.zero;
			explosion.SetActive(false);
		}
		
		myTrans.LookAt(target1.transform.position + targetHeight);
		// Pitching to -40 degrees sends the orb off upward, and FixedUpdate then bends it toward
		// the target.
		myTrans.eulerAngles = new Vector3(-40.0f, myTrans.eulerAngles.y, myTrans.eulerAngles.z);
		targetPos = target.transform.position + targetHeight;
		tracking = true;
		
		netCopy=nc;
		// Network copies skip initIBuff, which leaves buffedList, sc_script and targetUnit unset;
		// takeEffect explodes them before these are needed.
		if(!netCopy)	initIBuff();
	}
	//override for AI
	public override void set_stats(float d, d_type dt, float s, float a, float t, statsController mage, Transform target, float m, missileType mt, rangedWeaponScript ws, int ele, spellEnum i =0){
		damage = d;
		damageType = dt;
		Velocity = s;
		Accelaration = a;
		Life = t;
		caster = mage;
		// Here mp, id and element come straight from the caller, multiplier is fixed at 1, and
		// initIBuff runs every time.
		multiplier = 1;
		target1 = target;
		CharacterController temp_cc = target1.GetComponent<CharacterController>();
		if(temp_cc != null){
			targetHeight = temp_cc.center*target1.localScale.x;
		}else{
			targetHeight = Vector3.up*1.4f;
		}
		mp = m;
		id = i;
		weapScript = ws;
		ElapsedTime = 0;
		type = mt;
		this.element = ele;
		if(explosion != null){
			explosion.transform.position = Vector3.zero;
			explosion.SetActive(false);
		}
		
		myTrans.LookAt(target1.transform.position + targetHeight);
		myTrans.eulerAngles = new Vector3(-40.0f, myTrans.eulerAngles.y, myTrans.eulerAngles.z);
		targetPos = target.transform.position + targetHeight;
		tracking = true;
		initIBuff();
	}
	//Called when copying missile over network
	public void set_stats(float d, d_type dt, float s, float a, float t, statsController mage, Transform target, spellEnum i, float m, float mu, bool nc=false){
		// Here mp, id and multiplier come in as separate values rather than from a spell_script.
		damage = d;
		damageType = dt;
		Velocity = s;
		Accelaration = a;
		Life = t;
		caster = mage;
		target1 = target;
		CharacterController temp_cc = target1.GetComponent<CharacterController>();
		if(temp_cc != null){
			targetHeight = temp_cc.center*target1.localScale.x;
		}else{
			targetHeight = Vector3.up*1.4f;
		}
		mp = m;
		id = i;
		multiplier = mu;
		ElapsedTime = 0;
		this.element = spellMethods.spellElement(id);
		if(explosion != null){
			explosion.transform.position = Vector3.zero;
			explosion.SetActive(false);
		}
		
		myTrans.LookAt(target1.transform.position + targetHeight);
		myTrans.eulerAngles = new Vector3(-40.0f, myTrans.eulerAngles.y, myTrans.eulerAngles.z);
		targetPos = target.transform.position + targetHeight;
		tracking = true;
		netCopy=nc;
		if(!netCopy)	initIBuff();
	}
	//Called for every fixed Update
	protected override void FixedUpdate(){
		ElapsedTime += Time.deltaTime;
		//destroy at time up
		if(ElapsedTime > Life){
			ElapsedTime = 0;
			explode();
		}
		Velocity += Accelaration*Time.deltaTime;
		myTrans.position += myTrans.forward*Velocity*Time.deltaTime;
		
		// Network copies test the stored reflect and explode bounds with a ray first. A hit within
		// this step's travel, or within 0.2 units when travel is smaller, reflects or explodes the
		// orb.
		if(netCopy){
			float dist;
			if(reflectBound!=null){
				if(reflectBound.Value.IntersectRay(new Ray (myTrans.position, myTrans.forward), out dist)
					&& dist<=Mathf.Max(0.2f,Velocity*Time.deltaTime)){
					reflect(reflectCaster);	return;
				}
			}
			if(explodeBound!=null) if(explodeBound.Value.IntersectRay(new Ray (myTrans.position, myTrans.forward), out dist)
				&& dist<=Mathf.Max(0.2f,Velocity*Time.deltaTime)){	explode();	return;	}
		}
		
		Vector3 direction = myTrans.forward;
		// The ray length equals this step's travel, and the last argument is the layer mask. Any
		// hit ends the step, even when the collider is null.
		if(Physics.Raycast(myTrans.position,direction,out hit,Velocity*Time.deltaTime,
			104704)){
			if(hit.collider!=null){		colliTrigger(hit.collider);		}
			return;
		}
		if(target1!=null){
			//Rotate only in mid-flight
			if(ElapsedTime>Life*0.7f){
				if((myTrans.position - target1.position).sqrMagnitude < 3.0f){
					colliTrigger(target1.collider);
				}
				return;
			}
			rotation = Quaternion.LookRotation((target1.transform.position + targetHeight) - myTrans.position);
			// The turn rate grows with speed: homingDamping 2 at Velocity 10 gives a slerp factor
			// of 20 times deltaTime.
			myTrans.rotation = Quaternion.Slerp(myTrans.rotation, rotation, Time.deltaTime * homingDamping*Velocity);
		}
	}
	//Called on collision event
	public override void colliTrigger(Collider other){
		//Ignore caster((Hostile on target OR caster has no target) AND cast NOT on self)))
		if(caster!=null && (target1!=caster.myTrans && other.gameObject == caster.gameObject))	return;
		//Hit shield
		if(other.gameObject.layer == 15){
			// With dispelShield the orb breaches the shield and flies on, without exploding or
			// applying its effect.
			if(dispelShield){
				other.gameObject.GetComponent<shieldScript>().breach(dispelPower);
				return;
			}
			shieldScript temp_ss = other.gameObject.GetComponent<shieldScript>();
			// hitShield may lower damage through the ref. Nullify explodes the orb; reflect aims
			// it at the caster and hands ownership to the shield's caster; any other result lets
			// it fly on.
			switch (temp_ss.hitShield(damageType,ref damage,mp)){
			case shieldEffect.nullify:explode();
			break;
			case shieldEffect.reflect:
				target1 = caster.myTrans;
				targetHeight = caster.cc.center*caster.myTrans.localScale.x;
				caster = temp_ss.casterStats;
				// Looking at a point behind the orb reverses its heading.
				myTrans.LookAt(myTrans.position-myTrans.forward);
			break;											
			}
			return;
		}
		// The statsController is taken from the hit object's root, so a hit on a child collider
		// counts for the whole unit.
		health = other.transform.root.GetComponent<statsController>();
		if(effect == homingEffect.healing && health != null){
			// Healing orbs ignore other factions while caster.ai_type is below ai.defender. Other
			// orbs skip units of their own faction when both ai_types are below ai.defender.
			if(health.faction != caster.faction && caster.ai_type < ai.defender)	return;
		}else if(health!=null && health.faction == caster.faction && caster.ai_type < ai.defender && health.ai_type < ai.defender){
			//Quickly and carelessly written, all can cast area spell without faction/ai checking
			return;
		}
		if(health != null){	takeEffect();	}
	}
	//Take effect on different type of statsController. Called by colliTrigger
	private void takeEffect(){
		// A network copy only explodes on contact; its effect is not applied here.
		if(netCopy){	explode();	return;	}
		switch (effect){
		case homingEffect.manaRefill:
		manaRefill();	break;
		case homingEffect.healing:
		healing();	break;
		}
	}
	private void manaRefill(){
		if(health!=null && health.spcasting != null){
			for(int i=0;i<8;++i){
				// Mathf.Max keeps the larger value, so a pool already above its maximum is not
				// lowered; all eight pools are set.
				health.spcasting.cur_mp[i] = Mathf.Max(health.spcasting.cur_mp[i], health.spcasting.max_mp[i]);
			}
		}
		explode();
	}
	private void healing(){
		if(health!=null){
			targetUnit.target.Add(health);
			// damage is scaled by 0.01 before use with gains.heal, so damage 50 gives a factor of
			// 0.5.
			targetUnit+=gains.heal*(damage*0.01f);
		}
		explode();
	}
	/// <summary>
	/// Reads tracker_gui.unitStats as 40 slots per faction in groups of five, at index f*40+i*5+j;
	/// faction 1, group 2, slot 3 is index 53. Groups below start are skipped. targetUnit is reset
	/// and gets each living unit within the squared range, and the count is returned.
	/// </summary>
	protected int nearbyUnits(Vector3 pos, float rangeSQ, int start = 2){
		int counter = 0;
		targetUnit.init(this);
		for(int f=0; f<2; ++f){
			for(int i=start;i<8;++i){
				for(int j=0;j<5;++j)
					if(tracker_gui.unitStats[f*40+i*5+j]!=null)
						if(!tracker_gui.unitStats[f*40+i*5+j].dead)
							if((tracker_gui.unitStats[f*40+i*5+j].myTrans.position-pos).sqrMagnitude <= rangeSQ){
								targetUnit.target.Add(tracker_gui.unitStats[f*40+i*5+j]);
								++counter;
							}
			}
		}
		return counter;
	}
	
	/// <summary>
	/// The same scan, limited to the faction opposite sc_script's unit, so initIBuff must have run.
	/// </summary>
	protected int nearbyFoeUnits(Vector3 pos, float rangeSQ, int start = 2){
		int counter = 0;
		targetUnit.init(this);
		int foe = 1-sc_script.stats.faction;
		for(int i=start;i<8;++i){
			for(int j=0;j<5;++j){
				if(tracker_gui.unitStats[foe*40+i*5+j]!=null && !tracker_gui.unitStats[foe*40+i*5+j].dead){
					if((tracker_gui.unitStats[foe*40+i*5+j].myTrans.position-pos).sqrMagnitude <= rangeSQ){
						targetUnit.target.Add(tracker_gui.unitStats[foe*40+i*5+j]);
						++counter;
					}
				}
			}
		}
		return counter;
	}
	
	/// <summary>
	/// The same scan over the faction of sc_script's own unit.
	/// </summary>
	protected int nearbyFriendUnits(Vector3 pos, float rangeSQ, int start = 2){
		int counter = 0;
		targetUnit.init(this);
		int friend = sc_script.stats.faction;
		for(int i=start;i<8;++i){
			for(int j=0;j<5;++j){
				if(tracker_gui.unitStats[friend*40+i*5+j]!=null && !tracker_gui.unitStats[friend*40+i*5+j].dead){
					if((tracker_gui.unitStats[friend*40+i*5+j].myTrans.position-pos).sqrMagnitude <= rangeSQ){
						targetUnit.target.Add(tracker_gui.unitStats[friend*40+i*5+j]);
						++counter;
					}
				}
			}
		}
		return counter;
	}
	
	/// <summary>
	/// Resets targetUnit and, for a living sender, makes that sender its only target.
	/// </summary>
	protected bool validTarget(statsController sender){
		if(sender==null)	return false;
		targetUnit.init(this);
		if(!sender.dead){
			targetUnit.target.Add(sender);	return true;
		}
		return false;
	}
	
	protected void and(bool t){	}
}
