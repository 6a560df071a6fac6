/*
 * Maps each spellEnum value to fixed game data through extension methods, so callers write
 * spell.spellMP() or spell.spellName() instead of indexing a table. Every method is a standalone
 * switch that reads no state and calls none of the other methods, so they can be called in any
 * order. The switches are linked only by hand: a member missing from one silently takes that
 * method's default, and spellLoS and spellRange list the same 21 spells. The eight entries of the
 * color palette line up with the 0 to 7 element numbers that spellElement returns.
 */
using UnityEngine;

/// <summary>
/// Declared static because C# only allows extension methods, the this-parameter form used
/// throughout, inside a non-generic static class. Adding a spellEnum member means visiting each
/// switch below. Without a case, the member gets uncommon rarity, an empty name and icon, zero
/// costs and casting time, targeting.none, defaultTarget.none, no line of sight, range 0, an
/// element taken from its numeric value and a one-space description.
/// </summary>
public static class spellMethods {
	/// <summary>
	/// Eight opaque RGBA colours with channels in Unity's 0 to 1 float range. The index order
	/// matches spellElement's unitSpell cases: Fire 0, Water 1, Air 2, Earth 3, Gold 4, Wood 5,
	/// Ether 6, Quicksilver 7. So every value spellElement can return is inside this array; for
	/// example 2 for unitSpellAir picks (.91, .941, .6745, 1). The array and its elements are
	/// public and writable, so assigning an entry changes the colour for every reader.
	/// </summary>
	public static Color[] color = {
		new Color (.686f, 0,		 	.157f, 1), //Red fire
		new Color (0,			 .518f, .867f, 1), //Blue water
		new Color (.91f, 	 	 .941f,	.6745f, 1), //Yellow air
		new Color (.553f,		 .243f,	0,	   1), //Orange earth
		new Color (1, 		 	 .776f,	0, 	   1), //Gold gold
		new Color (.004f,		 .635f, 0, 	   1), //Green life
		new Color (.95f, 		 .95f,	1, 	   1), //White aether
		new Color (.404f, 		 1, 	.925f, 1) //Cyan mana
	};
	
	/// <summary>
	/// Returns one of four tiers: common, uncommon, rare or mythic. Unlike most tables here, the
	/// fallback is a real tier, uncommon, not a none-like value. So the eight unitSpell members and
	/// any new member without a case report uncommon, and callers cannot tell them apart from
	/// spells set to uncommon on purpose. The element headings inside the switch are only for
	/// reading, because case order has no effect on which branch matches.
	/// </summary>
	public static spellRarityEnum spellRarity(this spellEnum spell){
		// A member listed twice will not compile, since C# rejects duplicate case labels. Two
		// spellEnum members that share one numeric value would collide in the same way.
		switch (spell) {
			//FIRE
		case spellEnum.firebolt:
			// Every value in this method is a constant, so the rarity does not depend on the
			// caster, the game state or any other table in this class.
			return spellRarityEnum.common;
		case spellEnum.inferno:
			return spellRarityEnum.uncommon;
		case spellEnum.flameMissiles:
			return spellRarityEnum.common;
		case spellEnum.solarBurst:
			return spellRarityEnum.rare;
		case spellEnum.firePillars:
			return spellRarityEnum.common;
		case spellEnum.disintegrate:
			return spellRarityEnum.uncommon;
		case spellEnum.fieryRain:
			return spellRarityEnum.rare;
		case spellEnum.flamingBlade:
			return spellRarityEnum.common;
		case spellEnum.bloodlust:
			return spellRarityEnum.uncommon;
		case spellEnum.war:
			return spellRarityEnum.rare;
		case spellEnum.lunacy:
			return spellRarityEnum.common;
		case spellEnum.deathlessFrenzy:
			return spellRarityEnum.uncommon;
		case spellEnum.manaBarbs:
			return spellRarityEnum.uncommon;
		case spellEnum.shatterShield:
			return spellRarityEnum.uncommon;
		case spellEnum.flameShield:
			return spellRarityEnum.uncommon;
		case spellEnum.oneWithFire:
			return spellRarityEnum.common;
		case spellEnum.fierceAsFlame:
			return spellRarityEnum.mythic;
		case spellEnum.conflagration:
			return spellRarityEnum.rare;
		case spellEnum.demonFire:
			return spellRarityEnum.rare;
		case spellEnum.boilBlood:
			return spellRarityEnum.mythic;
			//WATER
		case spellEnum.mindleech:
			return spellRarityEnum.uncommon;
		case spellEnum.silence:
			return spellRarityEnum.common;
		case spellEnum.counterspell:
			return spellRarityEnum.uncommon;
		case spellEnum.mindControl:
			return spellRarityEnum.rare;
		case spellEnum.frostNova:
			return spellRarityEnum.common;
		case spellEnum.waterWall:
			return spellRarityEnum.uncommon;
		case spellEnum.vitriolicOrb:
			return spellRarityEnum.common;
		case spellEnum.badBreath:
			return spellRarityEnum.uncommon;
		case spellEnum.insight:
			return spellRarityEnum.rare;
		case spellEnum.concentration:
			return spellRarityEnum.uncommon;
		case spellEnum.acidRain:
			return spellRarityEnum.mythic;
		case spellEnum.imprism:
			return spellRarityEnum.common;
		case spellEnum.frostShield:
			return spellRarityEnum.rare;
		case spellEnum.jokulhaup:
			return spellRarityEnum.rare;
		case spellEnum.iceSpikes:
			return spellRarityEnum.uncommon;
		case spellEnum.curaga:
			return spellRarityEnum.common;
		case spellEnum.baptise:
			return spellRarityEnum.common;
		case spellEnum.shennongsBlessing:
			return spellRarityEnum.mythic;
		case spellEnum.aquaVitae:
			return spellRarityEnum.rare;
		case spellEnum.healingSigil:
			return spellRarityEnum.uncommon;
			//AIR
		case spellEnum.electricJolt:
			return spellRarityEnum.uncommon;
		case spellEnum.mistForm:
			return spellRarityEnum.common;
		case spellEnum.swiftAsWind:
			return spellRarityEnum.uncommon;
		case spellEnum.memoryLapse:
			return spellRarityEnum.uncommon;
		case spellEnum.eightMaidens:
			return spellRarityEnum.uncommon;
		case spellEnum.invisibility:
			return spellRarityEnum.rare;
		case spellEnum.daze:
			return spellRarityEnum.common;
		case spellEnum.blink:
			return spellRarityEnum.uncommon;
		case spellEnum.auraDrill:
			return spellRarityEnum.uncommon;
		case spellEnum.illumination:
			return spellRarityEnum.rare;
		case spellEnum.sleep:
			return spellRarityEnum.common;
		case spellEnum.twister:
			return spellRarityEnum.rare;
		case spellEnum.chainLightning:
			return spellRarityEnum.common;
		case spellEnum.soundBlast:
			return spellRarityEnum.common;
		case spellEnum.kamaitachi:
			return spellRarityEnum.common;
		case spellEnum.spellTrap:
			return spellRarityEnum.uncommon;
		case spellEnum.thunderstorm:
			return spellRarityEnum.mythic;
		case spellEnum.mist:
			return spellRarityEnum.rare;
		case spellEnum.vortex:
			return spellRarityEnum.rare;
		case spellEnum.etherealArmor:
			return spellRarityEnum.mythic;
			//EARTH
		case spellEnum.stoneskin:
			return spellRarityEnum.common;
		case spellEnum.slow:
			return spellRarityEnum.common;
		case spellEnum.unshakableAsMountain:
			return spellRarityEnum.rare;
		case spellEnum.dampeningField:
			return spellRarityEnum.uncommon;
		case spellEnum.aegisStela:
			return spellRarityEnum.rare;
		case spellEnum.magmaBlast:
			return spellRarityEnum.uncommon;
		case spellEnum.eruption:
			return spellRarityEnum.common;
		case spellEnum.luBansBlessing:
			return spellRarityEnum.common;
		case spellEnum.rockHalo:
			return spellRarityEnum.uncommon;
		case spellEnum.manaBloom:
			return spellRarityEnum.rare;
		case spellEnum.sling:
			return spellRarityEnum.common;
		case spellEnum.groundStomp:
			return spellRarityEnum.common;
		case spellEnum.bury:
			return spellRarityEnum.uncommon;
		case spellEnum.entomb:
			return spellRarityEnum.rare;
		case spellEnum.sandstorm:
			return spellRarityEnum.uncommon;
		case spellEnum.armageddon:
			return spellRarityEnum.mythic;
		case spellEnum.petrify:
			return spellRarityEnum.uncommon;
		case spellEnum.basilisksStare:
			return spellRarityEnum.mythic;
		case spellEnum.earthquake:
			return spellRarityEnum.uncommon;
		case spellEnum.meteorStrike:
			return spellRarityEnum.rare;
		case spellEnum.longinusStela:
			return spellRarityEnum.rare;
		case spellEnum.crusade:
			return spellRarityEnum.mythic;
		case spellEnum.phoenixDown:
			return spellRarityEnum.rare;
		case spellEnum.banishOutsider:
			return spellRarityEnum.uncommon;
			//GOLD
		case spellEnum.bladeStorm:
			return spellRarityEnum.common;
		case spellEnum.ironBody:
			return spellRarityEnum.uncommon;
		case spellEnum.blind:
			return spellRarityEnum.common;
		case spellEnum.spectralBlade:
			return spellRarityEnum.uncommon;
		case spellEnum.decimate:
			return spellRarityEnum.common;
		case spellEnum.martyr:
			return spellRarityEnum.rare;
		case spellEnum.valor:
			return spellRarityEnum.rare;
		case spellEnum.xenophobia:
			return spellRarityEnum.rare;
		case spellEnum.wallOfSpears:
			return spellRarityEnum.common;
		case spellEnum.bladeBarrier:
			return spellRarityEnum.uncommon;
		case spellEnum.lifelink:
			return spellRarityEnum.common;
		case spellEnum.sanctuary:
			return spellRarityEnum.uncommon;
		case spellEnum.circleOfProtection:
			return spellRarityEnum.common;
		case spellEnum.arcaneImmunity:
			return spellRarityEnum.uncommon;
		case spellEnum.infiniteBladeWorks:
			return spellRarityEnum.mythic;
		case spellEnum.dominate:
			return spellRarityEnum.uncommon;
			//WOOD
		case spellEnum.giantGrowth:
			return spellRarityEnum.common;
		case spellEnum.web:
			return spellRarityEnum.common;
		case spellEnum.orderlyAsForest:
			return spellRarityEnum.uncommon;
		case spellEnum.insectSwarm:
			return spellRarityEnum.rare;
		case spellEnum.commandBeast:
			return spellRarityEnum.uncommon;
		case spellEnum.trollsBlood:
			return spellRarityEnum.uncommon;
		case spellEnum.barkskin:
			return spellRarityEnum.common;
		case spellEnum.allure:
			return spellRarityEnum.rare;
		case spellEnum.ram:
			return spellRarityEnum.rare;
		case spellEnum.thornArmor:
			return spellRarityEnum.uncommon;
		case spellEnum.haven:
			return spellRarityEnum.mythic;
		case spellEnum.yggdrasilsSeed:
			return spellRarityEnum.uncommon;
		case spellEnum.peashot:
			return spellRarityEnum.common;
		case spellEnum.gatlingPeashot:
			return spellRarityEnum.uncommon;
		case spellEnum.entangle:
			return spellRarityEnum.common;
		case spellEnum.barbedVines:
			return spellRarityEnum.rare;
		case spellEnum.yggdrasilsFruits:
			return spellRarityEnum.uncommon;
		case spellEnum.forceOfGaia:
			return spellRarityEnum.rare;
		case spellEnum.primalBoon:
			return spellRarityEnum.common;
		case spellEnum.overrun:
			return spellRarityEnum.mythic;
		case spellEnum.globeOfInvulnerability:
			return spellRarityEnum.uncommon;
		case spellEnum.greaterGlobeOfInvulnerability:
			return spellRarityEnum.rare;
			//MAGIC
		case spellEnum.bloodMagic:
			return spellRarityEnum.rare;
		case spellEnum.dismiss:
			return spellRarityEnum.common;
		case spellEnum.manaDrain:
			return spellRarityEnum.common;
		case spellEnum.zettaiRyouiki:
			return spellRarityEnum.rare;
		case spellEnum.powerSurge:
			return spellRarityEnum.uncommon;
		case spellEnum.teleport:
			return spellRarityEnum.uncommon;
		case spellEnum.simulacrum:
			return spellRarityEnum.mythic;
		case spellEnum.stasis:
			return spellRarityEnum.mythic;
		case spellEnum.despondence:
			return spellRarityEnum.common;
		case spellEnum.clarity:
			return spellRarityEnum.common;
		case spellEnum.horror:
			return spellRarityEnum.common;
		case spellEnum.unsummon:
			return spellRarityEnum.uncommon;
		case spellEnum.holyLight:
			return spellRarityEnum.rare;
		case spellEnum.nightmare:
			return spellRarityEnum.uncommon;
		case spellEnum.aetherStorm:
			return spellRarityEnum.uncommon;
		case spellEnum.mindscrew:
			return spellRarityEnum.common;
		case spellEnum.dissipate:
			return spellRarityEnum.uncommon;
		case spellEnum.realityBubble:
			return spellRarityEnum.rare;
		case spellEnum.siphoningMist:
			return spellRarityEnum.uncommon;
		case spellEnum.tekagen:
			return spellRarityEnum.rare;
		case spellEnum.blackVise:
			return spellRarityEnum.uncommon;
		case spellEnum.reflectingShield:
			return spellRarityEnum.uncommon;
		case spellEnum.twinTower:
			return spellRarityEnum.mythic;
		case spellEnum.teleporterTrap:
			return spellRarityEnum.uncommon;
		case spellEnum.arcaneArchon:
			return spellRarityEnum.common;
		case spellEnum.soulTrap:
			return spellRarityEnum.mythic;
		case spellEnum.immix:
			return spellRarityEnum.rare;
		case spellEnum.umbilicus:
			return spellRarityEnum.uncommon;
		case spellEnum.deathFog:
			return spellRarityEnum.rare;
		case spellEnum.plagueBomb:
			return spellRarityEnum.common;
		case spellEnum.despair:
			return spellRarityEnum.uncommon;
		case spellEnum.manaBurn:
			return spellRarityEnum.uncommon;
		case spellEnum.shadowMirror:
			return spellRarityEnum.rare;
		case spellEnum.feedback:
			return spellRarityEnum.common;
		case spellEnum.spiritBomb:
			return spellRarityEnum.common;
		case spellEnum.chainBolts:
			return spellRarityEnum.common;
		case spellEnum.orbOfChaos:
			return spellRarityEnum.common;
		case spellEnum.manaShell:
			return spellRarityEnum.rare;
		case spellEnum.special:
			// special has a rarity here and a cost of 200 in spellMP, but it has no case in
			// spellName, spellIcon, spellCastingTime, spellTargeting, spellDefaultTarget or
			// spellDescription, so those methods return their defaults for it.
			return spellRarityEnum.mythic;

		default:
			// Reached by unitSpellFire through unitSpellQuicksilver and by any spell added to
			// spellEnum without a case here. They all get uncommon, not an error or an exception.
			return spellRarityEnum.uncommon;
		}
	}

