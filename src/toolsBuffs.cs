/*
 * Casts a spell's effects onto a list of targets by attaching buff components to each target's
 * GameObject or by changing target stats directly. A creature first gets its cast settings from a
 * constructor or init, and the caller then fills target. Operators applied to it then do the work:
 * + or - with an int stores a signed power in temp, | with an int turns temp into an XXBuff, and +
 * with eff or effArg picks one effect per call. Most branches add a component only when the event
 * script (if any) passes notBuffed and the target passes spellable. Every operator changes the
 * instance it is given, so chained calls share one state.
 */
using UnityEngine;
using System.Collections.Generic;
public enum ai{
	/// <summary>
	/// Because meleeTank is set equal to defender, the two have the same value and nothing can tell
	/// them apart; bodyguard continues counting from defender, so bodyguard is defender + 1.
	/// </summary>
	attacker, defender, meleeTank = defender, bodyguard, assassin, sieger, frenzied, berserk, charmed
}
public enum mat{
bronze, silver, diamond, mithril, platinum, gold
}
public class creature{
	/// <summary>
	/// Receives every effect. Each constructor and init replace it with a new empty list, so
	/// targets must be added after setup, not before.
	/// </summary>
	public List <statsController> target;
	/// <summary>
	/// Scales numeric effects. Examples are the XXBuff amounts, the DOT and direct damage, heal,
	/// regen, stoneskin, iceCage, thorn, spellTrap and the empyrial argument.
	/// </summary>
	public float multiplier;
	public float mp;
	public spellEnum id;
	public spellcasting_script caster;
	/// <summary>
	/// Signed power set by the int + and - operators and read only by |. It is reset to 0 on every
	/// construction or init, so | before + or - gives an XXBuff with a first amount of 0.
	/// </summary>
	public int temp;
	public float duration;
	/// <summary>
	/// Kept only when the source event has eventOn set. While null, the notBuffed check is skipped
	/// and a target can get a new component on every application.
	/// </summary>
	public IBuffEvent s_script;
	/// <summary>
	/// Stays null when no caster script is given. It is passed as-is to spellable and take_damage.
	/// </summary>
	public statsController casterStats;

	/// <summary>
	/// Manual setup with no caster or event script. caster, casterStats and s_script stay null, so
	/// spellable gets a null caster and no notBuffed filtering happens.
	/// </summary>
	public creature(float mult, float mana, spellEnum spellID, float dura){
		multiplier = mult;
		mp = mana;
		id = spellID;
		duration = dura;
		temp = 0;
		target = new List <statsController>();
	}

	/// <summary>
	/// Copies the cast settings from an event script. casterStats is read only when the event has a
	/// caster script.
	/// </summary>
	public creature(IBuffEvent ss){
		multiplier = ss.multiplier;
		mp = ss.mp;
		id = ss.id;
		caster = ss.sc_script;
		if(caster != null){
			casterStats = caster.stats;
		}
		temp = 0;
		duration = ss.duration;
		s_script = ss.eventOn ? ss : null;
		target = new List <statsController>();
	}

	/// <summary>
	/// Does the same work as the IBuffEvent constructor on an existing instance, so one creature
	/// can be reused. It also drops any targets already added, because target is replaced.
	/// </summary>
	public void init(IBuffEvent ss){
		multiplier = ss.multiplier;
		mp = ss.mp;
		id = ss.id;
		caster = ss.sc_script;
		if(caster != null){
			casterStats = caster.stats;
		}
		temp = 0;
		duration = ss.duration;
		s_script = ss.eventOn ? ss : null;
		target = new List <statsController>();
	}

	/// <summary>
	/// Assigns rather than adds: c + 3 followed by c + 5 leaves temp at 5, not 8.
	/// </summary>
	public static creature operator +(creature tar, int pow){
		tar.temp = pow;
		return tar;
	}

	/// <summary>
	/// Stores the negated power: c - 2 sets temp to -2, which | then turns into a negative first
	/// amount.
	/// </summary>
	public static creature operator -(creature tar, int pow){
		tar.temp = -pow;
		return tar;
	}

