/*
 * Describes one artifact ability as a type plus a single magnitude, and turns it into effects,
 * labels and name fragments. A value comes either from the constructor that takes an exact
 * magnitude or from the rolling constructor, which draws a random magnitude from a range set per
 * type. apply pushes the ability into a spellcasting_script and its stats, movement and aura
 * components, while applyWorld changes the global saveData multipliers; which of the two does
 * anything depends on the type. getDescription, getPrefix and getSuffix only read type and arg to
 * build display text.
 */
using UnityEngine;

/// <summary>
/// Value type, so a copy that is passed around or stored is independent: changing arg on a copy
/// leaves the original untouched.
/// </summary>
public struct artifactAbility {
	/// <summary>
	/// Magnitude whose unit depends on type: most branches of apply treat it as a percentage
	/// (scaled by 0.01), healthBonus as hundreds of hit points, and types numbered 7 or below as a
	/// whole-number mana cap; many special abilities never read it.
	/// </summary>
	public float arg;
	public artiAbilityType type;
	
	/// <summary>
	/// Builds an ability with the exact magnitude given, with no rolling or clamping.
	/// </summary>
	public artifactAbility(artiAbilityType t, float a) {
		this.type=t;
		this.arg = a;
	}
	/// <summary>
	/// Rolls a magnitude for the given type. arg starts at 0, so every 1f+arg below evaluates to 1
	/// and each roll is Random.Range(Random.Range(0,1),1). The inner draw picks a floor x and the
	/// outer draw picks a value between x and 1, which skews results upward with an average near
	/// 0.75. Types without a case, such as the per-element and special abilities, keep arg at 0.
	/// </summary>
	public artifactAbility(artiAbilityType t, int rarity) {
		this.type=t;
		// Has to be assigned before the switch, because the formulas below read arg and a struct
		// constructor must set every field before it reads one.
		this.arg = 0f;
		switch (type) {
		case artiAbilityType.resistPhysical:
			// Resistances land in 3 to 7. For example, an inner draw of 0.4 and an outer draw of
			// 0.7 give 3 + 4*0.7 = 5.8, which is shown as 6% and applied as +0.058 resistance.
			arg = 3f + 4f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.resistFire:
			arg = 3f + 4f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.resistFrost:
			arg = 3f + 4f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.resistShock:
			arg = 3f + 4f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.resistArcane:
			arg = 3f + 4f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.castSpeedBuff:
			// Cast and run speed land in 4 to 10, the same range used below for the per-element
			// skill buffs and for the XP, coin and fame bonuses.
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.runSpeedBuff:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.healthBonus:
			// Not random: arg becomes exactly 1, which apply turns into +100 hit points.
			arg = 1f + arg;
			break;
		case artiAbilityType.healthRegen:
			// Not random: arg becomes 0.2, which apply passes to regenBuff as 20.
			arg = 0.2f + arg*0.2f;
			break;
		case artiAbilityType.skillBuffFire:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.skillBuffWater:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.skillBuffAir:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.skillBuffEarth:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.skillBuffGold:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.skillBuffWood:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.skillBuffEther:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.skillBuffQuicksilver:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.unitBuffFolk:
			// Unit-race buffs land in 6 to 12, the highest floor of the rolled types.
			arg = 6f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.unitBuffBeast:
			arg = 6f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.unitBuffEnchanted:
			arg = 6f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.unitBuffOutsider:
			arg = 6f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.spellBuffAll:
			// Buffs that cover all eight elements land in 4 to 8, a narrower range than the
			// single-element skill buffs.
			arg = 4f + 4f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.pactBuffAll:
			arg = 4f + 4f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.xpBonus:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.coinBonus:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		case artiAbilityType.fameBonus:
			arg = 4f + 6f*Random.Range(Random.Range(0f,1f+arg),1f+arg);
			break;
		}
	}
	
	/// <summary>
	/// Keeps the type of ab and the larger of its magnitude and a, so the result is never weaker
	/// than ab. For example, ab.arg 5 with a = 8 gives 8, while a = 3 keeps 5.
	/// </summary>
	public artifactAbility(artifactAbility ab, float a) {
		this.type=ab.type;
		this.arg = Mathf.Max(ab.arg,a);
	}
	
