/// <summary>
/// Effects a creature target list can receive: 27 bare effects, 30 effArg kinds, then two no operator handles.
/// </summary>
public enum eff
{
	fireWeapon, berserk, attacker, defender, charm, bodyguard, cannotHeal, godMode, doom, petrify, freeze, stun, sleep, fear,
	nightmare, entangled, blind, lure, invisible, soulTrap, lifelink, treacherouslink, upkeepLink, sanctuary, blink, empyrial, gasForm,
	fireResist, physResist, shockResist, frostResist, arcaneResist, fireDOT, physDOT, shockDOT, frostDOT, arcaneDOT,
	fireDamage, physDamage, shockDamage, frostDamage, arcaneDamage, speed, spellTrap, heal, dispel, changeSize, magicResist,
	spellImmunity, regen, changeSkin, timid, phoenixDown, antiAir, protectFromNonFolk, stoneskin, iceCage, thorn,
	reanimate, costReduc
}
