/*
 * Groups spells into four public static tables by rarity, common through mythic. Each table is a
 * rectangular array with eight rows. The rows of the first three tables follow the element order
 * in their trailing comments: fire, water, wind, earth, blade, forest, mystery, then an unlabelled
 * eighth row. The tables differ only in width (six, seven, five and two spells per row), so a row
 * index picks an element and a column index picks a spell within it. No instance state exists, and
 * any code can read or overwrite these fields.
 */
using UnityEngine;

public class spellLibrary
{
	/// <summary>
	/// Eight rows of six spells, 48 in all. C# rectangular arrays require equal row lengths, so
	/// adding a spell to one element means adding one to every row.
	/// </summary>
	public static spellEnum[,] common =  
	{
		{spellEnum.firebolt, spellEnum.firePillars, spellEnum.flameMissiles, spellEnum.flamingBlade, spellEnum.lunacy, spellEnum.oneWithFire}, //fire
		{spellEnum.silence, spellEnum.frostNova, spellEnum.vitriolicOrb, spellEnum.imprism, spellEnum.curaga, spellEnum.baptise}, //water
		{spellEnum.mistForm, spellEnum.daze, spellEnum.sleep, spellEnum.chainLightning, spellEnum.soundBlast, spellEnum.kamaitachi}, //wind
		{spellEnum.stoneskin, spellEnum.slow, spellEnum.eruption, spellEnum.luBansBlessing, spellEnum.sling, spellEnum.groundStomp}, //earth
		{spellEnum.bladeStorm, spellEnum.blind, spellEnum.decimate, spellEnum.wallOfSpears, spellEnum.lifelink, spellEnum.circleOfProtection}, //blade
		{spellEnum.giantGrowth, spellEnum.web, spellEnum.barkskin, spellEnum.peashot, spellEnum.entangle, spellEnum.primalBoon}, //forest
		{spellEnum.dismiss, spellEnum.manaDrain, spellEnum.despondence, spellEnum.clarity, spellEnum.horror, spellEnum.mindscrew}, //mystery
		{spellEnum.arcaneArchon, spellEnum.plagueBomb, spellEnum.feedback, spellEnum.spiritBomb, spellEnum.chainBolts,spellEnum.orbOfChaos}
	};
	
	/// <summary>
	/// Seven spells per row, 56 in all. The last row has no element comment but sits in the same
	/// eighth position as in the common table.
	/// </summary>
	public static spellEnum[,] uncommon =  
	{
		{spellEnum.bloodlust, spellEnum.deathlessFrenzy, spellEnum.disintegrate, spellEnum.flameShield, spellEnum.inferno, spellEnum.manaBarbs, spellEnum.shatterShield}, //fire
		{spellEnum.mindleech, spellEnum.counterspell, spellEnum.waterWall, spellEnum.badBreath, spellEnum.concentration, spellEnum.iceSpikes, spellEnum.healingSigil}, //water
		{spellEnum.electricJolt, spellEnum.swiftAsWind, spellEnum.memoryLapse, spellEnum.eightMaidens, spellEnum.blink, spellEnum.auraDrill, spellEnum.spellTrap}, //wind
		{spellEnum.dampeningField, spellEnum.magmaBlast,  spellEnum.rockHalo, spellEnum.bury, spellEnum.sandstorm, spellEnum.petrify, spellEnum.earthquake}, //earth
		{spellEnum.banishOutsider, spellEnum.ironBody, spellEnum.spectralBlade, spellEnum.bladeBarrier, spellEnum.sanctuary, spellEnum.arcaneImmunity, spellEnum.dominate}, //blade
		{spellEnum.orderlyAsForest, spellEnum.commandBeast, spellEnum.trollsBlood, spellEnum.thornArmor, spellEnum.yggdrasilsSeed, spellEnum.gatlingPeashot, spellEnum.yggdrasilsFruits}, //forest
		{spellEnum.nightmare, spellEnum.globeOfInvulnerability, spellEnum.powerSurge, spellEnum.teleport, spellEnum.unsummon, spellEnum.aetherStorm, spellEnum.dissipate}, //mystery
		{spellEnum.siphoningMist, spellEnum.blackVise, spellEnum.reflectingShield, spellEnum.teleporterTrap, spellEnum.umbilicus, spellEnum.despair, spellEnum.manaBurn}
	};
	
	/// <summary>
	/// Five spells per row, 40 in all. GetLength(1) on any of these tables gives its per-row count,
	/// here 5.
	/// </summary>
	public static spellEnum[,] rare =  
	{
		{spellEnum.conflagration, spellEnum.demonFire, spellEnum.fieryRain, spellEnum.solarBurst, spellEnum.war}, //fire
		{spellEnum.mindControl, spellEnum.insight, spellEnum.frostShield, spellEnum.jokulhaup, spellEnum.aquaVitae}, //water
		{spellEnum.invisibility, spellEnum.illumination, spellEnum.twister, spellEnum.mist, spellEnum.vortex}, //wind
		{spellEnum.unshakableAsMountain, spellEnum.aegisStela, spellEnum.manaBloom, spellEnum.entomb, spellEnum.meteorStrike}, //earth
		{spellEnum.longinusStela, spellEnum.phoenixDown, spellEnum.martyr, spellEnum.valor, spellEnum.xenophobia}, //blade
		{spellEnum.insectSwarm, spellEnum.allure, spellEnum.ram, spellEnum.barbedVines, spellEnum.forceOfGaia}, //forest
		{spellEnum.realityBubble, spellEnum.greaterGlobeOfInvulnerability, spellEnum.bloodMagic, spellEnum.zettaiRyouiki, spellEnum.holyLight}, //mystery
		{spellEnum.tekagen, spellEnum.immix, spellEnum.deathFog, spellEnum.shadowMirror, spellEnum.manaShell}
	};
	
	/// <summary>
	/// Two spells per row, 16 in all. These rows carry no comments, but the eight-row shape matches
	/// the tables above, so a row index lines up with the same position in each table.
	/// </summary>
	public static spellEnum[,] mythic =  
	{
		{spellEnum.boilBlood, spellEnum.fierceAsFlame},
		{spellEnum.acidRain, spellEnum.shennongsBlessing},
		{spellEnum.thunderstorm, spellEnum.etherealArmor},
		{spellEnum.armageddon, spellEnum.basilisksStare},
		{spellEnum.crusade, spellEnum.infiniteBladeWorks},
		{spellEnum.haven, spellEnum.overrun},
		{spellEnum.simulacrum, spellEnum.stasis},
		{spellEnum.twinTower, spellEnum.soulTrap}
	};
}