	/// <summary>
	/// Acts only on the XP, coin and fame bonuses, each adding arg percent to the matching saveData
	/// multiplier (arg 7 adds 0.07); every other type does nothing here. Each repeated call adds
	/// the amount again.
	/// </summary>
	public void applyWorld() {
		switch (type) {
		case artiAbilityType.xpBonus:
			saveData.xpMultiplier += arg*0.01f;
			break;
		case artiAbilityType.coinBonus:
			saveData.coinMultiplier += arg*0.01f;
			break;
		case artiAbilityType.fameBonus:
			saveData.fameMultiplier += arg*0.01f;
			break;
		}
	}
	
	/// <summary>
	/// Applies the ability to one caster by mapping the numeric enum value onto ranges. Values up
	/// to 7 claim a mana slot. Values 8-15, 16-23 and 24-31 index the eight-entry stelae, spell and
	/// pact arrays after subtracting the range start. Everything above 31 goes to the named switch.
	/// Effects add to or multiply current values, so applying the same ability twice stacks it.
	/// </summary>
	public void apply(spellcasting_script target) {
		if (((int)type)<=7) { //Mana
			// Takes the first of five mp_type slots still marked -1, records the type there and
			// sets that type's cap to arg truncated to an int (9.8 becomes 9). If all five slots
			// are taken, nothing changes. If the type already holds a slot, it claims another one
			// and mp_top is overwritten.
			if (target.mp_type[0]==-1) {
				target.mp_type[0] = (int)type;
				target.mp_top[(int)type] = (int)arg;
			}
			else if (target.mp_type[1]==-1) {
				target.mp_type[1] = (int)type;
				target.mp_top[(int)type] = (int)arg;
			}
			else if (target.mp_type[2]==-1) {
				target.mp_type[2] = (int)type;
				target.mp_top[(int)type] = (int)arg;
			}
			else if (target.mp_type[3]==-1) {
				target.mp_type[3] = (int)type;
				target.mp_top[(int)type] = (int)arg;
			}
			else if (target.mp_type[4]==-1) {
				target.mp_type[4] = (int)type;
				target.mp_top[(int)type] = (int)arg;
			}
		}
		else if (((int)type)>7 && ((int)type)<=15) { //Stelae
			// Each point of arg adds 0.2 to the element's stelae maximum and 0.01 to its
			// regeneration; arg 10 on type 9 adds 2 and 0.1 at index 1.
			target.maxPerStelae[((int)type)-8] += arg*0.2f;
			target.regenPerStelae[((int)type)-8] += arg*0.01f;
		}
		else if (((int)type)>15 && ((int)type)<=23) { //Spell buff
			target.spellElementPower[((int)type)-16] += arg*0.01f;
		}
		else if (((int)type)>23 && ((int)type)<=31) { //Pact buff
			target.pactElementPower[((int)type)-24] += arg*0.01f;
		}
		else {
			// Named abilities. A case here is reached only if its enum value is above 31, since
			// all lower values were consumed by the ranges above.
			switch (type) {
			case artiAbilityType.resistPhysical:
				// Resistances add arg percent, as a fraction, to the matching dmgResist slot:
				// physical at 0 through arcane at 4.
				target.stats.dmgResist[0] += arg*0.01f;
				break;
			case artiAbilityType.resistFire:
				target.stats.dmgResist[1] += arg*0.01f;
				break;
			case artiAbilityType.resistFrost:
				target.stats.dmgResist[2] += arg*0.01f;
				break;
			case artiAbilityType.resistShock:
				target.stats.dmgResist[3] += arg*0.01f;
				break;
			case artiAbilityType.resistArcane:
				target.stats.dmgResist[4] += arg*0.01f;
				break;
			case artiAbilityType.castSpeedBuff:
				// Treats castingTimeFactor as the inverse of casting speed and adds arg percent to
				// that speed. A factor of 1 with arg 10 becomes 1/1.1 ≈ 0.909, and a second such
				// buff gives 1/1.2 ≈ 0.833, so stacked buffs add in speed rather than compounding
				// in time.
				target.property.castingTimeFactor = 1f/((1f/target.property.castingTimeFactor)+arg*0.01f);
				break;
			case artiAbilityType.runSpeedBuff:
				// Unlike casting speed, run speed is multiplied, so two buffs of 10 compound to
				// 1.1*1.1 = 1.21.
				target.GetComponent<movement_control>().move_speed *= 1+(arg*0.01f);
				break;
			case artiAbilityType.healthBonus:
				// Scales arg by 100 and raises base, maximum and current HP by the same amount, so
				// current HP keeps its gap to the maximum; arg 1 gives +100 to each.
				target.stats.baseHP += arg*100f;
				target.stats.max_hp += arg*100f;
				target.stats.cur_hp += arg*100f;
				break;
			case artiAbilityType.healthRegen:
				// Components are added only when not in multiplayer or when the local
				// playerFaction is 0, so in a multiplayer match only that one peer creates the
				// regenBuff. The same guard appears on every case below that adds a component or
				// spawns a shield.
				if (!GOM.multiplayer || GOM.playerFaction==0) {
					regenBuff r = target.gameObject.AddComponent<regenBuff>();
					r.setup(arg*100f, 0f, 200f, spellEnum.special);
				}
				break;
			// Per-element skill buffs raise both spell and pact power at the same index, 0 for
			// Fire through 7 for Quicksilver, by arg percent.
			case artiAbilityType.skillBuffFire:
				target.spellElementPower[0] += arg*0.01f;
				target.pactElementPower[0] += arg*0.01f;
				break;
			case artiAbilityType.skillBuffWater:
				target.spellElementPower[1] += arg*0.01f;
				target.pactElementPower[1] += arg*0.01f;
				break;
			case artiAbilityType.skillBuffAir:
				target.spellElementPower[2] += arg*0.01f;
				target.pactElementPower[2] += arg*0.01f;
				break;
			case artiAbilityType.skillBuffEarth:
				target.spellElementPower[3] += arg*0.01f;
				target.pactElementPower[3] += arg*0.01f;
				break;
			case artiAbilityType.skillBuffGold:
				target.spellElementPower[4] += arg*0.01f;
				target.pactElementPower[4] += arg*0.01f;
				break;
			case artiAbilityType.skillBuffWood:
				target.spellElementPower[5] += arg*0.01f;
				target.pactElementPower[5] += arg*0.01f;
				break;
			case artiAbilityType.skillBuffEther:
				target.spellElementPower[6] += arg*0.01f;
				target.pactElementPower[6] += arg*0.01f;
				break;
			case artiAbilityType.skillBuffQuicksilver:
				target.spellElementPower[7] += arg*0.01f;
				target.pactElementPower[7] += arg*0.01f;
				break;
			// Race buffs go only to pactRacePower, one index per race, from Folk at 0 to Outsider
			// at 3.
			case artiAbilityType.unitBuffFolk:
				target.pactRacePower[0] += arg*0.01f;
				break;
			case artiAbilityType.unitBuffBeast:
				target.pactRacePower[1] += arg*0.01f;
				break;
			case artiAbilityType.unitBuffEnchanted:
				target.pactRacePower[2] += arg*0.01f;
				break;
			case artiAbilityType.unitBuffOutsider:
				target.pactRacePower[3] += arg*0.01f;
				break;
			case artiAbilityType.spellBuffAll:
				// Covers all eight element indices; arg 6 adds 0.06 to each.
				for (int i=0; i<8; i++) {
					target.spellElementPower[i] += arg*0.01f;
				}
				break;
			case artiAbilityType.pactBuffAll:
				for (int i=0; i<8; i++) {
					target.pactElementPower[i] += arg*0.01f;
				}
				break;
			case artiAbilityType.extraManaFire:
				// The mana grant runs as a coroutine on target, so it ends if the target is
				// destroyed or its GameObject deactivated; the magnitude plays no part.
				target.StartCoroutine(target.addMana(0));
				break;
			case artiAbilityType.extraManaWater:
				target.StartCoroutine(target.addMana(1));
				break;
			case artiAbilityType.extraManaAir:
				target.StartCoroutine(target.addMana(2));
				break;
			case artiAbilityType.extraManaEarth:
				target.StartCoroutine(target.addMana(3));
				break;
			case artiAbilityType.extraManaGold:
				target.StartCoroutine(target.addMana(4));
				break;
			case artiAbilityType.extraManaWood:
				target.StartCoroutine(target.addMana(5));
				break;
			case artiAbilityType.extraManaEther:
				target.StartCoroutine(target.addMana(6));
				break;
			case artiAbilityType.extraManaQuicksilver:
				target.StartCoroutine(target.addMana(7));
				break;
				
			case artiAbilityType.pacifism:
				// silenced is a counter and is raised on every peer, unlike the aura below, which
				// only the single-player or faction-0 side creates. The aura's behaviour is chosen
				// in artifactAura.setup from type.
				target.property.silenced++;
				if (!GOM.multiplayer || GOM.playerFaction==0) {
					artifactAura a = target.gameObject.AddComponent<artifactAura>();
					a.setup(target, type);
				}
				break;
			case artiAbilityType.slowMoBubble:
				if (!GOM.multiplayer || GOM.playerFaction==0) {
					artifactAura a = target.gameObject.AddComponent<artifactAura>();
					a.setup(target, type);
				}
				break;
			case artiAbilityType.fastMoBubble:
				if (!GOM.multiplayer || GOM.playerFaction==0) {
					artifactAura a = target.gameObject.AddComponent<artifactAura>();
					a.setup(target, type);
				}
				break;
			case artiAbilityType.berserkAura:
				if (!GOM.multiplayer || GOM.playerFaction==0) {
					artifactAura a = target.gameObject.AddComponent<artifactAura>();
					a.setup(target, type);
				}
				break;
				
			case artiAbilityType.beastFriend:
				// These are set to true rather than counted, so a second copy changes nothing.
				target.stats.beastFriend =  true;
				break;
			case artiAbilityType.lureBait:
				target.stats.lure = true;
				break;
			case artiAbilityType.shieldBreaker:
				if (!GOM.multiplayer || GOM.playerFaction==0) {
					artifactAura a = target.gameObject.AddComponent<artifactAura>();
					a.setup(target, type);
				}
				break;
			case artiAbilityType.magResist:
				// Adds a flat 25 regardless of arg.
				target.stats.magicReistance = target.stats.magicReistance + 25;
				break;
			case artiAbilityType.shareTowerLife:
				target.shareTowerLife();
				break;
			case artiAbilityType.shielded:
				if (!GOM.multiplayer || GOM.playerFaction==0) {
					// Spawns the AT_field shield at the caster's current position and rotation,
					// passing its stats, then sets the shield's shieldMP to 200.
					GameObject sh = (GameObject)GOM.shieldInst("AT_field",target.stats.myTrans.position,target.stats.myTrans.rotation,target.stats,null);
					shieldZettai sz = sh.GetComponent<shieldZettai>();
					sz.shieldMP = 200f;
				}
				break;
			case artiAbilityType.cannotBeCountered:
				target.property.uncounterable = true;
				break;
			case artiAbilityType.mephisto:
				target.addFollower(pactEnum.imp2);
				break;
			case artiAbilityType.vocalize:
				target.property.vocalize = true;
				break;
			case artiAbilityType.oriflamme:
				// Counted rather than flagged, so each application increments it once more.
				target.summonBonus.oriflamme ++;
				break;
			}
		}
	}
	