	/// <summary>
	/// Returns the display string for a spell. Apart from spellElement, this is the only method
	/// with cases for the unitSpell members. All eight return the same "Unit Ability" text, so the
	/// string alone does not say which element's unit ability it names. Any member without a case,
	/// special included, gets string.Empty rather than null, so concatenation is safe but the label
	/// can come out blank.
	/// </summary>
	public static string spellName(this spellEnum spell){
		switch (spell) {
		// The eight unit-ability cases share one text; only spellElement tells them apart, mapping
		// them to 0 through 7.
		case spellEnum.unitSpellFire:
				return "Unit Ability";
		case spellEnum.unitSpellWater:
			return "Unit Ability";
		case spellEnum.unitSpellAir:
			return "Unit Ability";
		case spellEnum.unitSpellEarth:
			return "Unit Ability";
		case spellEnum.unitSpellGold:
			return "Unit Ability";
		case spellEnum.unitSpellWood:
			return "Unit Ability";
		case spellEnum.unitSpellEther:
			return "Unit Ability";
		case spellEnum.unitSpellQuicksilver:
				return "Unit Ability";
			//FIRE
		case spellEnum.firebolt:
			// Below the unit abilities, the name cases keep the same FIRE, WATER, AIR, EARTH,
			// GOLD, WOOD, MAGIC grouping as spellRarity, which makes it easier to check the tables
			// side by side when adding a spell.
			return "Firebolt";
		case spellEnum.inferno:
			return "Inferno";
		case spellEnum.flameMissiles:
			return "Flame Missiles";
		case spellEnum.solarBurst:
			return "Solar Burst";
		case spellEnum.firePillars:
			return "Fire Pillars";
		case spellEnum.disintegrate:
			return "Disintegrate";
		case spellEnum.fieryRain:
			// Several display names differ from the enum member: fieryRain shows as "Purgatory",
			// and flamingBlade, sleep, xenophobia, web, commandBeast and twinTower also have other
			// texts. Searching the code for a display name will not find the member, so match UI
			// text to spells through this table.
			return "Purgatory";
		case spellEnum.flamingBlade:
			return "Flaming Weapon";
		case spellEnum.bloodlust:
			return "Blood Lust";
		case spellEnum.war:
			return "War";
		case spellEnum.lunacy:
			return "Lunacy";
		case spellEnum.deathlessFrenzy:
			return "Deathless Frenzy";
		case spellEnum.manaBarbs:
			return "Mana Barbs";
		case spellEnum.shatterShield:
			return "Shatter Shield";
		case spellEnum.flameShield:
			return "Flame Shield";
		case spellEnum.oneWithFire:
			return "One With Fire";
		case spellEnum.fierceAsFlame:
			return "Fierce As Flame";
		case spellEnum.conflagration:
			return "Conflagration";
		case spellEnum.demonFire:
			return "Demon Fire";
		case spellEnum.boilBlood:
			return "Boil Blood";
			//WATER
		case spellEnum.mindleech:
			return "Mindleech";
		case spellEnum.silence:
			return "Silence";
		case spellEnum.counterspell:
			return "Counterspell";
		case spellEnum.mindControl:
			return "Mind Control";
		case spellEnum.frostNova:
			return "Frost Nova";
		case spellEnum.waterWall:
			return "Water Wall";
		case spellEnum.vitriolicOrb:
			return "Vitriolic Orb";
		case spellEnum.badBreath:
			return "Bad Breath";
		case spellEnum.insight:
			return "Insight";
		case spellEnum.concentration:
			return "Concentration";
		case spellEnum.acidRain:
			return "Acid Rain";
		case spellEnum.imprism:
			return "Imprism";
		case spellEnum.frostShield:
			return "Frost Shield";
		case spellEnum.jokulhaup:
			return "Jokulhaup";
		case spellEnum.iceSpikes:
			return "Ice Spikes";
		case spellEnum.curaga:
			return "Curaga";
		case spellEnum.baptise:
			return "Baptise";
		case spellEnum.shennongsBlessing:
			return "Shennong's Blessing";
		case spellEnum.aquaVitae:
			return "Aqua Vitae";
		case spellEnum.healingSigil:
			return "Healing Sigil";
			//AIR
		case spellEnum.electricJolt:
			return "Electric Jolt";
		case spellEnum.mistForm:
			return "Mist Form";
		case spellEnum.swiftAsWind:
			return "Swift As Wind";
		case spellEnum.memoryLapse:
			return "Memory Lapse";
		case spellEnum.eightMaidens:
			return "Eight Maidens";
		case spellEnum.invisibility:
			return "Invisibility";
		case spellEnum.daze:
			return "Daze";
		case spellEnum.blink:
			return "Blink";
		case spellEnum.auraDrill:
			return "Aura Drill";
		case spellEnum.illumination:
			return "Illumination";
		case spellEnum.sleep:
			return "Sleep Gas";
		case spellEnum.twister:
			return "Twister";
		case spellEnum.chainLightning:
			return "Chain Lightning";
		case spellEnum.soundBlast:
			return "Sound Blast";
		case spellEnum.kamaitachi:
			return "Kamaitachi";
		case spellEnum.spellTrap:
			return "Spell Trap";
		case spellEnum.thunderstorm:
			return "Thunderstorm";
		case spellEnum.mist:
			return "Mist";
		case spellEnum.vortex:
			return "Vortex";
		case spellEnum.etherealArmor:
			return "Ethereal Armor";
			//EARTH
		case spellEnum.stoneskin:
			return "Stoneskin";
		case spellEnum.slow:
			return "Slow";
		case spellEnum.unshakableAsMountain:
			return "Unshakable As Mountain";
		case spellEnum.dampeningField:
			return "Dampening Field";
		case spellEnum.aegisStela:
			return "Aegis Stela";
		case spellEnum.magmaBlast:
			return "Magma Blast";
		case spellEnum.eruption:
			return "Eruption";
		case spellEnum.luBansBlessing:
			return "Lu Ban's Blessing";
		case spellEnum.rockHalo:
			return "Rock Halo";
		case spellEnum.manaBloom:
			return "Mana Bloom";
		case spellEnum.sling:
			return "Sling";
		case spellEnum.groundStomp:
			return "Ground Stomp";
		case spellEnum.bury:
			return "Bury";
		case spellEnum.entomb:
			return "Entomb";
		case spellEnum.sandstorm:
			return "Sandstorm";
		case spellEnum.armageddon:
			return "Armageddon";
		case spellEnum.petrify:
			return "Petrify";
		case spellEnum.basilisksStare:
			return "Basilisk's Stare";
		case spellEnum.earthquake:
			return "Earthquake";
		case spellEnum.meteorStrike:
			return "Meteor Strike";
		case spellEnum.longinusStela:
			return "Longinus Stela";
		case spellEnum.crusade:
			return "Crusade";
		case spellEnum.phoenixDown:
			return "Phoenix Down";
		case spellEnum.banishOutsider:
			return "Banish Outsider";
			//GOLD
		case spellEnum.bladeStorm:
			return "Blade Storm";
		case spellEnum.ironBody:
			return "Iron Body";
		case spellEnum.blind:
			return "Blind";
		case spellEnum.spectralBlade:
			return "Spectral Blade";
		case spellEnum.decimate:
			return "Decimate";
		case spellEnum.martyr:
			return "Martyr";
		case spellEnum.valor:
			return "Valor";
		case spellEnum.xenophobia:
			return "Anthropocentrism";
		case spellEnum.wallOfSpears:
			return "Wall of Spears";
		case spellEnum.bladeBarrier:
			return "Blade Barrier";
		case spellEnum.lifelink:
			return "Lifelink";
		case spellEnum.sanctuary:
			return "Sanctuary";
		case spellEnum.circleOfProtection:
			return "Circle of Protection";
		case spellEnum.arcaneImmunity:
			return "Arcane Immunity";
		case spellEnum.infiniteBladeWorks:
			return "Infinite Blade Works";
		case spellEnum.dominate:
			return "Dominate";
			//WOOD
		case spellEnum.giantGrowth:
			return "Giant Growth";
		case spellEnum.web:
			return "Spider Sense";
		case spellEnum.orderlyAsForest:
			return "Orderly As Forest";
		case spellEnum.insectSwarm:
			return "Insect Swarm";
		case spellEnum.commandBeast:
			return "Lion's Voice";
		case spellEnum.trollsBlood:
			return "Troll's Blood";
		case spellEnum.barkskin:
			return "Barkskin";
		case spellEnum.allure:
			return "Allure";
		case spellEnum.ram:
			return "Ram";
		case spellEnum.thornArmor:
			return "Thorn Armor";
		case spellEnum.haven:
			return "Haven";
		case spellEnum.yggdrasilsSeed:
			return "Yggdrasils Seed";
		case spellEnum.peashot:
			return "Peashot";
		case spellEnum.gatlingPeashot:
			return "Gatling Peashot";
		case spellEnum.entangle:
			return "Entangle";
		case spellEnum.barbedVines:
			return "Barbed Vines";
		case spellEnum.yggdrasilsFruits:
			return "Yggdrasils Fruits";
		case spellEnum.forceOfGaia:
			return "Force of Gaia";
		case spellEnum.primalBoon:
			return "Primal Boon";
		case spellEnum.overrun:
			return "Overrun";
		case spellEnum.globeOfInvulnerability:
			return "Globe of Invulnerability";
		case spellEnum.greaterGlobeOfInvulnerability:
			return "Greater Globe of Invulnerability";
			//MAGIC
		case spellEnum.bloodMagic:
			return "Blood Magic";
		case spellEnum.dismiss:
			return "Dismiss";
		case spellEnum.manaDrain:
			return "Mana Drain";
		case spellEnum.zettaiRyouiki:
			return "Zettai Ryouiki";
		case spellEnum.powerSurge:
			return "Power Surge";
		case spellEnum.teleport:
			return "Teleport";
		case spellEnum.simulacrum:
			return "Simulacrum";
		case spellEnum.stasis:
			return "Stasis";
		case spellEnum.despondence:
			return "Despondence";
		case spellEnum.clarity:
			return "Clarity";
		case spellEnum.horror:
			return "Horror";
		case spellEnum.unsummon:
			return "Unsummon";
		case spellEnum.holyLight:
			return "Holy Light";
		case spellEnum.nightmare:
			return "Nightmare";
		case spellEnum.aetherStorm:
			return "Aether Storm";
		case spellEnum.mindscrew:
			return "Mindscrew";
		case spellEnum.dissipate:
			return "Dissipate";
		case spellEnum.realityBubble:
			return "Reality Bubble";
		case spellEnum.siphoningMist:
			return "Siphoning Mist";
		case spellEnum.tekagen:
			return "Tekagen";
		case spellEnum.blackVise:
			return "Black Vise";
		case spellEnum.reflectingShield:
			return "Reflecting Shield";
		case spellEnum.twinTower:
			return "Decoy Tower";
		case spellEnum.teleporterTrap:
			return "Teleporter Trap";
		case spellEnum.arcaneArchon:
			return "Arcane Archon";
		case spellEnum.soulTrap:
			return "Soul Trap";
		case spellEnum.immix:
			return "Immix";
		case spellEnum.umbilicus:
			return "Umbilicus";
		case spellEnum.deathFog:
			return "Death Fog";
		case spellEnum.plagueBomb:
			return "Plague Bomb";
		case spellEnum.despair:
			return "Despair";
		case spellEnum.manaBurn:
			return "Mana Burn";
		case spellEnum.shadowMirror:
			return "Shadow Mirror";
		case spellEnum.feedback:
			return "Feedback";
		case spellEnum.spiritBomb:
			return "Spirit Bomb";
		case spellEnum.chainBolts:
			return "Chain Bolts";
		case spellEnum.orbOfChaos:
			return "Orb of Chaos";
		case spellEnum.manaShell:
			return "Mana Shell";
		// string.Empty here, while spellDescription falls back to a single space. A check such as
		// string.IsNullOrEmpty therefore treats the two defaults differently.
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Returns a key string naming the spell's icon. The method only supplies the string and loads
	/// nothing, so a key that matches no asset is not detected here. Keys come in two spellings,
	/// one starting "Icon." and one starting "Icons8_", and they are returned exactly as written.
	/// The unitSpell members and special have no case and get string.Empty, so code that builds a
	/// path from the key gets an empty one for them.
	/// </summary>
	public static string spellIcon(this spellEnum spell){
		switch (spell) {
			//FIRE
		case spellEnum.firebolt:
			// Each key is an opaque literal. Copy keys verbatim when editing, because any
			// difference in prefix, dot or underscore gives a different string.
			return "Icon.3_69";
		case spellEnum.inferno:
			return "Icon.7_23";
		case spellEnum.flameMissiles:
			return "Icon.1_71";
		case spellEnum.solarBurst:
			return "Icon.4_100";
		case spellEnum.firePillars:
			return "Icon.3_80";
		case spellEnum.disintegrate:
			return "Icon.4_25";
		case spellEnum.fieryRain:
			return "Icon.2_49";
		case spellEnum.flamingBlade:
			return "Icon.7_59";
		case spellEnum.bloodlust:
			return "Icon.2_80";
		case spellEnum.war:
			return "Icon.6_68";
		case spellEnum.lunacy:
			return "Icon.1_28";
		case spellEnum.deathlessFrenzy:
			return "Icon.4_95";
		case spellEnum.manaBarbs:
			return "Icon.5_65";
		case spellEnum.shatterShield:
			return "Icon.1_78";
		case spellEnum.flameShield:
			return "Icon.3_12";
		case spellEnum.oneWithFire:
			return "Icon.3_77";
		case spellEnum.fierceAsFlame:
			return "Icon.7_10";
		case spellEnum.conflagration:
			return "Icon.6_58";
		case spellEnum.demonFire:
			return "Icon.3_54";
		case spellEnum.boilBlood:
			return "Icon.6_82";
			//WATER
		case spellEnum.mindleech:
			return "Icon.6_81";
		case spellEnum.silence:
			return "Icon.6_54";
		case spellEnum.counterspell:
			return "Icon.1_96";
		case spellEnum.mindControl:
			return "Icon.3_06";
		case spellEnum.frostNova:
			return "Icon.2_13";
		case spellEnum.waterWall:
			return "Icon.6_64";
		case spellEnum.vitriolicOrb:
			return "Icon.7_42";
		case spellEnum.badBreath:
			return "Icon.7_52";
		case spellEnum.insight:
			// This is the first key in the "Icons8_" spelling, which has no dot after the prefix,
			// unlike the "Icon." keys around it. Both spellings appear throughout the rest of the
			// table.
			return "Icons8_03";
		case spellEnum.concentration:
			return "Icon.7_06";
		case spellEnum.acidRain:
			return "Icon.5_91";
		case spellEnum.imprism:
			return "Icon.3_98";
		case spellEnum.frostShield:
			return "Icon.2_66";
		case spellEnum.jokulhaup:
			return "Icons8_33";
		case spellEnum.iceSpikes:
			return "Icons8_27";
		case spellEnum.curaga:
			return "Icon.6_86";
		case spellEnum.baptise:
			return "Icon.1_06";
		case spellEnum.shennongsBlessing:
			return "Icons8_09";
		case spellEnum.aquaVitae:
			return "Icon.4_88";
		case spellEnum.healingSigil:
			return "Icon.2_75";
			//AIR
		case spellEnum.electricJolt:
			return "Icon.5_07";
		case spellEnum.mistForm:
			return "Icon.7_76";
		case spellEnum.swiftAsWind:
			return "Icons8_87";
		case spellEnum.memoryLapse:
			return "Icon.5_05";
		case spellEnum.eightMaidens:
			return "Icon.1_02";
		case spellEnum.invisibility:
			return "Icon.6_87";
		case spellEnum.daze:
			return "Icon.1_10";
		case spellEnum.blink:
			return "Icon.7_75";
		case spellEnum.auraDrill:
			return "Icon.6_39";
		case spellEnum.illumination:
			return "Icon.4_80";
		case spellEnum.sleep:
			return "Icons8_24";
		case spellEnum.twister:
			return "Icon.5_79";
		case spellEnum.chainLightning:
			return "Icon.6_100";
		case spellEnum.soundBlast:
			return "Icon.2_57";
		case spellEnum.kamaitachi:
			return "Icon.1_17";
		case spellEnum.spellTrap:
			return "Icon.5_98";
		case spellEnum.thunderstorm:
			return "Icon.3_75";
		case spellEnum.mist:
			return "Icon.5_19";
		case spellEnum.vortex:
			return "Icon.4_97";
		case spellEnum.etherealArmor:
			return "Icon.6_94";
			//EARTH
		case spellEnum.stoneskin:
			return "Icon.3_74";
		case spellEnum.slow:
			return "Icon.7_53";
		case spellEnum.unshakableAsMountain:
			return "Icon.6_74";
		case spellEnum.dampeningField:
			return "Icon.3_78";
		case spellEnum.aegisStela:
			return "Icon.1_51";
		case spellEnum.magmaBlast:
			return "Icon.5_61";
		case spellEnum.eruption:
			return "Icon.5_80";
		case spellEnum.luBansBlessing:
			return "Icon.3_17";
		case spellEnum.rockHalo:
			return "Icon.1_40";
		case spellEnum.manaBloom:
			return "Icon.3_11";
		case spellEnum.sling:
			return "Icon.4_78";
		case spellEnum.groundStomp:
			return "Icon.5_56";
		case spellEnum.bury:
			return "Icon.4_63";
		case spellEnum.entomb:
			return "Icon.1_38";
		case spellEnum.sandstorm:
			return "Icon.2_36";
		case spellEnum.armageddon:
			return "Icon.2_17";
		case spellEnum.petrify:
			return "Icon.7_71";
		case spellEnum.basilisksStare:
			return "Icon.1_11";
		case spellEnum.earthquake:
			return "Icon.5_37";
		case spellEnum.meteorStrike:
			return "Icon.3_02";
		case spellEnum.longinusStela:
			return "Icon.1_58";
		case spellEnum.crusade:
			return "Icons8_04";
		case spellEnum.phoenixDown:
			return "Icon.4_70";
		case spellEnum.banishOutsider:
			return "Icon.6_19";
			//GOLD
		case spellEnum.bladeStorm:
			return "Icons8_08";
		case spellEnum.ironBody:
			return "Icon.7_30";
		case spellEnum.blind:
			return "Icon.3_91";
		case spellEnum.spectralBlade:
			return "Icon.6_31";
		case spellEnum.decimate:
			return "Icon.7_90";
		case spellEnum.martyr:
			return "Icons8_70";
		case spellEnum.valor:
			return "Icon.6_26";
		case spellEnum.xenophobia:
			return "Icon.6_22";
		case spellEnum.wallOfSpears:
			return "Icons8_37";
		case spellEnum.bladeBarrier:
			return "Icon.4_12";
		case spellEnum.lifelink:
			return "Icon.6_02";
		case spellEnum.sanctuary:
			return "Icon.1_75";
		case spellEnum.circleOfProtection:
			return "Icon.3_43";
		case spellEnum.arcaneImmunity:
			return "Icon.6_16";
		case spellEnum.infiniteBladeWorks:
			return "Icon.1_53";
		case spellEnum.dominate:
			return "Icon.4_58";
			//WOOD
		case spellEnum.giantGrowth:
			return "Icon.4_64";
		case spellEnum.web:
			return "Icon.1_92";
		case spellEnum.orderlyAsForest:
			return "Icon.7_60";
		case spellEnum.insectSwarm:
			return "Icon.2_08";
		case spellEnum.commandBeast:
			return "Icons8_63";
		case spellEnum.trollsBlood:
			return "Icons8_59";
		case spellEnum.barkskin:
			return "Icon.2_06";
		case spellEnum.allure:
			return "Icon.3_73";
		case spellEnum.ram:
			return "Icon.1_97";
		case spellEnum.thornArmor:
			return "Icon.7_41";
		case spellEnum.haven:
			return "Icon.3_67";
		case spellEnum.yggdrasilsSeed:
			return "Icon.2_26";
		case spellEnum.peashot:
			return "Icon.1_46";
		case spellEnum.gatlingPeashot:
			return "Icon.5_06";
		case spellEnum.entangle:
			return "Icon.3_08";
		case spellEnum.barbedVines:
			return "Icon.6_77";
		case spellEnum.yggdrasilsFruits:
			return "Icons8_17";
		case spellEnum.forceOfGaia:
			return "Icon.5_78";
		case spellEnum.primalBoon:
			return "Icon.2_20";
		case spellEnum.overrun:
			return "Icons8_81";
		case spellEnum.globeOfInvulnerability:
			return "Icon.5_75";
		case spellEnum.greaterGlobeOfInvulnerability:
			return "Icons8_36";
			//MAGIC
		case spellEnum.bloodMagic:
			return "Icon.2_70";
		case spellEnum.dismiss:
			return "Icon.1_29";
		case spellEnum.manaDrain:
			return "Icon.2_65";
		case spellEnum.zettaiRyouiki:
			return "Icon.5_86";
		case spellEnum.powerSurge:
			return "Icon.2_100";
		case spellEnum.teleport:
			return "Icon.2_56";
		case spellEnum.simulacrum:
			return "Icon.4_13";
		case spellEnum.stasis:
			return "Icon.7_54";
		case spellEnum.despondence:
			return "Icons8_47";
		case spellEnum.clarity:
			return "Icon.4_67";
		case spellEnum.horror:
			return "Icon.6_55";
		case spellEnum.unsummon:
			return "Icon.3_30";
		case spellEnum.holyLight:
			return "Icon.4_31";
		case spellEnum.nightmare:
			return "Icon.6_18";
		case spellEnum.aetherStorm:
			return "Icon.2_01";
		case spellEnum.mindscrew:
			return "Icon.1_36";
		case spellEnum.dissipate:
			return "Icon.5_69";
		case spellEnum.realityBubble:
			return "Icon.3_93";
		case spellEnum.siphoningMist:
			return "Icons8_46";
		case spellEnum.tekagen:
			return "Icon.2_14";
		case spellEnum.blackVise:
			return "Icon.1_86";
		case spellEnum.reflectingShield:
			return "Icon.2_38";
		case spellEnum.twinTower:
			return "Icon.5_72";
		case spellEnum.teleporterTrap:
			return "Icon.6_46";
		case spellEnum.arcaneArchon:
			return "Icon.2_68";
		case spellEnum.soulTrap:
			return "Icon.4_24";
		case spellEnum.immix:
			return "Icon.1_08";
		case spellEnum.umbilicus:
			return "Icon.7_47";
		case spellEnum.deathFog:
			return "Icon.2_35";
		case spellEnum.plagueBomb:
			return "Icon.1_83";
		case spellEnum.despair:
			return "Icon.4_11";
		case spellEnum.manaBurn:
			return "Icon.7_04";
		case spellEnum.shadowMirror:
			return "Icon.1_39";
		case spellEnum.feedback:
			return "Icon.4_34";
		case spellEnum.spiritBomb:
			return "Icon.7_16";
		case spellEnum.chainBolts:
			return "Icon.1_43";
		case spellEnum.orbOfChaos:
			return "Icon.7_73";
		case spellEnum.manaShell:
			return "Icon.3_13";

		// Besides unit abilities and special, any member added to spellEnum without a case here
		// also gets an empty key.
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Returns a second mana figure that is kept apart from spellMP. Only six spells have a nonzero
	/// value, and everything else returns 0, unit abilities included. Each of the six has a
	/// description that begins with "(Hold". The reverse does not hold: flameShield, boilBlood,
	/// crusade, overrun, manaShell and other hold spells return 0 here. No method in this class
	/// adds this value to spellMP, so how the two figures combine is left to the caller.
	/// </summary>
	public static int spellExtraMP(this spellEnum spell){
		switch (spell) {
			// Disintegrate has a base cost of 20 in spellMP and 40 here. Its description speaks of
			// 1 damage per extra 10 mana, a figure that exists only in that text, so editing one
			// of the three numbers does not update the others.
			case spellEnum.disintegrate:
				return 40;
			case spellEnum.eightMaidens:
				return 60;
			case spellEnum.infiniteBladeWorks:
				return 60;
			case spellEnum.gatlingPeashot:
				return 40;
			// The two smallest extras, 10 each, belong to zettaiRyouiki and reflectingShield. Both
			// descriptions also state an upkeep of 4 mana per second, and that rate appears only
			// in the text, not in any method here.
			case spellEnum.zettaiRyouiki:
				return 10;
			case spellEnum.reflectingShield:
				return 10;
			default:
				return 0;
		}
	}

	/// <summary>
	/// Returns the base mana cost. The listed costs step in 20s from 20 to 120, except
	/// realityBubble at 0 and special at 200. The default is also 0, so a return of 0 does not
	/// separate realityBubble from a unit ability or from a spell with no case. Mana amounts in
	/// description texts, such as aetherStorm's extra 20, are separate strings and are not derived
	/// from these numbers.
	/// </summary>
	public static int spellMP(this spellEnum spell){
		switch (spell) {
			//FIRE
			case spellEnum.firebolt:
				// These are constants per spell. The method reads no player or game state, so
				// effects described elsewhere, such as curses that change spell costs, are not
				// reflected in what it returns.
				return 20;
			case spellEnum.inferno:
				return 40;
			case spellEnum.flameMissiles:
				return 60;
			case spellEnum.solarBurst:
				return 80;
			case spellEnum.firePillars:
				return 80;
			case spellEnum.disintegrate:
				return 20;
			case spellEnum.fieryRain:
				return 100;
			case spellEnum.flamingBlade:
				return 40;
			case spellEnum.bloodlust:
				return 60;
			case spellEnum.war:
				return 100;
			case spellEnum.lunacy:
				return 80;
			case spellEnum.deathlessFrenzy:
				return 20;
			case spellEnum.manaBarbs:
				return 60;
			case spellEnum.shatterShield:
				return 40;
			case spellEnum.flameShield:
				return 40;
			case spellEnum.oneWithFire:
				return 60;
			case spellEnum.fierceAsFlame:
				return 100;
			case spellEnum.conflagration:
				return 40;
			case spellEnum.demonFire:
				return 60;
			case spellEnum.boilBlood:
				return 60;
			//WATER
			case spellEnum.mindleech:
				return 60;
			case spellEnum.silence:
				return 40;
			case spellEnum.counterspell:
				return 40;
			case spellEnum.mindControl:
				return 80;
			case spellEnum.frostNova:
				return 20;
			case spellEnum.waterWall:
				return 40;
			case spellEnum.vitriolicOrb:
				return 20;
			case spellEnum.badBreath:
				return 60;
			case spellEnum.insight:
				return 80;
			case spellEnum.concentration:
				return 60;
			case spellEnum.acidRain:
				return 100;
			case spellEnum.imprism:
				return 20;
			case spellEnum.frostShield:
				return 40;
			case spellEnum.jokulhaup:
				return 60;
			case spellEnum.iceSpikes:
				return 40;
			case spellEnum.curaga:
				return 40;
			case spellEnum.baptise:
				return 20;
			case spellEnum.shennongsBlessing:
				return 40;
			case spellEnum.aquaVitae:
				return 40;
			case spellEnum.healingSigil:
				return 60;
			//AIR
			case spellEnum.electricJolt:
				return 80;
			case spellEnum.mistForm:
				return 40;
			case spellEnum.swiftAsWind:
				return 80;
			case spellEnum.memoryLapse:
				return 60;
			case spellEnum.eightMaidens:
				return 20;
			case spellEnum.invisibility:
				return 60;
			case spellEnum.daze:
				return 20;
			case spellEnum.blink:
				return 20;
			case spellEnum.auraDrill:
				return 60;
			case spellEnum.illumination:
				return 60;
			case spellEnum.sleep:
				return 60;
			case spellEnum.twister:
				return 100;
			case spellEnum.chainLightning:
				return 40;
			case spellEnum.soundBlast:
				return 40;
			case spellEnum.kamaitachi:
				return 20;
			case spellEnum.spellTrap:
				return 40;
			case spellEnum.thunderstorm:
				return 80;
			case spellEnum.mist:
				// mist, armageddon, crusade, haven and simulacrum share the highest regular cost
				// of 120. Only special, at 200, costs more.
				return 120;
			case spellEnum.vortex:
				return 60;
			case spellEnum.etherealArmor:
				return 100;
			//EARTH
			case spellEnum.stoneskin:
				return 40;
			case spellEnum.slow:
				return 40;
			case spellEnum.unshakableAsMountain:
				return 60;
			case spellEnum.dampeningField:
				return 40;
			case spellEnum.aegisStela:
				return 100;
			case spellEnum.magmaBlast:
				return 40;
			case spellEnum.eruption:
				return 40;
			case spellEnum.luBansBlessing:
				return 20;
			case spellEnum.rockHalo:
				return 80;
			case spellEnum.manaBloom:
				return 40;
			case spellEnum.sling:
				return 20;
			case spellEnum.groundStomp:
				return 40;
			case spellEnum.bury:
				return 40;
			case spellEnum.entomb:
				return 60;
			case spellEnum.sandstorm:
				return 60;
			case spellEnum.armageddon:
				return 120;
			case spellEnum.petrify:
				return 40;
			case spellEnum.basilisksStare:
				return 80;
			case spellEnum.earthquake:
				return 80;
			case spellEnum.meteorStrike:
				return 60;
			case spellEnum.longinusStela:
				return 100;
			case spellEnum.crusade:
				return 120;
			case spellEnum.phoenixDown:
				return 40;
			case spellEnum.banishOutsider:
				return 20;
			//GOLD
			case spellEnum.bladeStorm:
				return 40;
			case spellEnum.ironBody:
				return 40;
			case spellEnum.blind:
				return 20;
			case spellEnum.spectralBlade:
				return 20;
			case spellEnum.decimate:
				return 20;
			case spellEnum.martyr:
				return 60;
			case spellEnum.valor:
				return 60;
			case spellEnum.xenophobia:
				return 40;
			case spellEnum.wallOfSpears:
				return 60;
			case spellEnum.bladeBarrier:
				return 60;
			case spellEnum.lifelink:
				return 20;
			case spellEnum.sanctuary:
				return 40;
			case spellEnum.circleOfProtection:
				return 40;
			case spellEnum.arcaneImmunity:
				return 60;
			case spellEnum.infiniteBladeWorks:
				return 20;
			case spellEnum.dominate:
				return 80;
			//WOOD
			case spellEnum.giantGrowth:
				return 20;
			case spellEnum.web:
				return 40;
			case spellEnum.orderlyAsForest:
				return 60;
			case spellEnum.insectSwarm:
				return 60;
			case spellEnum.commandBeast:
				return 80;
			case spellEnum.trollsBlood:
				return 80;
			case spellEnum.barkskin:
				return 40;
			case spellEnum.allure:
				return 60;
			case spellEnum.ram:
				return 100;
			case spellEnum.thornArmor:
				return 40;
			case spellEnum.haven:
				return 120;
			case spellEnum.yggdrasilsSeed:
				return 40;
			case spellEnum.peashot:
				return 20;
			case spellEnum.gatlingPeashot:
				return 40;
			case spellEnum.entangle:
				return 20;
			case spellEnum.barbedVines:
				return 60;
			case spellEnum.yggdrasilsFruits:
				return 40;
			case spellEnum.forceOfGaia:
				return 60;
			case spellEnum.primalBoon:
				return 40;
			case spellEnum.overrun:
				return 100;
			case spellEnum.globeOfInvulnerability:
				return 60;
			case spellEnum.greaterGlobeOfInvulnerability:
				return 80;
			//MAGIC
			case spellEnum.bloodMagic:
				return 40;
			case spellEnum.dismiss:
				return 20;
			case spellEnum.manaDrain:
				return 40;
			case spellEnum.zettaiRyouiki:
				return 60;
			case spellEnum.powerSurge:
				return 20;
			case spellEnum.teleport:
				return 60;
			case spellEnum.simulacrum:
				return 120;
			case spellEnum.stasis:
				return 40;
			case spellEnum.despondence:
				return 20;
			case spellEnum.clarity:
				return 40;
			case spellEnum.horror:
				return 40;
			case spellEnum.unsummon:
				return 60;
			case spellEnum.holyLight:
				return 80;
			case spellEnum.nightmare:
				return 80;
			case spellEnum.aetherStorm:
				return 40;
			case spellEnum.mindscrew:
				return 60;
			case spellEnum.dissipate:
				return 60;
			case spellEnum.realityBubble:
				// A base cost of zero. Its description says it consumes all aether mana instead,
				// and that rule is not expressed in any value in this class.
				return 0;
			case spellEnum.siphoningMist:
				return 80;
			case spellEnum.tekagen:
				return 60;
			case spellEnum.blackVise:
				return 60;
			case spellEnum.reflectingShield:
				return 60;
			case spellEnum.twinTower:
				return 100;
			case spellEnum.teleporterTrap:
				return 40;
			case spellEnum.arcaneArchon:
				return 20;
			case spellEnum.soulTrap:
				return 40;
			case spellEnum.immix:
				return 40;
			case spellEnum.umbilicus:
				return 40;
			case spellEnum.deathFog:
				return 80;
			case spellEnum.plagueBomb:
				return 60;
			case spellEnum.despair:
				return 80;
			case spellEnum.manaBurn:
				return 100;
			case spellEnum.shadowMirror:
				return 80;
			case spellEnum.feedback:
				return 60;
			case spellEnum.spiritBomb:
				return 20;
			case spellEnum.chainBolts:
				return 20;
			case spellEnum.orbOfChaos:
				return 40;
			case spellEnum.manaShell:
				return 40;
			case spellEnum.special:
				// The only cost above 120.
				return 200;
		
			// Unit abilities and unlisted spells cost 0 here and also return 0 from spellExtraMP.
			default:
				return 0;
		}
	}

	/// <summary>
	/// Returns an integer casting time from 0 to 6; no unit is stated in this class. Many spells
	/// are 0, and so is the default, so unitSpell members, special and any unlisted spell look the
	/// same as the zero-time spells. Illumination's description promises 0 casting time for all
	/// spells, but that rule exists only as text. This method returns its fixed table value
	/// whatever effects are active.
	/// </summary>
	public static int spellCastingTime(this spellEnum spell){
		switch (spell) {
			//FIRE
			case spellEnum.firebolt:
				// Zero here is a real table entry. It is returned the same way as the default, so
				// callers cannot tell an unlisted spell from firebolt by this value.
				return 0;
			case spellEnum.inferno:
				return 2;
			case spellEnum.flameMissiles:
				return 2;
			case spellEnum.solarBurst:
				return 3;
			case spellEnum.firePillars:
				return 4;
			case spellEnum.disintegrate:
				return 1;
			case spellEnum.fieryRain:
				// fieryRain and conflagration share the maximum value in this table, 6. Every
				// other listed spell falls between 0 and 5.
				return 6;
			case spellEnum.flamingBlade:
				return 1;
			case spellEnum.bloodlust:
				return 2;
			case spellEnum.war:
				return 4;
			case spellEnum.lunacy:
				return 1;
			case spellEnum.deathlessFrenzy:
				return 0;
			case spellEnum.manaBarbs:
				return 1;
			case spellEnum.shatterShield:
				return 1;
			case spellEnum.flameShield:
				return 0;
			case spellEnum.oneWithFire:
				return 2;
			case spellEnum.fierceAsFlame:
				return 2;
			case spellEnum.conflagration:
				return 6;
			case spellEnum.demonFire:
				return 1;
			case spellEnum.boilBlood:
				return 3;
			//WATER
			case spellEnum.mindleech:
				return 1;
			case spellEnum.silence:
				return 2;
			case spellEnum.counterspell:
				return 0;
			case spellEnum.mindControl:
				return 3;
			case spellEnum.frostNova:
				return 0;
			case spellEnum.waterWall:
				return 2;
			case spellEnum.vitriolicOrb:
				return 0;
			case spellEnum.badBreath:
				return 4;
			case spellEnum.insight:
				return 3;
			case spellEnum.concentration:
				return 3;
			case spellEnum.acidRain:
				return 5;
			case spellEnum.imprism:
				return 2;
			case spellEnum.frostShield:
				return 0;
			case spellEnum.jokulhaup:
				return 3;
			case spellEnum.iceSpikes:
				return 1;
			case spellEnum.curaga:
				return 2;
			case spellEnum.baptise:
				return 1;
			case spellEnum.shennongsBlessing:
				return 2;
			case spellEnum.aquaVitae:
				return 2;
			case spellEnum.healingSigil:
				return 4;
			//AIR
			case spellEnum.electricJolt:
				return 3;
			case spellEnum.mistForm:
				return 2;
			case spellEnum.swiftAsWind:
				return 1;
			case spellEnum.memoryLapse:
				return 1;
			case spellEnum.eightMaidens:
				return 1;
			case spellEnum.invisibility:
				return 2;
			case spellEnum.daze:
				return 0;
			case spellEnum.blink:
				return 1;
			case spellEnum.auraDrill:
				return 5;
			case spellEnum.illumination:
				return 2;
			case spellEnum.sleep:
				return 1;
			case spellEnum.twister:
				return 3;
			case spellEnum.chainLightning:
				return 1;
			case spellEnum.soundBlast:
				return 0;
			case spellEnum.kamaitachi:
				return 1;
			case spellEnum.spellTrap:
				return 2;
			case spellEnum.thunderstorm:
				return 3;
			case spellEnum.mist:
				return 4;
			case spellEnum.vortex:
				return 2;
			case spellEnum.etherealArmor:
				return 3;

			//EARTH
			case spellEnum.stoneskin:
				return 2;
			case spellEnum.slow:
				return 2;
			case spellEnum.unshakableAsMountain:
				return 3;
			case spellEnum.dampeningField:
				return 0;
			case spellEnum.aegisStela:
				return 4;
			case spellEnum.magmaBlast:
				return 0;
			case spellEnum.eruption:
				return 1;
			case spellEnum.luBansBlessing:
				return 3;
			case spellEnum.rockHalo:
				return 2;
			case spellEnum.manaBloom:
				return 2;
			case spellEnum.sling:
				return 0;
			case spellEnum.groundStomp:
				return 1;
			case spellEnum.bury:
				return 2;
			case spellEnum.entomb:
				return 2;
			case spellEnum.sandstorm:
				return 3;
			case spellEnum.armageddon:
				return 5;
			case spellEnum.petrify:
				return 2;
			case spellEnum.basilisksStare:
				return 4;
			case spellEnum.earthquake:
				return 3;
			case spellEnum.meteorStrike:
				return 1;
			case spellEnum.longinusStela:
				return 4;
			case spellEnum.crusade:
				return 4;
			case spellEnum.phoenixDown:
				return 1;
			case spellEnum.banishOutsider:
				return 2;
			//GOLD
			case spellEnum.bladeStorm:
				return 2;
			case spellEnum.ironBody:
				return 1;
			case spellEnum.blind:
				return 0;
			case spellEnum.spectralBlade:
				return 1;
			case spellEnum.decimate:
				return 2;
			case spellEnum.martyr:
				return 3;
			case spellEnum.valor:
				return 4;
			case spellEnum.xenophobia:
				return 0;
			case spellEnum.wallOfSpears:
				return 3;
			case spellEnum.bladeBarrier:
				return 2;
			case spellEnum.lifelink:
				return 1;
			case spellEnum.sanctuary:
				return 2;
			case spellEnum.circleOfProtection:
				return 0;
			case spellEnum.arcaneImmunity:
				return 2;
			case spellEnum.infiniteBladeWorks:
				return 4;
			case spellEnum.dominate:
				return 4;

			//WOOD
			case spellEnum.giantGrowth:
				return 1;
			case spellEnum.web:
				return 3;
			case spellEnum.orderlyAsForest:
				return 3;
			case spellEnum.insectSwarm:
				return 2;
			case spellEnum.commandBeast:
				return 4;
			case spellEnum.trollsBlood:
				return 1;
			case spellEnum.barkskin:
				return 1;
			case spellEnum.allure:
				return 2;
			case spellEnum.ram:
				return 4;
			case spellEnum.thornArmor:
				return 1;
			case spellEnum.haven:
				return 3;
			case spellEnum.yggdrasilsSeed:
				return 1;
			case spellEnum.peashot:
				return 0;
			case spellEnum.gatlingPeashot:
				return 0;
			case spellEnum.entangle:
				return 2;
			case spellEnum.barbedVines:
				return 2;
			case spellEnum.yggdrasilsFruits:
				return 0;
			case spellEnum.forceOfGaia:
				return 3;
			case spellEnum.primalBoon:
				return 1;
			case spellEnum.overrun:
				return 3;
			case spellEnum.globeOfInvulnerability:
				return 3;
			case spellEnum.greaterGlobeOfInvulnerability:
				return 3;
			//MAGIC
			case spellEnum.bloodMagic:
				return 2;
			case spellEnum.dismiss:
				return 1;
			case spellEnum.manaDrain:
				return 1;
			case spellEnum.zettaiRyouiki:
				return 0;
			case spellEnum.powerSurge:
				return 1;
			case spellEnum.teleport:
				return 2;
			case spellEnum.simulacrum:
				return 5;
			case spellEnum.stasis:
				return 3;
			case spellEnum.despondence:
				return 1;
			case spellEnum.clarity:
				return 2;
			case spellEnum.horror:
				return 2;
			case spellEnum.unsummon:
				return 2;
			case spellEnum.holyLight:
				return 2;
			case spellEnum.nightmare:
				return 3;
			case spellEnum.aetherStorm:
				return 4;
			case spellEnum.mindscrew:
				return 4;
			case spellEnum.dissipate:
				return 1;
			case spellEnum.realityBubble:
				return 2;
			case spellEnum.siphoningMist:
				return 4;
			case spellEnum.tekagen:
				return 4;
			case spellEnum.blackVise:
				return 2;
			case spellEnum.reflectingShield:
				return 0;
			case spellEnum.twinTower:
				return 5;
			case spellEnum.teleporterTrap:
				return 1;
			case spellEnum.arcaneArchon:
				return 1;
			case spellEnum.soulTrap:
				return 0;
			case spellEnum.immix:
				return 3;
			case spellEnum.umbilicus:
				return 2;
			case spellEnum.deathFog:
				return 3;
			case spellEnum.plagueBomb:
				return 2;
			case spellEnum.despair:
				return 2;
			case spellEnum.manaBurn:
				return 2;
			case spellEnum.shadowMirror:
				return 3;
			case spellEnum.feedback:
				return 1;
			case spellEnum.spiritBomb:
				return 0;
			case spellEnum.chainBolts:
				return 2;
			case spellEnum.orbOfChaos:
				return 1;
			case spellEnum.manaShell:
				return 1;
			// Unit abilities, special and unlisted spells get 0.
			default:
				return 0;
		}
	}

	/// <summary>
	/// Returns the kinds of object a player may aim the spell at. Ten rule values appear: any,
	/// notSelf, anyUnit, selfUnit, notTower, foeUnit, notFlyerUnit, outsiderUnit, foeFolkUnit and
	/// foeBeastUnit. Spells without a case get targeting.none. That covers spells whose
	/// descriptions act on all, on the caster's surroundings or in front of the caster, such as
	/// solarBurst, jokulhaup and frostNova. Every spell with a case here also has a
	/// spellDefaultTarget case, so a new targeted spell needs both.
	/// </summary>
	public static targeting spellTargeting(this spellEnum spell){
		switch (spell) {
			// Cases keep the element order of the other tables but skip untargeted spells. The
			// switch is therefore shorter, and a missing spell cannot be spotted by comparing
			// positions with the other methods.
			case spellEnum.firebolt:
				return targeting.notSelf;
			case spellEnum.inferno:
				return targeting.any;
			case spellEnum.disintegrate:
				return targeting.any;
			case spellEnum.flamingBlade:
				return targeting.anyUnit;
			case spellEnum.bloodlust:
				return targeting.anyUnit;
			case spellEnum.lunacy:
				return targeting.anyUnit;
			case spellEnum.deathlessFrenzy:
				// selfUnit is used by deathlessFrenzy, martyr, allure and ram. The descriptions of
				// the last three speak of a unit you summoned.
				return targeting.selfUnit;
			case spellEnum.oneWithFire:
				return targeting.notTower;
			case spellEnum.demonFire:
				return targeting.any;
			case spellEnum.mindControl:
				return targeting.foeUnit;
			case spellEnum.vitriolicOrb:
				return targeting.notSelf;
			case spellEnum.badBreath:
				return targeting.any;
			case spellEnum.imprism:
				return targeting.anyUnit;
			case spellEnum.baptise:
				return targeting.notTower;
			case spellEnum.shennongsBlessing:
				return targeting.notTower;
			case spellEnum.aquaVitae:
				return targeting.anyUnit;
			case spellEnum.electricJolt:
				return targeting.any;
			case spellEnum.mistForm:
				return targeting.anyUnit;
			case spellEnum.swiftAsWind:
				return targeting.anyUnit;
			case spellEnum.eightMaidens:
				return targeting.anyUnit;
			case spellEnum.invisibility:
				return targeting.notTower;
			case spellEnum.daze:
				return targeting.anyUnit;
			case spellEnum.blink:
				return targeting.anyUnit;
			case spellEnum.auraDrill:
				return targeting.notSelf;
			case spellEnum.sleep:
				return targeting.any;
			case spellEnum.twister:
				return targeting.anyUnit;
			case spellEnum.kamaitachi:
				return targeting.notTower;
			case spellEnum.spellTrap:
				return targeting.notTower;
			case spellEnum.etherealArmor:
				return targeting.anyUnit;
			case spellEnum.stoneskin:
				return targeting.notTower;
			case spellEnum.slow:
				return targeting.notTower;
			case spellEnum.magmaBlast:
				// notFlyerUnit covers magmaBlast, bury, entomb and entangle. The default targets
				// of bury, entomb and entangle also exclude flyers, while magmaBlast defaults to
				// closestFoe.
				return targeting.notFlyerUnit;
			case spellEnum.eruption:
				return targeting.any;
			case spellEnum.sling:
				return targeting.notSelf;
			case spellEnum.bury:
				return targeting.notFlyerUnit;
			case spellEnum.entomb:
				return targeting.notFlyerUnit;
			case spellEnum.petrify:
				return targeting.anyUnit;
			case spellEnum.phoenixDown:
				return targeting.anyUnit;
			case spellEnum.banishOutsider:
				// outsiderUnit, foeFolkUnit and foeBeastUnit are each used once, by
				// banishOutsider, dominate and commandBeast. Each is paired with a like-named
				// default target: strongestFoeUnitOutsider, strongestFoeUnitFolk and
				// strongestFoeUnitBeast.
				return targeting.outsiderUnit;
			case spellEnum.bladeStorm:
				return targeting.notTower;
			case spellEnum.ironBody:
				return targeting.notTower;
			case spellEnum.blind:
				return targeting.anyUnit;
			case spellEnum.martyr:
				return targeting.selfUnit;
			case spellEnum.xenophobia:
				return targeting.anyUnit;
			case spellEnum.lifelink:
				return targeting.anyUnit;
			case spellEnum.sanctuary:
				return targeting.anyUnit;
			case spellEnum.arcaneImmunity:
				return targeting.notTower;
			case spellEnum.infiniteBladeWorks:
				return targeting.notTower;
			case spellEnum.dominate:
				return targeting.foeFolkUnit;
			case spellEnum.giantGrowth:
				return targeting.anyUnit;
			case spellEnum.web:
				return targeting.anyUnit;
			case spellEnum.commandBeast:
				return targeting.foeBeastUnit;
			case spellEnum.trollsBlood:
				return targeting.anyUnit;
			case spellEnum.barkskin:
				return targeting.notTower;
			case spellEnum.allure:
				return targeting.selfUnit;
			case spellEnum.ram:
				return targeting.selfUnit;
			case spellEnum.thornArmor:
				return targeting.notTower;
			case spellEnum.peashot:
				return targeting.notSelf;
			case spellEnum.gatlingPeashot:
				return targeting.notSelf;
			case spellEnum.entangle:
				return targeting.notFlyerUnit;
			case spellEnum.forceOfGaia:
				return targeting.anyUnit;
			case spellEnum.primalBoon:
				return targeting.anyUnit;
			case spellEnum.globeOfInvulnerability:
				return targeting.notTower;
			case spellEnum.greaterGlobeOfInvulnerability:
				return targeting.notTower;
			case spellEnum.dismiss:
				return targeting.anyUnit;
			case spellEnum.teleport:
				return targeting.any;
			case spellEnum.despondence:
				return targeting.anyUnit;
			case spellEnum.unsummon:
				return targeting.anyUnit;
			case spellEnum.arcaneArchon:
				return targeting.notTower;
			case spellEnum.soulTrap:
				return targeting.anyUnit;
			case spellEnum.umbilicus:
				return targeting.anyUnit;
			case spellEnum.deathFog:
				return targeting.notTower;
			case spellEnum.plagueBomb:
				return targeting.foeUnit;
			case spellEnum.shadowMirror:
				return targeting.anyUnit;
			case spellEnum.feedback:
				return targeting.foeUnit;
			case spellEnum.spiritBomb:
				return targeting.notTower;
			case spellEnum.chainBolts:
				return targeting.notSelf;
			case spellEnum.orbOfChaos:
				return targeting.notSelf;
			case spellEnum.manaShell:
				return targeting.notTower;


			// none is also what ten spells that do have a default target get here: flameMissiles,
			// frostNova, iceSpikes, chainLightning, sandstorm, basilisksStare, spectralBlade,
			// barbedVines, horror and nightmare. All ten have line of sight and a nonzero range,
			// so none here does not imply defaultTarget.none.
			default:
				return targeting.none;
		}
	}

	/// <summary>
	/// Returns the rule for picking a target when none is chosen, such as closestFoe or
	/// healthiestUnit. This method only names the rule and performs no selection. It covers every
	/// spell that spellTargeting lists plus ten untargeted line-of-sight spells, and falls back to
	/// defaultTarget.none. The two tables are independent; for example sanctuary may aim at anyUnit
	/// but defaults to strongestFoeUnit.
	/// </summary>
	public static defaultTarget spellDefaultTarget(this spellEnum spell){
		switch (spell) {
			// This switch lists more spells than spellTargeting; the extra ten are named at that
			// method's default case.
			case spellEnum.firebolt:
				return defaultTarget.closestFoe;
			case spellEnum.inferno:
				return defaultTarget.furthestFoeUnit;
			case spellEnum.flameMissiles:
				return defaultTarget.closestFoe;
			case spellEnum.disintegrate:
				return defaultTarget.closestFoe;
			case spellEnum.flamingBlade:
				return defaultTarget.healthiestUnit;
			case spellEnum.bloodlust:
				return defaultTarget.healthiestUnit;
			case spellEnum.lunacy:
				return defaultTarget.strongestFoeUnit;
			case spellEnum.deathlessFrenzy:
				return defaultTarget.strongestUnit;
			case spellEnum.oneWithFire:
				return defaultTarget.self;
			case spellEnum.demonFire:
				return defaultTarget.closestFoe;
			case spellEnum.mindControl:
				return defaultTarget.strongestFoeUnit;
			case spellEnum.frostNova:
				return defaultTarget.closestFoeUnit;
			case spellEnum.vitriolicOrb:
				return defaultTarget.closestFoe;
			case spellEnum.badBreath:
				return defaultTarget.furthestFoeUnit;
			case spellEnum.imprism:
				return defaultTarget.strongestFoeUnit;
			case spellEnum.iceSpikes:
				return defaultTarget.closestFoe;
			case spellEnum.baptise:
				// baptise is the only spell that uses hurtestUnit. mistForm, martyr, giantGrowth
				// and ram use the separate value hurtestUnit2; the two are distinct enum values
				// and are not interchangeable here.
				return defaultTarget.hurtestUnit;
			case spellEnum.shennongsBlessing:
				return defaultTarget.healthiestUnit;
			case spellEnum.aquaVitae:
				return defaultTarget.strongestUnit;
			case spellEnum.electricJolt:
				return defaultTarget.closestFoe;
			case spellEnum.mistForm:
				return defaultTarget.hurtestUnit2;
			case spellEnum.swiftAsWind:
				return defaultTarget.healthiestUnit;
			case spellEnum.eightMaidens:
				return defaultTarget.healthiestUnit;
			case spellEnum.invisibility:
				return defaultTarget.strongestUnit;
			case spellEnum.daze:
				return defaultTarget.strongestFoeUnit;
			case spellEnum.blink:
				return defaultTarget.healthiestUnit;
			case spellEnum.auraDrill:
				return defaultTarget.buffedFoe;
			case spellEnum.sleep:
				return defaultTarget.closestFoe;
			case spellEnum.twister:
				return defaultTarget.strongestFoeUnit;
			case spellEnum.chainLightning:
				return defaultTarget.closestFoe;
			case spellEnum.kamaitachi:
				return defaultTarget.closestFoeNotTower;
			case spellEnum.spellTrap:
				return defaultTarget.strongestUnit;
			case spellEnum.etherealArmor:
				return defaultTarget.strongestUnit;
			case spellEnum.stoneskin:
				return defaultTarget.strongestUnit;
			case spellEnum.slow:
				return defaultTarget.closestFoeNotTower;
			case spellEnum.magmaBlast:
				return defaultTarget.closestFoe;
			case spellEnum.eruption:
				return defaultTarget.closestFoe;
			case spellEnum.sling:
				return defaultTarget.closestFoe;
			case spellEnum.bury:
				return defaultTarget.strongestFoeUnitNotFlyer;
			case spellEnum.entomb:
				return defaultTarget.strongestFoeUnitNotFlyer;
			case spellEnum.sandstorm:
				// The only use of invisFoeUnit. Sandstorm's targeting is none, and it appears in
				// the line-of-sight table with a range of 10.
				return defaultTarget.invisFoeUnit;
			case spellEnum.petrify:
				return defaultTarget.strongestFoeUnit;
			case spellEnum.basilisksStare:
				return defaultTarget.closestFoeUnit;
			case spellEnum.phoenixDown:
				return defaultTarget.strongestUnit;
			case spellEnum.banishOutsider:
				return defaultTarget.strongestFoeUnitOutsider;
			case spellEnum.bladeStorm:
				return defaultTarget.closestFoeNotTower;
			case spellEnum.ironBody:
				return defaultTarget.strongestUnit;
			case spellEnum.blind:
				return defaultTarget.closestFoeUnit;
			case spellEnum.martyr:
				return defaultTarget.hurtestUnit2;
			case spellEnum.spectralBlade:
				return defaultTarget.closestFoeUnit;
			case spellEnum.xenophobia:
				return defaultTarget.healthiestUnit;
			case spellEnum.lifelink:
				return defaultTarget.healthiestUnit;
			case spellEnum.sanctuary:
				return defaultTarget.strongestFoeUnit;
			case spellEnum.arcaneImmunity:
				return defaultTarget.healthiestUnit;
			case spellEnum.infiniteBladeWorks:
				return defaultTarget.closestFoeNotTower;
			case spellEnum.dominate:
				return defaultTarget.strongestFoeUnitFolk;
			case spellEnum.giantGrowth:
				return defaultTarget.hurtestUnit2;
			case spellEnum.web:
				return defaultTarget.healthiestUnit;
			case spellEnum.commandBeast:
				return defaultTarget.strongestFoeUnitBeast;
			case spellEnum.trollsBlood:
				return defaultTarget.strongestUnit;
			case spellEnum.barkskin:
				return defaultTarget.self;
			case spellEnum.allure:
				return defaultTarget.healthiestUnit;
			case spellEnum.ram:
				return defaultTarget.hurtestUnit2;
			case spellEnum.thornArmor:
				return defaultTarget.self;
			case spellEnum.peashot:
				return defaultTarget.closestFoe;
			case spellEnum.gatlingPeashot:
				return defaultTarget.closestFoe;
			case spellEnum.entangle:
				return defaultTarget.strongestFoeUnitNotFlyer;
			case spellEnum.barbedVines:
				return defaultTarget.closestFoeUnit;
			case spellEnum.forceOfGaia:
				return defaultTarget.strongestUnit;
			case spellEnum.primalBoon:
				return defaultTarget.strongestUnit;
			case spellEnum.globeOfInvulnerability:
				return defaultTarget.self;
			case spellEnum.greaterGlobeOfInvulnerability:
				return defaultTarget.self;
			case spellEnum.dismiss:
				return defaultTarget.closestFoeUnit;
			case spellEnum.teleport:
				// The only use of foeTowerMage. Teleport's targeting rule is any.
				return defaultTarget.foeTowerMage;
			case spellEnum.despondence:
				return defaultTarget.strongestFoeUnit;
			case spellEnum.horror:
				return defaultTarget.closestFoeUnit;
			case spellEnum.unsummon:
				return defaultTarget.strongestFoeUnit;
			case spellEnum.nightmare:
				return defaultTarget.closestFoeUnit;
			case spellEnum.arcaneArchon:
				return defaultTarget.self;
			case spellEnum.soulTrap:
				return defaultTarget.hurtestFoeUnit;
			case spellEnum.umbilicus:
				return defaultTarget.furthestFoeUnit;
			case spellEnum.deathFog:
				return defaultTarget.closestFoeUnit;
			case spellEnum.plagueBomb:
				return defaultTarget.hurtestFoeUnit;
			case spellEnum.shadowMirror:
				return defaultTarget.strongestUnit;
			case spellEnum.feedback:
				return defaultTarget.closestFoeUnit;
			case spellEnum.spiritBomb:
				return defaultTarget.closestFoeNotTower;
			case spellEnum.chainBolts:
				return defaultTarget.closestFoe;
			case spellEnum.orbOfChaos:
				return defaultTarget.closestFoe;
			case spellEnum.manaShell:
				return defaultTarget.strongestUnit;


			// Unit abilities, special and every spell without a case get none. This includes
			// spells such as jokulhaup or curaga whose targeting is also none.
			default:
				return defaultTarget.none;
		}
	}

	/// <summary>
	/// Returns true for exactly 21 spells and false for every other member. The true set is the
	/// same as the set with a nonzero spellRange, so the two switches must change together: a spell
	/// marked true here but missing from spellRange would get range 0. No geometry is tested; the
	/// method only reports a fixed flag.
	/// </summary>
	public static bool spellLoS(this spellEnum spell){
		switch (spell) {
			case spellEnum.firebolt:
				return true;
			case spellEnum.flameMissiles:
				return true;
			case spellEnum.disintegrate:
				return true;
			case spellEnum.demonFire:
				return true;
			case spellEnum.frostNova:
				return true;
			case spellEnum.vitriolicOrb:
				return true;
			case spellEnum.iceSpikes:
				return true;
			case spellEnum.auraDrill:
				return true;
			case spellEnum.chainLightning:
				return true;
			case spellEnum.sling:
				return true;
			case spellEnum.sandstorm:
				return true;
			case spellEnum.basilisksStare:
				return true;
			case spellEnum.spectralBlade:
				return true;
			case spellEnum.peashot:
				return true;
			case spellEnum.gatlingPeashot:
				return true;
			case spellEnum.barbedVines:
				return true;
			case spellEnum.horror:
				return true;
			case spellEnum.nightmare:
				return true;
			case spellEnum.spiritBomb:
				return true;
			case spellEnum.chainBolts:
				return true;
			case spellEnum.orbOfChaos:
				return true;
			// Everything else is false, unit abilities included, which matches the 0 that
			// spellRange returns for the same members.
			default:
				return false;
		}
	}

	/// <summary>
	/// Returns a range for the same 21 spells that spellLoS marks true, using only the values 5,
	/// 10, 20, 40, 80 and 100; all others get 0. Each return is an integer literal that C# converts
	/// to float, so 100 becomes 100f. Radii quoted in description texts are separate prose and are
	/// not read from this table.
	/// </summary>
	public static float spellRange(this spellEnum spell){
		switch (spell) {
			case spellEnum.firebolt:
				return 100;
			case spellEnum.flameMissiles:
				return 100;
			case spellEnum.disintegrate:
				return 80;
			case spellEnum.demonFire:
				return 100;
			case spellEnum.frostNova:
				// The short ranges, 5 and 10, go to frostNova, iceSpikes, sandstorm,
				// basilisksStare, spectralBlade, barbedVines, horror and nightmare. Their
				// descriptions all act on units around the caster or in front of the caster.
				return 5;
			case spellEnum.vitriolicOrb:
				return 100;
			case spellEnum.iceSpikes:
				return 10;
			case spellEnum.auraDrill:
				return 100;
			case spellEnum.chainLightning:
				return 20;
			case spellEnum.sling:
				return 100;
			case spellEnum.sandstorm:
				return 10;
			case spellEnum.basilisksStare:
				return 10;
			case spellEnum.spectralBlade:
				return 5;
			case spellEnum.peashot:
				return 100;
			case spellEnum.gatlingPeashot:
				return 100;
			case spellEnum.barbedVines:
				return 10;
			case spellEnum.horror:
				return 5;
			case spellEnum.nightmare:
				return 10;
			case spellEnum.spiritBomb:
				// spiritBomb's 40 and disintegrate's 80 are the only values between the short
				// group and 100. chainLightning's 20 is the only other range below 100 outside the
				// short group.
				return 40;
			case spellEnum.chainBolts:
				return 100;
			case spellEnum.orbOfChaos:
				return 100;
			// Zero for every spell that spellLoS reports false, and for unit abilities and
			// special.
			default:
				return 0;
		}
	}

	/// <summary>
	/// Derives the element index from the enum's numeric value, not from a per-spell table. Values
	/// up to 20 give 0, 21 to 40 give 1, and so on in bands of 20, up to 121 to 140 giving 6. For
	/// example, a member numbered 45 fails the 20 and 40 tests and returns 2 at the 60 test. The
	/// result depends on how spellEnum numbers its members, so inserting or reordering members
	/// there can move spells between elements without touching this method.
	/// </summary>
	public static int spellElement(this spellEnum spell){
		// Zero and negative values also fall into this first band, because each test checks only
		// an upper bound.
		if ((int)spell <= 20) 
			return 0;
		// Reached only when the value is above 20, so this band is 21 to 40. The tests must stay
		// in ascending order, because each band's lower bound comes from the previous test
		// failing.
		if ((int)spell <= 40) 
			return 1;
		if ((int)spell <= 60) 
			return 2;
		if ((int)spell <= 80) 
			return 3;
		if ((int)spell <= 100) 
			return 4;
		if ((int)spell <= 120) 
			return 5;
		// The last band, 121 to 140. Only values above 140 continue to the switch below.
		if ((int)spell <= 140) 
			return 6;
		// Only values above 140 reach this switch. A unitSpell member numbered 140 or less would
		// take its band's element instead of the one listed here.
		switch (spell) {
		case spellEnum.unitSpellFire:
			return 0;
		case spellEnum.unitSpellWater:
			return 1;
		case spellEnum.unitSpellAir:
			return 2;
		case spellEnum.unitSpellEarth:
			return 3;
		case spellEnum.unitSpellGold:
			return 4;
		case spellEnum.unitSpellWood:
			return 5;
		case spellEnum.unitSpellEther:
			return 6;
		case spellEnum.unitSpellQuicksilver:
			return 7;
		// Quicksilver and the default both give 7, the last index of color, so any value above 140
		// that is not a unitSpell member shares the Quicksilver element.
		default:
			return 7;
		}
	}

	/// <summary>
	/// Returns a text describing the spell's effect. Numbers inside the strings are prose only:
	/// they are not computed from spellMP, spellExtraMP, spellRange or spellCastingTime. So a
	/// balance change in those tables leaves the text unchanged, and the reverse is also true. The
	/// "&amp;atk" and "&amp;def" tokens are returned as written, with no substitution here.
	/// Unlisted members, unit abilities and special among them, get a single space.
	/// </summary>
	public static string spellDescription(this spellEnum spell){
		switch (spell) {
			case spellEnum.firebolt:
				return "Deals 3 fire damage to target enemy.";
			case spellEnum.inferno:
				return "Deals 3 fire damage to any target, 4 meter radius.";
			case spellEnum.flameMissiles:
				return "Shoots 5 homing missiles, distributed between the weakest enemies, 1 fire damage each.";
			case spellEnum.solarBurst:
				return "4 fire damage explosion centered on yourself, 6 meter radius.";
			case spellEnum.firePillars:
				return "Deals 3 fire damage each to 5 random targets";
			case spellEnum.disintegrate:
				// Two literals joined with + become one string at compile time; fieryRain and
				// realityBubble are built the same way. The "10 mana" in this text is unrelated to
				// the 20 in spellMP and the 40 in spellExtraMP.
				return "(Hold) Deals 1 fire damage for each additional 10 mana spent, bypass shield. " +
					"Units hit by Disintegrate take twice as long to respawn.";
			case spellEnum.fieryRain:
				return "Deals 1 fire damage to all mages and units over 20 seconds, and dispels magic effects of " +
					"100 mana cost or lower.";
			case spellEnum.flamingBlade:
				return "Target unit gains +2&atk and deals fire damage.";
			case spellEnum.bloodlust:
				return "Target unit gains +4&atk, becomes Attacker, and cannot be healed.";
			case spellEnum.war:
				return "All units gain +3&atk (including enemy units).";
			case spellEnum.lunacy:
				return "Target unit goes berserk.";
			case spellEnum.deathlessFrenzy:
				return "Target unit gains +3&atk and becomes unkillable for 20 seconds. It dies when this effect expires.";
			case spellEnum.manaBarbs:
				return "Curse: each mage takes 1 fire damage per 50 mana spent.";
			case spellEnum.shatterShield:
				return "Destroy magical shields in 20 meter radius.";
			case spellEnum.flameShield:
				return "(Hold) Conjure a shield that nullifies ranged fire or frost attacks of 60 mana cost or lower.";
			case spellEnum.oneWithFire:
				return "Non-tower target gains 200% fire resistance, and deals fire damage.";
			case spellEnum.fierceAsFlame:
				return "You gain 100% fire affinity (improve the effectiveness of your fire spells).";
			case spellEnum.conflagration:
				return "Consumes all your fire mana. For each 20 mana taken, deals 1 fire damage to all.";
			case spellEnum.demonFire:
				return "Explosion of 3 fire damage on target. Units hit by it panic for 20 seconds.";
			case spellEnum.boilBlood:
				return "(Hold, Upkeep: 2 mana per second) All units take 1 damage per 40 seconds, and go berserk.";
			
			// Case order here matches the other tables, grouped by element with blank lines in
			// place of the heading comments used elsewhere.
			case spellEnum.mindleech:
				return "For the next 3 spells cast by your enemy, you recharge a spell for each of them.";
			case spellEnum.silence:
				return "Enemy cannot cast spell for 20 seconds.";
			case spellEnum.counterspell:
				return "Enemy's next spell will fail.";
			case spellEnum.mindControl:
				return "Gain control of target unit.";
			case spellEnum.frostNova:
				return "Units in 7 meter radius around you are frozen for 20 seconds.";
			case spellEnum.waterWall:
				return "Conjures a shield that nullifies fire projectiles, and weakens other projectile by 1 damage every 20 seconds.";
			case spellEnum.vitriolicOrb:
				return "Deals 3 damage to target enemy over 20 seconds.";
			case spellEnum.badBreath:
				return "Conjures a poisonous cloud at target unit. Units inside the cloud take 1 damage per 20 seconds and get -50% speed.";
			case spellEnum.insight:
				return "Recharge all spells in your hand.";
			case spellEnum.concentration:
				return "Your spells recharge 50% faster. Your max water mana is lowered by 20.";
			case spellEnum.acidRain:
				return "Mages lose 2 mana of each element every second. Deals 1 damage per 40 seconds to all.";
			case spellEnum.imprism:
				return "Prevents the next 4 damage dealt to target unit. Target unit is frozen until 4 damage is prevented.";
			case spellEnum.frostShield:
				return "(Hold) Conjure a shield that nullies frost or physical ranged attacks, and reflects shock attacks. Can be destroyed with 2 fire damage.";
			case spellEnum.jokulhaup:
				return "Deals 2 frost damage to all.";
			case spellEnum.iceSpikes:
				return "Deals 2 frost damage to units in a straight line in front of you. They gets -50% speed for 20 seconds.";
			case spellEnum.curaga:
				return "Heals 2 life to all your units.";
			case spellEnum.baptise:
				return "Heals 4 life to target unit, and dispels magic effects of 100 mana cost or lower.";
			case spellEnum.shennongsBlessing:
				return "Enchant target unit you summoned. Your units around enchanted unit regenerate 2 life per 20 seconds.";
			case spellEnum.aquaVitae:
				return "Target unit heals 100% life when its health reach zero.";
			case spellEnum.healingSigil:
				return "Conjures a healing circle. You and your units regenerate 3 life per 20 seconds on it.";
			
			case spellEnum.electricJolt:
				return "Units in 4 meter radius around target get -2&def for 20 seconds";
			case spellEnum.mistForm:
				return "Target unit does not deal nor receive melee damage.";
			case spellEnum.swiftAsWind:
				return "Target unit gains +100% movement speed and attack speed.";
			case spellEnum.memoryLapse:
				return "Curse: enemy mage loses a spell whenever they cast a spell.";
			case spellEnum.eightMaidens:
				return "(Hold) Target unit gains +50% speed, and gets +1&atk for each edditional 20 mana spent.";
			case spellEnum.invisibility:
				return "Target unit becomes invisible to enemy units.";
			case spellEnum.daze:
				return "Target unit is stunned for 20 seconds.";
			case spellEnum.blink:
				return "Target unit gains teleportation.";
			case spellEnum.auraDrill:
				return "Dispels spell effects of 120 mana cost or lower around target enemy. Breaks magical shields.";
			case spellEnum.illumination:
				return "All your spells have 0 casting time.";
			case spellEnum.sleep:
				return "Units in 6 meter radius around target sleep until they are attacked.";
			case spellEnum.twister:
				return "Remove target unit from the game. It cannot be respawned.";
			case spellEnum.chainLightning:
				return "Deals 3 shock damage to up to 3 nearest enemies.";
			case spellEnum.soundBlast:
				return "Units in 6 meter radius around you take 1 damage and are stunned for 20 seconds.";
			case spellEnum.kamaitachi:
				return "Deal 2 damage to target unit.";
			case spellEnum.spellTrap:
				return "Counter the next spell casted on target unit. When a spell is countered this way, target unit heals 4 life.";
			case spellEnum.thunderstorm:
				return "(Hold, Upkeep: 4 mana per second) All units are slowed by 30%. Every 5 seconds, deals 2 shock damage to a random target.";
			case spellEnum.mist:
				return "All units become blinded.";
			case spellEnum.vortex:
				return "(Hold, Upkeep: 1 mana per second) All your units gain teleportation and become bodyguards.";
			case spellEnum.etherealArmor:
				// X is defined only in this prose. Nothing in this class counts charged spells or
				// computes X, so the text and the game rule must be kept in step elsewhere.
				return "Target unit gets +X&atk and +X&def. where X equals 2 times the number of charged spell in your hand.";
			
			case spellEnum.stoneskin:
				return "Prevents damage of the next 15 attacks on target unit. Can be broken by one attack of 5 damage or higher.";
			case spellEnum.slow:
				return "Target unit gets -50% movement speed and attack speed.";
			case spellEnum.unshakableAsMountain:
				return "(Hold) All your units gain +1&atk and +2&def, and become defenders.";
			case spellEnum.dampeningField:
				return "Conjures a shield that prevents 2 damage from ranged attacks every 20 seconds.";
			case spellEnum.aegisStela:
				return "Conjures a banner that gather all your units. They gain 50% physical damage resistance near the banner.";
			case spellEnum.magmaBlast:
				return "Deals 2 fire damage and 2 physical damage to target non-flyer unit.";
			case spellEnum.eruption:
				return "Non-flyer units around target take 3 damage over 5 seconds, flyer units around target take 1 damage over 5 seconds.";
			case spellEnum.luBansBlessing:
				return "Your tower heals 10 life.";
			case spellEnum.rockHalo:
				return "Conjures 3 rocks that shoot enemy for 1 damage each. The rocks respawn every 20 seconds.";
			case spellEnum.manaBloom:
				return "Whenever you place a new mana circle, you fully refill your mana.";
			case spellEnum.sling:
				return "Deals 2 damage to target.";
			case spellEnum.groundStomp:
				return "Non-flyer units in 4 meter radius around you take 3 damage.";
			case spellEnum.bury:
				return "Bury target non-flyer unit.";
			case spellEnum.entomb:
				return "Bury target non-flyer unit. It takes twice longer to respawn.";
			case spellEnum.sandstorm:
				return "Units in front of you lose invisibility and are blinded for 20 seconds.";
			case spellEnum.armageddon:
				return "Destroy all your mana circles. Deals 1 damage to all enemies for each circle destroyed.";
			case spellEnum.petrify:
				return "Pertify target unit.";
			case spellEnum.basilisksStare:
				return "Pertify units in front of you.";
			case spellEnum.earthquake:
				return "Deals 6 damage to towers. Deal 4 damage to all non-flyers.";
			case spellEnum.meteorStrike:
				return "Deals 5 damage to enemy tower.";
			case spellEnum.longinusStela:
				return "Conjures a banner that gather all your units. They gain +2&atk near the banner.";
			case spellEnum.crusade:
				return "(Hold) All your units get +2&atk and +1&def and become Attacker.";
			case spellEnum.phoenixDown:
				return "Target unit heals 50% life when its life reach zero.";
			case spellEnum.banishOutsider:
				return "Remove target outsider unit from the game.";
			
			case spellEnum.bladeStorm:
				return "Deals 3 damage over 10 seconds to target and units around it.";
			case spellEnum.ironBody:
				return "Target unit gains 100% shock resistance and 80% physical resistance.";
			case spellEnum.blind:
				return "Target unit becomes blinded.";
			case spellEnum.spectralBlade:
				return "Deals 2 damage to units in front of you.";
			case spellEnum.decimate:
				return "Decimate your enemies' life. Literally.";
			case spellEnum.martyr:
				return "Target unit you summoned loses all life. Your other units gain +3&atk and cannot be killed for 20 seconds.";
			case spellEnum.valor:
				return "All your folk units get +1&atk and +1&def.";
			case spellEnum.xenophobia:
				return "Damage dealt to target unit by non-folk units are reduced by 90%.";
			case spellEnum.wallOfSpears:
				return "Conjures a shield that weakens projectiles by 1 damage every 20 seconds, and deals minor damage to units passing through it.";
			case spellEnum.bladeBarrier:
				return "Deals 2 damage to units in melee range around you every 20 seconds.";
			case spellEnum.lifelink:
				return "For each damage dealt by target unit, its summoner heals that much life.";
			case spellEnum.sanctuary:
				return "Target unit is protected from attacks, but are unable to move for 40 seconds.";
			case spellEnum.circleOfProtection:
				return "Conjures a shield that prevents 1 damage from ranged attacks for every 20 gold mana. The shield is broken when you run out of gold mana.";
			case spellEnum.arcaneImmunity:
				return "Target unit becomes immune to magic effects of 40 mana cost or lower.";
			case spellEnum.infiniteBladeWorks:
				return "(Hold) For each 20 mana you spend, deals 1 damage to target non-tower enemy.";
			case spellEnum.dominate:
				return "Gain control of target folk unit.";
			
			case spellEnum.giantGrowth:
				return "Target unit gets +3&atk and +3&def for 20 seconds";
			case spellEnum.web:
				return "Target unit gets +1&atk and +1&def and deals 50% extra damage to flyers.";
			case spellEnum.orderlyAsForest:
				return "Conjures a banner that gather all your units.";
			case spellEnum.insectSwarm:
				return "Curse: enemy mage takes 1 damage every 30 seconds, and has 50% spell failure chance.";
			case spellEnum.commandBeast:
				return "Gain control of target beast unit.";
			case spellEnum.trollsBlood:
				return "Target unit regenerates 2 life per 20 seconds.";
			case spellEnum.barkskin:
				return "Target unit gets +1&def and 50% physical resistance.";
			case spellEnum.allure:
				return "Enemy units attack target unit you summoned if possible.";
			case spellEnum.ram:
				return "Sacrifice target unit you summoned. Deals damage to enemy tower equal to the power rating of the sacrificed unit.";
			case spellEnum.thornArmor:
				return "Target unit gets +1&def, and deals 1 thorn damage to melee attackers.";
			case spellEnum.haven:
				return "Conjures a protection circle that gives beast units 100% resistance to all damage types.";
			case spellEnum.yggdrasilsSeed:
				return "Conjures a seedling that grows into a mana tree in 20 seconds. Mana tree provides twice the mana of a wood mana circle.";
			case spellEnum.peashot:
				return "Deals 1 damage to target unit, or 3 damage instead to outsider unit. Breaks shield of 40 mana cost or lower.";
			case spellEnum.gatlingPeashot:
				return "(Hold) Deals 1 damage to target unit, and 1 damage per every extra 40 mana spent. 3 times damage to outsider. Breaks shield.";
			case spellEnum.entangle:
				return "Target non-flyer unit is immobilized for 40 seconds.";
			case spellEnum.barbedVines:
				return "Non-flyer units in front of you are immobilized for 40 seconds and take 1 damage.";
			case spellEnum.yggdrasilsFruits:
				return "All folk units and beast units heal 2 life.";
			case spellEnum.forceOfGaia:
				return "Dispels spell effects of up to 60 mana cost on target unit. It gets +2&atk and +2&def and -50% fire resistance, and regenerates 1 life per 20 seconds.";
			case spellEnum.primalBoon:
				return "Target unit gets +1&atk and +1&def. Recharge the next spell your draw.";
			case spellEnum.overrun:
				return "(Hold) All your units get +2&atk and +2&def and +20% movement speed and attack speed.";
			case spellEnum.globeOfInvulnerability:
				return "Target becomes immune to common spells.";
			case spellEnum.greaterGlobeOfInvulnerability:
				return "Target becomes immune to common spells and uncommon spells.";
			
			case spellEnum.bloodMagic:
				return "For 20 seconds, you spend your life as mana (1 life to 20 mana).";
			case spellEnum.dismiss:
				return "Teleport target unit back to its base. It gets stunned for 10 seconds.";
			case spellEnum.manaDrain:
				return "All mages lose all mana.";
			case spellEnum.zettaiRyouiki:
				return "(Hold, Upkeep: 4 mana per second) Conjures a shield that nullifies all ranged attacks.";
			case spellEnum.powerSurge:
				return "For 20 seconds, you gains additional 40 mana for each mana types.";
			case spellEnum.teleport:
				return "Teleport you and your bodyguard units to target.";
			case spellEnum.simulacrum:
				return "Conjures a construct that duplicate all your spells. The constuct has 5 life and can be destroyed by dispel effect.";
			case spellEnum.stasis:
				return "Upkeep: 1 mana per second. Stop mana regeneration for all mages.";
			
			case spellEnum.despondence:
				return "Target unit gets -3&atk and becomes demoralized.";
			case spellEnum.clarity:
				return "Dispels mental effects on all your units";
			case spellEnum.horror:
				return "Enemy units in 7 meter radius around you panic for 20 seconds.";
			case spellEnum.unsummon:
				return "Unsummon target unit. Recharge the next spell your draw.";
			case spellEnum.holyLight:
				return "(Hold, Upkeep: 4 mana per second) Your units in 5 meter radius around you are immune to magic effects of 100 mana cost or lower.";
			case spellEnum.nightmare:
				return "Enemy units in front of you sleep until they are attacked. When they wake up, they panic for 20 seconds.";
			
			case spellEnum.aetherStorm:
				return "Curse: spells cost additional 20 mana for all mages.";
			case spellEnum.mindscrew:
				return "Curse: Enemy mage's spells take additional 10 seconds to recharge.";
			case spellEnum.dissipate:
				return "Enemy mage loses all mana.";
			case spellEnum.realityBubble:
				return "Consumes all your aether mana. " +
					"Creates an anti-magic zone that is immune to spell effects of mana cost lower than the mana you spent.";
			case spellEnum.siphoningMist:
				return "All your units get +1&atk, all enemy units get -1&atk.";
			case spellEnum.tekagen:
				return "Equalizes life, mana, and number of charged spells between two mages by weakening the stronger one.";
			case spellEnum.blackVise:
				return "Curse: Enemy mage takes 1 arcane damage every 10 seconds if any of its mana is above 50.";
			case spellEnum.reflectingShield:
				return "(Hold, Upkeep: 4 mana per second) Reflect ranged attacks of 80 mana cost or lower.";
			case spellEnum.twinTower:
				return "Summon a decoy tower with 15 life.";
			case spellEnum.teleporterTrap:
				return "Conjures a trap that intercepts all teleportation.";
			case spellEnum.arcaneArchon:
				return "Target unit gets -500% arcane resistance, and +90% resistance to other damage types.";
			case spellEnum.soulTrap:
				return "When target enemy unit dies, you fully refill all mana. Target enemy unit cannot respawn.";
			case spellEnum.immix:
				return "For 40 seconds, all your mana are transferred to the first mana type.";
			case spellEnum.umbilicus:
				return "Summoner of target unit pays 2 mana upkeep. That unit dies if its summoner fails to pay the upkeep.";
			case spellEnum.deathFog:
				return "Enemy units around target take 2 arcane damage, your units around target heal 2 life.";
			case spellEnum.plagueBomb:
				return "When target enemy unit dies, other enemy units get -2&atk and -2&def for 20 seconds";
			case spellEnum.despair:
				return "All enemy units get -1&atk and become demoralized.";
			case spellEnum.manaBurn:
				return "Enemy mage loses up to 20 mana from each mana type, and takes 1 arcane damage for each 20 mana lost this way.";
			case spellEnum.shadowMirror:
				return "Multiplies target unit with clones. (up to 5 creatures in one unit.)";
			case spellEnum.feedback:
				return "Damage dealt to target unit are redirected to its summoner.";
			case spellEnum.spiritBomb:
				return "Deals 2 arcane damage to target enemy.";
			case spellEnum.chainBolts:
				return "Deals 1 fire damage, 1 frost damage, 1 shock damage to target enemy.";
			case spellEnum.orbOfChaos:
				return "Deals 0 to 5 fire or ice or physical damage at random to target enemy.";
			case spellEnum.manaShell:
				return "(Hold) Conjure a shield to protect target. Each damage prevented takes 20 mana. The shield is broken when you run out of mana.";

			// A single space, not an empty string. string.IsNullOrEmpty reports false for it while
			// string.IsNullOrWhiteSpace reports true, so choose the test to match how a missing
			// description should be detected.
			default:
				return " ";
		}
	}
}