	/// <summary>
	/// Used for its side effect only: every path returns false, so the result carries no
	/// information. Both amounts are scaled by 100 and multiplier. For example, temp 3, tou 2 and
	/// multiplier 1.5 give an XXBuff with 450 and 300.
	/// </summary>
	public static bool operator |(creature tar, int tou){
		if(tar.target.Count == 0){
			return false;
		}
		for(int i = 0; i < tar.target.Count; i++){
			// The duplicate check runs before spellable, so spellable is called only for targets
			// the event script does not reject.
			if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
				if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
					tar.target[i].gameObject.AddComponent<XXBuff>().setup(tar.temp *100* tar.multiplier, tou *100* tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script);
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Adds one component-type effect, chosen by buff, to each accepted target and returns the same
	/// creature for chaining. eff values not listed here fall to default and change nothing,
	/// including the kinds that need an argument and are handled by the effArg overload.
	/// </summary>
	public static creature operator +(creature tar, eff buff){
		switch(buff){
		case eff.fireWeapon:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<fireWeaponBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		// The attacker, berserk, defender, charm and bodyguard cases all attach AIBuff and differ
		// only in the ai value passed. charm maps to ai.charmed.
		case eff.attacker:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<AIBuff>().setup(ai.attacker, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.berserk:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<AIBuff>().setup(ai.berserk, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.defender:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<AIBuff>().setup(ai.defender, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.charm:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<AIBuff>().setup(ai.charmed, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.bodyguard:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<AIBuff>().setup(ai.bodyguard, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.cannotHeal:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<cannotHealBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.godMode:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<godModeBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.doom:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						// doom is the only case that lengthens the duration, by 0.1 seconds of the
						// same unit, so a 5 duration is set up as 5.1.
						tar.target[i].gameObject.AddComponent<doomBuff>().setup(tar.duration+.1f, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.petrify:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						// petrify and freeze share petrifyBuff and are told apart only by the
						// trailing argument, 0 here and 1 for freeze.
						tar.target[i].gameObject.AddComponent<petrifyBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script, 0);
					}
				}
			}
			return tar;
		case eff.freeze:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<petrifyBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script, 1);
					}
				}
			}
			return tar;
		// sleep attaches no component and skips the notBuffed check. It sets the target's sleep
		// flag for every target that passes spellable, and duration plays no part.
		case eff.sleep:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
					tar.target[i].sleep = true;
				}
			}
			return tar;
		case eff.stun:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<stunBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.fear:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<fearBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.entangled:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<entangledBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.nightmare:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<nightmareBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.blind:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<blindBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.lure:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<lureBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.invisible:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						// invisBuff gets the fixed argument 7 before the duration, and multiplier
						// does not affect it.
						tar.target[i].gameObject.AddComponent<invisBuff>().setup(7, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.soulTrap:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						// soulTrap is the one case that hands the caster script itself, not its
						// stats, to the buff.
						tar.target[i].gameObject.AddComponent<soulTrapBuff>().setup(tar.duration, tar.mp, tar.id, tar.caster, tar.s_script);
					}
				}
			}
			return tar;
		case eff.blink:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<blinkBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.lifelink:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<lifelinkBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.treacherouslink:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<feedbackBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.upkeepLink:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<umbilicusBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.sanctuary:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<sanctuaryBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.empyrial:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						// empyrial passes multiplier as its first argument, so the strength of the
						// cast reaches the buff directly.
						tar.target[i].gameObject.AddComponent<empyrialBuff>().setup(tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		case eff.gasForm:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<gasFormBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			return tar;
		default:
			return tar;
		}
	}
	/// <summary>
	/// Applies an effect that needs a numeric argument, buff.arg, to each target. Resists, speed,
	/// changeSize, magicResist, spellImmunity, timid, phoenixDown, antiAir and protectFromNonFolk
	/// pass arg unscaled. DOTs, direct damage, spellTrap, heal, regen, stoneskin, iceCage and thorn
	/// multiply it by multiplier first. Unlisted types match no case and return the creature
	/// unchanged.
	/// </summary>
	public static creature operator +(creature tar, effArg buff){
		switch(buff.type){
		// The five resist cases share dmgResistBuff and differ only in the damage type passed.
		case eff.fireResist:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<dmgResistBuff>().setup(d_type.fire, buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.physResist:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<dmgResistBuff>().setup(d_type.physical, buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.shockResist:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<dmgResistBuff>().setup(d_type.shock, buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.frostResist:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<dmgResistBuff>().setup(d_type.frost, buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.arcaneResist:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<dmgResistBuff>().setup(d_type.arcane, buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.fireDOT:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						// DOT strength is arg times multiplier, so arg 4 with multiplier 1.5 sets
						// up a 6 strength fire DOT.
						tar.target[i].gameObject.AddComponent<DOTbuff>().setup(d_type.fire, buff.arg*tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.physDOT:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<DOTbuff>().setup(d_type.physical, buff.arg*tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.shockDOT:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<DOTbuff>().setup(d_type.shock, buff.arg*tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.frostDOT:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<DOTbuff>().setup(d_type.frost, buff.arg*tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.arcaneDOT:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<DOTbuff>().setup(d_type.arcane, buff.arg*tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		// Direct damage is applied at once through take_damage and adds no component. It skips the
		// notBuffed check, so it hits every target that passes spellable.
		case eff.fireDamage:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
					tar.target[i].take_damage(d_type.fire, buff.arg*tar.multiplier, tar.casterStats, false);
				}
			}
			break;
		case eff.arcaneDamage:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
					tar.target[i].take_damage(d_type.arcane, buff.arg*tar.multiplier, tar.casterStats, false);
				}
			}
			break;
		case eff.frostDamage:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
					tar.target[i].take_damage(d_type.frost, buff.arg*tar.multiplier, tar.casterStats, false);
				}
			}
			break;
		case eff.shockDamage:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
					tar.target[i].take_damage(d_type.shock, buff.arg*tar.multiplier, tar.casterStats, false);
				}
			}
			break;
		case eff.physDamage:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
					tar.target[i].take_damage(d_type.physical, buff.arg*tar.multiplier, tar.casterStats, false);
				}
			}
			break;
		case eff.speed:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<speedBuff>().setup(buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.spellTrap:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						// The scaled total is divided by the full target count, not by how many
						// targets pass the checks. With arg 100, multiplier 1 and 4 targets, each
						// accepted target gets 25, even if only two are accepted. This call passes
						// no duration.
						tar.target[i].gameObject.AddComponent<spellTrapBuff>().setup(buff.arg*tar.multiplier/tar.target.Count, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.heal:
			// Treats the healing as a pool, not a per-target amount. The pool is shared so that
			// targets below the group's after-heal health fraction are raised toward it.
			float healthPool = buff.arg*tar.multiplier;
			// Starting the sum with the pool makes ratio the group's fraction once the whole pool
			// is spent. For example, pool 50 with A at 20/100 and B at 80/100 gives 150/200 =
			// 0.75.
			float totalCur = healthPool;
			float totalMax = 0f;
			for(int i = 0; i < tar.target.Count; i++){
				totalCur+= tar.target[i].cur_hp;
				totalMax+= tar.target[i].max_hp;
			}
			float ratio = totalCur/totalMax;
			float transfer;
			// Visits targets in list order, so earlier targets are filled first when the pool is
			// short. In the example, A needs 75 - 20 = 55 but gets min(50, 55) = 50 and ends at
			// 70. The pool is then 0, so B, already above 0.75, gets nothing. Heal ignores
			// spellable and notBuffed.
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.target[i].cur_hp/tar.target[i].max_hp < ratio && healthPool > 0){
					transfer = Mathf.Min(healthPool, (tar.target[i].max_hp*ratio)-tar.target[i].cur_hp);
					healthPool-= transfer;
					tar.target[i].heal(transfer);
				}
			}
			// Repeats the first pass on the current hp values. Each first-pass transfer either
			// lifts a target to ratio or empties the pool. So this pass moves hp only for a target
			// whose cur_hp after heal still sits under ratio while pool remains. The pool is
			// reduced by transfer whatever heal applied.
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.target[i].cur_hp/tar.target[i].max_hp < ratio && healthPool > 0){
					transfer = Mathf.Min(healthPool, (tar.target[i].max_hp*ratio)-tar.target[i].cur_hp);
					healthPool-= transfer;
					tar.target[i].heal(transfer);
				}
			}
			break;
		case eff.dispel:
			// Dispel applies to every target with no spellable or notBuffed check and hands arg on
			// unchanged.
			for(int i = 0; i < tar.target.Count; i++){
				tar.target[i].dispelBuffs(buff.arg);
			}
			break;
		case eff.changeSize:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<resizeBuff>().setup(buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.magicResist:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<magResistBuff>().setup(buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.spellImmunity:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<spellImunityBuff>().setup(buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.regen:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<regenBuff>().setup(buff.arg*tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.changeSkin:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						// arg is cast to int, which truncates toward zero: 2.9 becomes 2.
						tar.target[i].gameObject.AddComponent<skinBuff>().setup(tar.duration, tar.mp, tar.id, tar.s_script, (int)buff.arg);
					}
				}
			}
			break;
		case eff.timid:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<timidBuff>().setup(buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.phoenixDown:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<phoenixDownBuff>().setup(buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.antiAir:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<antiAirBuff>().setup(buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.protectFromNonFolk:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<antiNonFolkBuff>().setup(buff.arg, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		case eff.stoneskin:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						// stoneskin uses stoneskinBuff with trailing 0. iceCage uses imprismBuff
						// with trailing 1, and both scale arg by multiplier.
						tar.target[i].gameObject.AddComponent<stoneskinBuff>().setup(buff.arg*tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script, 0);
					}
				}
			}
			break;
		case eff.iceCage:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<imprismBuff>().setup(buff.arg*tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script, 1);
					}
				}
			}
			break;
		case eff.thorn:
			for(int i = 0; i < tar.target.Count; i++){
				if(tar.s_script == null || tar.s_script.notBuffed(tar.target[i])){
					if(tar.target[i].spellable(tar.casterStats, tar.id, tar.mp)){
						tar.target[i].gameObject.AddComponent<thornBuff>().setup(buff.arg*tar.multiplier, tar.duration, tar.mp, tar.id, tar.s_script);
					}
				}
			}
			break;
		}
		// Every case breaks to here, so the same instance is always returned for further chaining.
		return tar;
	}
}