	/// <summary>
	/// Player-facing text. The {0:0} format rounds arg to a whole number, so 5.8 reads as 6 and 0.4
	/// as 0; only healthRegen keeps one decimal. Types with no case fall through to an empty
	/// string.
	/// </summary>
	public string getDescription() {
		switch (type) {
		case artiAbilityType.enableFire:
			return "Max Fire mana: "+string.Format("{0:0}",arg);
		case artiAbilityType.enableWater:
			return "Max Water mana: "+string.Format("{0:0}",arg);
		case artiAbilityType.enableAir:
			return "Max Air mana: "+string.Format("{0:0}",arg);
		case artiAbilityType.enableEarth:
			return "Max Earth mana: "+string.Format("{0:0}",arg);
		case artiAbilityType.enableGold:
			return "Max Gold mana: "+string.Format("{0:0}",arg);
		case artiAbilityType.enableWood:
			return "Max Wood mana: "+string.Format("{0:0}",arg);
		case artiAbilityType.enableEther:
			return "Max Aether mana: "+string.Format("{0:0}",arg);
		case artiAbilityType.enableQuicksilver:
			return "Max Quicksilver mana: "+string.Format("{0:0}",arg);
		case artiAbilityType.regenFire:
			return "Fire mana +"+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.regenWater:
			return "Water mana +"+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.regenAir:
			return "Air mana +"+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.regenEarth:
			return "Earth mana +"+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.regenGold:
			return "Gold mana +"+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.regenWood:
			return "Wood mana +"+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.regenEther:
			return "Aether mana +"+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.regenQuicksilver:
			return "Quicksilver +"+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.spellBuffFire:
			return "Fire spells strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.spellBuffWater:
			return "Water spells strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.spellBuffAir:
			return "Air spells strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.spellBuffEarth:
			return "Earth spells strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.spellBuffGold:
			return "Gold spells strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.spellBuffWood:
			return "Wood spells strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.spellBuffEther:
			return "Aether spells strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.spellBuffQuicksilver:
			return "Quicksilver spells strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.pactBuffFire:
			return "Fire units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.pactBuffWater:
			return "Water units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.pactBuffAir:
			return "Air units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.pactBuffEarth:
			return "Earth units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.pactBuffGold:
			return "Gold units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.pactBuffWood:
			return "Wood units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.pactBuffEther:
			return "Aether units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.pactBuffQuicksilver:
			return "Quicksilver units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.resistPhysical:
			return "+"+string.Format("{0:0}",arg)+"% Physical Resistance";
		case artiAbilityType.resistFire:
			return "+"+string.Format("{0:0}",arg)+"% Fire Resistance";
		case artiAbilityType.resistFrost:
			return "+"+string.Format("{0:0}",arg)+"% Frost Resistance";
		case artiAbilityType.resistShock:
			return "+"+string.Format("{0:0}",arg)+"% Shock Resistance";
		case artiAbilityType.resistArcane:
			return "+"+string.Format("{0:0}",arg)+"% Arcane Resistance";
		case artiAbilityType.castSpeedBuff:
			return "Increase spell casting speed by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.runSpeedBuff:
			return "Increase run speed by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.healthBonus:
			return "+"+string.Format("{0:0}",arg)+" Max Health";
		case artiAbilityType.healthRegen:
			// One decimal, so the rolled 0.2 shows as 0.2 rather than 0.
			return "Regenerate "+string.Format("{0:0.0}",arg)+" Life per 20 seconds";
		case artiAbilityType.skillBuffFire:
			return "Fire spells and units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.skillBuffWater:
			return "Water spells and units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.skillBuffAir:
			return "Air spells and units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.skillBuffEarth:
			return "Earth spells and units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.skillBuffGold:
			return "Gold spells and units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.skillBuffWood:
			return "Wood spells and units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.skillBuffEther:
			return "Aether spells and units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.skillBuffQuicksilver:
			return "Quicksilver spells and units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.unitBuffFolk:
			return "Folk units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.unitBuffBeast:
			return "Beast units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.unitBuffEnchanted:
			return "Enchanted units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.unitBuffOutsider:
			return "Outsider units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.spellBuffAll:
			return "Spells strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.pactBuffAll:
			return "Units strengthened by "+string.Format("{0:0}",arg)+"%";
		case artiAbilityType.xpBonus:
			return "+" + string.Format("{0:0}",arg)+"% XP";
		case artiAbilityType.coinBonus:
			return "+" + string.Format("{0:0}",arg)+"% coins";
		case artiAbilityType.fameBonus:
			return "+" + string.Format("{0:0}",arg)+"% fame";
		case artiAbilityType.extraManaFire:
			return "Exta Fire mana";
		case artiAbilityType.extraManaWater:
			return "Exta Water mana";
		case artiAbilityType.extraManaAir:
			return "Exta Air mana";
		case artiAbilityType.extraManaEarth:
			return "Exta Earth mana";
		case artiAbilityType.extraManaGold:
			return "Exta Gold mana";
		case artiAbilityType.extraManaWood:
			return "Exta Wood mana";
		case artiAbilityType.extraManaEther:
			return "Exta Ether mana";
		case artiAbilityType.extraManaQuicksilver:
			return "Exta Quicksilver mana";
		case artiAbilityType.pacifism:
			return "Pacify yourself and units around you";
		case artiAbilityType.slowMoBubble:
			return "Slow down all units near you";
		case artiAbilityType.fastMoBubble:
			return "Hasten all units near you";
		case artiAbilityType.berserkAura:
			return "All units around you go berserk";
		case artiAbilityType.beastFriend:
			return "Gain Animal Friendship";
		case artiAbilityType.lureBait:
			return "Nearby foe units attack you if able";
		case artiAbilityType.shieldBreaker:
			return "Break magical shields";
		case artiAbilityType.magResist:
			return "Immune to spell effects of up to 40 mana cost";
		case artiAbilityType.shareTowerLife:
			return "Loss of life are shared equally between you and your tower";
		case artiAbilityType.shielded:
			return "Magical shield against ranged attacks";
		case artiAbilityType.cannotBeCountered:
			return "Your spells cannot be countered";
		case artiAbilityType.mephisto:
			return "Gain an Imp Familiar";
		case artiAbilityType.vocalize:
			return "Can cast spells when silenced";
		case artiAbilityType.oriflamme:
			return "Units gain +1 attack";
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Name fragment placed before another word. The rolled stat types return a word with a
	/// trailing space, the per-element types a single letter with no space, and every other type
	/// falls to the default.
	/// </summary>
	public string getPrefix() {
		switch (type) {
		case artiAbilityType.resistPhysical:
			return "Ironskin ";
		case artiAbilityType.resistFire:
			return "Fireproof ";
		case artiAbilityType.resistFrost:
			return "Frostguard ";
		case artiAbilityType.resistShock:
			return "Insulant ";
		case artiAbilityType.resistArcane:
			return "Mundane ";
		case artiAbilityType.castSpeedBuff:
			return "Speedcaster ";
		case artiAbilityType.runSpeedBuff:
			return "Windwalker ";
		case artiAbilityType.healthBonus:
			return "Blood ";
		case artiAbilityType.healthRegen:
			return "Trollish ";
		case artiAbilityType.skillBuffFire:
			return "Fire ";
		case artiAbilityType.skillBuffWater:
			return "Water ";
		case artiAbilityType.skillBuffAir:
			return "Air ";
		case artiAbilityType.skillBuffEarth:
			return "Earth ";
		case artiAbilityType.skillBuffGold:
			return "Gold ";
		case artiAbilityType.skillBuffWood:
			return "Wood ";
		case artiAbilityType.skillBuffEther:
			return "Aether ";
		case artiAbilityType.skillBuffQuicksilver:
			return "Quicksilver ";
		case artiAbilityType.unitBuffFolk:
			return "Kingly ";
		case artiAbilityType.unitBuffBeast:
			return "Beastmaster ";
		case artiAbilityType.unitBuffEnchanted:
			return "Draconic ";
		case artiAbilityType.unitBuffOutsider:
			return "Priestly ";
		case artiAbilityType.spellBuffAll:
			return "Astral ";
		case artiAbilityType.pactBuffAll:
			return "Commander ";
		case artiAbilityType.xpBonus:
			return "Scholar ";
		case artiAbilityType.coinBonus:
			return "Merchant ";
		case artiAbilityType.fameBonus:
			return "Hero ";
		// One letter per element, shared by the enable, regen, spellBuff and pactBuff families: F,
		// W, A, E, G, then O for Wood, T for Aether and Q for Quicksilver. The letter alone
		// therefore does not tell which family it came from.
		case artiAbilityType.enableFire:
			return "F";
		case artiAbilityType.enableWater:
			return "W";
		case artiAbilityType.enableAir:
			return "A";
		case artiAbilityType.enableEarth:
			return "E";
		case artiAbilityType.enableGold:
			return "G";
		case artiAbilityType.enableWood:
			return "O";
		case artiAbilityType.enableEther:
			return "T";
		case artiAbilityType.enableQuicksilver:
			return "Q";
		case artiAbilityType.regenFire:
			return "F";
		case artiAbilityType.regenWater:
			return "W";
		case artiAbilityType.regenAir:
			return "A";
		case artiAbilityType.regenEarth:
			return "E";
		case artiAbilityType.regenGold:
			return "G";
		case artiAbilityType.regenWood:
			return "O";
		case artiAbilityType.regenEther:
			return "T";
		case artiAbilityType.regenQuicksilver:
			return "Q";
		case artiAbilityType.spellBuffFire:
			return "F";
		case artiAbilityType.spellBuffWater:
			return "W";
		case artiAbilityType.spellBuffAir:
			return "A";
		case artiAbilityType.spellBuffEarth:
			return "E";
		case artiAbilityType.spellBuffGold:
			return "G";
		case artiAbilityType.spellBuffWood:
			return "O";
		case artiAbilityType.spellBuffEther:
			return "T";
		case artiAbilityType.spellBuffQuicksilver:
			return "Q";
		case artiAbilityType.pactBuffFire:
			return "F";
		case artiAbilityType.pactBuffWater:
			return "W";
		case artiAbilityType.pactBuffAir:
			return "A";
		case artiAbilityType.pactBuffEarth:
			return "E";
		case artiAbilityType.pactBuffGold:
			return "G";
		case artiAbilityType.pactBuffWood:
			return "O";
		case artiAbilityType.pactBuffEther:
			return "T";
		case artiAbilityType.pactBuffQuicksilver:
			return "Q";
		// Reached by the special abilities, the extraMana types and any type without a case.
		default:
			return "Unsung ";
		}
	}
	
	/// <summary>
	/// Counterpart of getPrefix for the end of a name; each string starts with a space so it can be
	/// appended directly. Its cases match the rolled stat types in getPrefix, and every other type,
	/// including the per-element families, gets the default.
	/// </summary>
	public string getSuffix() {
		switch (type) {
		case artiAbilityType.resistPhysical:
			return " of Iron";
		case artiAbilityType.resistFire:
			return " of Flameward";
		case artiAbilityType.resistFrost:
			return " of Warmth";
		case artiAbilityType.resistShock:
			return " of Grounding";
		case artiAbilityType.resistArcane:
			return " of Resistance";
		case artiAbilityType.castSpeedBuff:
			return " of Agility";
		case artiAbilityType.runSpeedBuff:
			return " of Speed";
		case artiAbilityType.healthBonus:
			return " of Toughness";
		case artiAbilityType.healthRegen:
			return " of Regeneration";
		case artiAbilityType.skillBuffFire:
			return " of Fire Magic";
		case artiAbilityType.skillBuffWater:
			return " of Hydromancy";
		case artiAbilityType.skillBuffAir:
			return " of Aeromancy";
		case artiAbilityType.skillBuffEarth:
			return " of Terrakinesis";
		case artiAbilityType.skillBuffGold:
			return " of Aurumurgy";
		case artiAbilityType.skillBuffWood:
			return " of Woodcraft";
		case artiAbilityType.skillBuffEther:
			return " of Aetherism";
		case artiAbilityType.skillBuffQuicksilver:
			return " of Alchemy";
		case artiAbilityType.unitBuffFolk:
			return " of Khan";
		case artiAbilityType.unitBuffBeast:
			return " of Lion";
		case artiAbilityType.unitBuffEnchanted:
			return " of Dragon";
		case artiAbilityType.unitBuffOutsider:
			return " of Solomon";
		case artiAbilityType.spellBuffAll:
			return " of Spellcraft";
		case artiAbilityType.pactBuffAll:
			return " of Leadership";
		case artiAbilityType.xpBonus:
			return " of Knowledge";
		case artiAbilityType.coinBonus:
			return " of Wealth";
		case artiAbilityType.fameBonus:
			return " of Awe";
		default:
			return " of Mystery";
		}
	}
}
