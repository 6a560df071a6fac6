/*
 * A spell missile that, on reaching a unit, applies the effect chosen by the effect field and then
 * explodes. The first two set_stats overloads set flight and aim and call initIBuff, which builds
 * targetUnit, the object that gathers targets and takes the buff terms; net_stats sets up a
 * network copy without initIBuff, and takeEffect only explodes such copies. colliTrigger routes
 * hits: shields on layer 15 are breached or may nullify or reflect the missile, other colliders
 * resolve to a unit's statsController. buffedList records units under the buff, changed 0.15
 * seconds after each enter or leave call.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class missileDebuffAura : missileScript, IBuffEvent
{
	public missileEffect effect;
	public bool dispelShield;
	public float dispelPower;
	
	private spellcasting_script _sc_script;
	private bool _eventOn;
	private Transform _source;
	private float _sourceRange;
	private float _duration;
	private spellEnum _id;
	private float _mp;
	private float _multiplier;
	/// <summary>
	/// Created empty in initIBuff; counted by notBuffed only while eventOn is true.
	/// </summary>
	[HideInInspector]
	public List<statsController> buffedList;

	/// <summary>
	/// Raised only through activateDispelEvent and activateOutOfRangeEvent, which skip the call
	/// when no handler is attached.
	/// </summary>
	public event dispelBuffHandler dispelEvent;
	public event dispelBuffHandler OutOfRangeEvent;

	public spellcasting_script sc_script{
		get{ return _sc_script; }
		set{ _sc_script = value; }
	}
	public float duration {
		get { return _duration; }
		set { _duration = value; }
	}
	public bool eventOn{
		get { return _eventOn; }
		set { _eventOn = value; }
	}
	public Transform source{
		get { return _source; }
		set { _source = value; }
	}
	public float sourceRange{
		get { return _sourceRange; }
		set { _sourceRange = value; }
	}
	public spellEnum id {
		get { return _id; }
		set { _id = value; }
	}
	public float mp {
		get { return _mp; }
		set { _mp = value; }
	}
	public float multiplier {
		get { return _multiplier; }
		set { _multiplier = value; }
	}
	
	/// <summary>
	/// While eventOn is false every unit counts as not buffed, whatever the list holds.
	/// </summary>
	public bool notBuffed(statsController tgt){
		if(!eventOn)return true;
		return !buffedList.Contains(tgt);
	}
	
	public void enterBuff(statsController tgt){
		StartCoroutine(updateBuffedList(tgt,true));
	}
	public void leaveBuff(statsController tgt){
		StartCoroutine(updateBuffedList(tgt,false));
	}
	
	/// <summary>
	/// The add skips an already listed unit only while eventOn is true, since notBuffed returns
	/// true otherwise; Remove on an absent unit does nothing.
	/// </summary>
	IEnumerator updateBuffedList(statsController itm, bool add){
		yield return new WaitForSeconds(.15f);
		if(add){
			if(notBuffed(itm)){
				buffedList.Add(itm);
			}
		}else{
			buffedList.Remove(itm);
		}
	}
	
	protected void activateDispelEvent(){
		if(dispelEvent!=null)
			dispelEvent();
	}
	protected void activateOutOfRangeEvent(){
		if(OutOfRangeEvent!=null)
			OutOfRangeEvent();
	}
	
	/// <summary>
	/// Reads caster, so it must run after caster is assigned. The duration of 20 is a default that
	/// most effect methods replace.
	/// </summary>
	protected void initIBuff(){
		sc_script=caster.spcasting;
		duration=20;
		buffedList=new List<statsController>();
		eventOn=false;
		targetUnit=new creature(this);
		targetUnit.casterStats=caster;
	}
	protected tracker_gui tracker;
	protected creature targetUnit;
	protected statsController host;
	
	public override void set_stats(float d,d_type dt,float s,float a,float t,statsController mage,Transform target,float m, missileType mt,rangedWeaponScript ws, int ele,spellEnum i=0){
		
		//parameter assignment
		damage=d;
		damageType=dt;
		Velocity=s;
		Accelaration=a;
		Life=t;
		caster=mage;
		multiplier=mage.multiplier;
		target1=target;
		// Aim offset: the CharacterController center scaled by localScale.x, e.g. center (0,1,0)
		// at scale 2 gives (0,2,0); without a controller, 1.4 units up.
		if(target1.GetComponent<CharacterController>()!=null)
			targetHeight=target1.GetComponent<CharacterController>().center*target1.localScale.x;
		else
			targetHeight=Vector3.up*1.4f;
		mp=m;
		id=i;
		weapScript=ws;
		ElapsedTime = 0;
		type=mt;
		element=ele;
		
		if(explosion!=null){
			explosion.transform.position=Vector3.zero;
			explosion.SetActive(false);
		}
		
		// Every type first faces the aim point; arc and homing then pitch to -40 degrees around x,
		// keeping the yaw.
		switch(mt){
		case missileType.straight:
			myTrans.LookAt(target1.transform.position + targetHeight);
			break;
		case missileType.arc:
			myTrans.LookAt(target1.transform.position + targetHeight);
			myTrans.eulerAngles=new Vector3(-40,myTrans.eulerAngles.y,myTrans.eulerAngles.z);
			break;
		case missileType.homing:
			myTrans.LookAt(target1.transform.position + targetHeight);
			myTrans.eulerAngles=new Vector3(-40,myTrans.eulerAngles.y,myTrans.eulerAngles.z);
			break;
		}
		
		targetPos = target.transform.position+targetHeight;
		tracking = true;
		initIBuff();
	}
	
	/// <summary>
	/// Same setup as above, but mp, id and multiplier come from the spell script and the element
	/// from the spell id.
	/// </summary>
	public void set_stats(float d,d_type dt,float s,float a,float t,statsController mage,Transform target,missileType mt,spell_script ssc){
		damage=d;
		damageType=dt;
		Velocity=s;
		Accelaration=a;
		Life=t;
		caster=mage;
		target1=target;
		if(target1.GetComponent<CharacterController>()!=null)
			targetHeight=target1.GetComponent<CharacterController>().center*target1.localScale.x;
		else
			targetHeight=Vector3.up*1.4f;
		mp=ssc.mp;
		id=ssc.id;
		multiplier=ssc.multiplier;
		ElapsedTime = 0;
		type=mt;
		element=spellMethods.spellElement(id);
		
		if(explosion!=null){
			explosion.transform.position=Vector3.zero;
			explosion.SetActive(false);
		}
		
		switch(mt){
		case missileType.straight:
			myTrans.LookAt(target1.transform.position + targetHeight);
			break;
		case missileType.arc:
			myTrans.LookAt(target1.transform.position + targetHeight);
			myTrans.eulerAngles=new Vector3(-40,myTrans.eulerAngles.y,myTrans.eulerAngles.z);
			break;
		case missileType.homing:
			myTrans.LookAt(target1.transform.position + targetHeight);
			myTrans.eulerAngles=new Vector3(-40,myTrans.eulerAngles.y,myTrans.eulerAngles.z);
			break;
		}
		
		targetPos = target.transform.position+targetHeight;
		tracking = true;
		initIBuff();
		netCopy = false;
	}
	
	/// <summary>
	/// Network copy setup: fixed mp 100 and multiplier 1, no initIBuff, and netCopy set so
	/// takeEffect only explodes.
	/// </summary>
	public void net_stats(float d, d_type dt, float s, float a, float t, statsController mage, Transform target, missileType mt, spellEnum ssc){
		damage = d;
		damageType = dt;
		Velocity = s;
		Accelaration = a;
		Life = t;
		caster = mage;
		target1 = target;
		if(target1.GetComponent<CharacterController>() != null){
			targetHeight = target1.GetComponent<CharacterController>().center * target1.localScale.x;
		} else {
			targetHeight = Vector3.up * 1.4f;
		}
		mp = 100;
		id = ssc;
		multiplier = 1;
		ElapsedTime = 0f;
		type = mt;
		element=spellMethods.spellElement(id);
		
		if(explosion != null){
			explosion.transform.position=Vector3.zero;
			explosion.SetActive(false);
		}
		
		switch(mt){
		case missileType.straight:
			myTrans.LookAt(target1.transform.position + targetHeight);
			break;
		case missileType.arc:
			myTrans.LookAt(target1.transform.position + targetHeight);
			myTrans.eulerAngles = new Vector3(-40, myTrans.eulerAngles.y, myTrans.eulerAngles.z);
			break;
		case missileType.homing:
			myTrans.LookAt(target1.transform.position + targetHeight);
			myTrans.eulerAngles = new Vector3(-40, myTrans.eulerAngles.y, myTrans.eulerAngles.z);
			break;
		}		
		targetPos = target.transform.position+targetHeight;
		tracking = true;
		netCopy = true;
	}
	
	/// <summary>
	/// Gathers living units of both factions within squared range 32 (radius about 5.66) over all
	/// eight groups, as start is 0. The fire term is damage/multiplier, e.g. 60 at multiplier 2
	/// gives 30.
	/// </summary>
	void demonFire(){
		duration=20;
		if(nearbyUnits(myTrans.position,32f,0)>0){
			// now put the buff on all the units
			targetUnit+=eff.fear;
			targetUnit+=gains.fireDamage*(damage/multiplier);
		}
		explode();
	}
	
	/// <summary>
	/// Same gathering as demonFire, lasting 4.5 seconds, with speed lowered by 50 and frost damage
	/// of damage/multiplier.
	/// </summary>
	void iceQueenBolt(){
		duration=4.5f;
		if(nearbyUnits(myTrans.position,32f,0)>0){
			// now put the buff on all the units
			targetUnit+=gains.speed*-50f;
			targetUnit+=gains.frostDamage*(damage/multiplier);
		}
		explode();
	}
	
	/// <summary>
	/// Affects only the living unit hit; the damage-over-time term is a tenth of damage/multiplier,
	/// e.g. 50 at multiplier 1 gives 5.
	/// </summary>
	void vitriolicOrb(){
		duration=9.9f;
		if(validTarget(health)){
			targetUnit+=gains.physDOT*((damage/multiplier)/10);
		}
		explode();
	}
	
	/// <summary>
	/// Squared range 25 is a radius of 5; the dispel strength comes from dispelPower, not damage.
	/// </summary>
	void auraDrill(){
		duration=0;
		if(nearbyUnits(myTrans.position,25f,0)>0){
			// now put the dispel on all the units
			targetUnit+=gains.dispel*dispelPower;
		}
		explode();
	}
	
	/// <summary>
	/// Deals damage directly rather than through targetUnit: triple against outsiders, e.g. 20
	/// becomes 60.
	/// </summary>
	void antiOutsider(){
		if(health!=null){
			if(health.creatureType == creature_type.outsider){
				health.take_damage(damageType, damage*3);
			} else {
				health.take_damage(damageType, damage);
			}
		}
		explode();
	}
	
	/// <summary>
	/// Passed by ref to hitShield for vitriolicOrb, so the shield cannot change that missile's own
	/// damage.
	/// </summary>
	float tempD;
	public override void colliTrigger(Collider other){
		if(caster!=null&&other.gameObject==caster.gameObject)return;
		if(other.gameObject.layer==13){
				takeEffect();
		}
		if(other.gameObject.layer == 15){
			// Spawns a copy of the explosion and breaches the shield with dispelPower, without
			// calling explode.
			if(dispelShield){
				if(explosion!=null){
					((GameObject)GameObject.Instantiate(explosion,myTrans.position,myTrans.rotation)).SetActive(true);
				}
				other.gameObject.GetComponent<shieldScript>().breach(dispelPower);
			}else{
				shieldScript script=other.gameObject.GetComponent<shieldScript>();
				shieldEffect e;
				if(effect == missileEffect.vitriolicOrb){
					e = script.hitShield(damageType,ref tempD,mp);
				}else{
					e = script.hitShield(damageType,ref damage,mp);
				}
				// Other shieldEffect values leave the missile flying.
				switch(e){
				case shieldEffect.nullify:
					explode();
					break;
				case shieldEffect.reflect:
					reflect(script.casterStats);
					break;
				}
			}
		} else {
			// Looks on the root so a hit on any child collider resolves to the unit's
			// statsController.
			health=other.transform.root.GetComponent<statsController>();
			// Same-faction units are skipped only when both the caster and the hit unit are below
			// frenzied.
			if(health != null && health.faction==caster.faction && caster.ai_type<ai.frenzied && health.ai_type<ai.frenzied) return;
			if(health!=null){
				takeEffect();
			}
		}
	}
	
	void takeEffect(){
		// In multiplayer the faction-1 side and a network copy only show the explosion, so the
		// effect is applied once, by the original on the other side.
		if(netCopy || (GOM.multiplayer && GOM.playerFaction == 1)){
			explode();
			return;
		}
		switch(effect){
		case missileEffect.demonFire:
			demonFire();
			break;
		case missileEffect.vitriolicOrb:
			vitriolicOrb();
			break;
		case missileEffect.auraDrill:
			auraDrill();
			break;
		case missileEffect.antiOutsider:
			antiOutsider();
			break;
		case missileEffect.iceQueenBolt:
			iceQueenBolt();
			break;
		}
	}
	
	/// <summary>
	/// unitStats index is faction*40 + group*5 + slot: 2 factions of 8 groups of 5, e.g. faction 1,
	/// group 3, slot 4 is 59. Groups below start are skipped (default 2 skips slots 0-9 of each
	/// faction). rangeSQ is compared with squared distance. Returns how many units were added to
	/// targetUnit.target after init.
	/// </summary>
	protected int nearbyUnits(Vector3 pos, float rangeSQ, int start = 2){
		// finds all units in range of aoe missile
		int num = 0;
		targetUnit.init(this);
			
		for(int faction = 0;faction<2;faction++)
		for(int i=start;i<8;i++)
		for(int j=0;j<5;j++)
			if(tracker_gui.unitStats[faction*40+i*5+j]!=null&&!tracker_gui.unitStats[faction*40+i*5+j].dead)
				if((tracker_gui.unitStats[faction*40+i*5+j].myTrans.position - pos).sqrMagnitude <= rangeSQ){
					targetUnit.target.Add(tracker_gui.unitStats[faction*40+i*5+j]);
					num++;
			}
		return num;
	}
	
	protected int nearbyFoeUnits(Vector3 pos, float rangeSQ, int start = 2){
		// finds all units in range of aoe missile
		int num = 0;
		targetUnit.init(this);
		// One minus the caster's faction, so it relies on faction being 0 or 1; only that block of
		// 40 is searched.
		int foe = 1-sc_script.stats.faction;
		for(int i = start; i < 8; i++)
		for(int j = 0; j < 5; j++)
			if(tracker_gui.unitStats[foe*40+i*5+j] != null && !tracker_gui.unitStats[foe*40+i*5+j].dead)
				if((tracker_gui.unitStats[foe*40+i*5+j].myTrans.position - pos).sqrMagnitude <= rangeSQ){
					targetUnit.target.Add(tracker_gui.unitStats[foe*40+i*5+j]);
					num++;
			}
		return num;
	}
	
	protected int nearbyFriendUnits(Vector3 pos, float rangeSQ, int start = 2){
		// finds all units in range of aoe missile
		int num = 0;
		targetUnit.init(this);
		// Same search over the caster's own faction block.
		int friend = sc_script.stats.faction;
		for(int i = start; i < 8; i++)
		for(int j = 0; j < 5; j++)
			if(tracker_gui.unitStats[friend*40+i*5+j] != null && !tracker_gui.unitStats[friend*40+i*5+j].dead)
				if((tracker_gui.unitStats[friend*40+i*5+j].myTrans.position - pos).sqrMagnitude <= rangeSQ){
					targetUnit.target.Add(tracker_gui.unitStats[friend*40+i*5+j]);
					num++;
			}
		return num;
	}
	
	/// <summary>
	/// Null returns false without touching targetUnit; a dead unit returns false after init,
	/// leaving no target.
	/// </summary>
	protected bool validTarget(statsController sender){
		if(sender==null)return false;
		targetUnit.init(this);
		if(!sender.dead){
			targetUnit.target.Add(sender);
			return true;
		}
		return false;
	}
	protected statsController[] target=new statsController[5];
	protected void and(bool t){	}
	
}
