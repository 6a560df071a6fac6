/*
 * Gives short names for status effects. Effects with no magnitude are plain eff constants. Effects
 * that need a magnitude are effArg values that pair the effect with a default unit argument.
 * Callers scale that unit with the * operator, which returns a new effArg with the same type and a
 * multiplied argument, so the shared default is left unchanged. For example, fireResist * 30
 * yields an argument of 0.3, and heal * 2 yields 200.
 */
using UnityEngine;

public struct gains
{
	/// <summary>
	/// These effects carry no magnitude, so a bare enum value is enough, and const is allowed
	/// because eff is an enum.
	/// </summary>
	public const eff fireWeapon = eff.fireWeapon;
	public const eff berserk = eff.berserk;
	public const eff attacker = eff.attacker;
	public const eff defender = eff.defender;
	public const eff charm = eff.charm;
	public const eff bodyguard = eff.bodyguard;
	public const eff cannotHeal = eff.cannotHeal;
	public const eff godMode = eff.godMode;
	public const eff doom = eff.doom;
	public const eff petrify = eff.petrify;
	public const eff freeze = eff.freeze;
	public const eff stun = eff.stun;
	public const eff sleep = eff.sleep;
	public const eff fear = eff.fear;
	public const eff nightmare = eff.nightmare;
	public const eff entangled = eff.entangled;
	public const eff blind = eff.blind;
	public const eff lure = eff.lure;
	public const eff invisible = eff.invisible;
	public const eff soulTrap = eff.soulTrap;
	public const eff lifelink = eff.lifelink;
	public const eff treacherouslink = eff.treacherouslink;
	public const eff upkeepLink = eff.upkeepLink;
	public const eff sanctuary = eff.sanctuary;
	public const eff blink = eff.blink;
	public const eff empyrial = eff.empyrial;
	public const eff gasForm = eff.gasForm;
	/// <summary>
	/// effArg is a struct built by a constructor, so these cannot be const and are static fields
	/// instead; a unit of 0.01 lets callers scale by whole percentages.
	/// </summary>
	public static effArg fireResist = new effArg(eff.fireResist, 0.01f);
	public static effArg physResist = new effArg(eff.physResist, 0.01f);
	public static effArg shockResist = new effArg(eff.shockResist, 0.01f);
	public static effArg frostResist = new effArg(eff.frostResist, 0.01f);
	public static effArg arcaneResist = new effArg(eff.arcaneResist, 0.01f);
	public static effArg fireDOT = new effArg(eff.fireDOT, 1);
	public static effArg physDOT = new effArg(eff.physDOT, 1);
	public static effArg shockDOT = new effArg(eff.shockDOT, 1);
	public static effArg frostDOT = new effArg(eff.frostDOT, 1);
	public static effArg arcaneDOT = new effArg(eff.arcaneDOT, 1);
	public static effArg fireDamage = new effArg(eff.fireDamage, 1);
	public static effArg physDamage = new effArg(eff.physDamage, 1);
	public static effArg shockDamage = new effArg(eff.shockDamage, 1);
	public static effArg frostDamage = new effArg(eff.frostDamage, 1);
	public static effArg arcaneDamage = new effArg(eff.arcaneDamage, 1);
	public static effArg speed = new effArg(eff.speed, 0.01f);
	/// <summary>
	/// spellTrap, heal, stoneskin and iceCage use a unit of 100, so multiplying by 3 gives an
	/// argument of 300.
	/// </summary>
	public static effArg spellTrap = new effArg(eff.spellTrap, 100);
	public static effArg heal = new effArg(eff.heal, 100);
	public static effArg dispel = new effArg(eff.dispel, 1);
	public static effArg changeSize = new effArg(eff.changeSize, 0.01f);
	public static effArg magicResist = new effArg(eff.magicResist, 1);
	public static effArg spellImmunity = new effArg(eff.spellImmunity, 1);
	public static effArg regen = new effArg(eff.regen, 1);
	public static effArg changeSkin = new effArg(eff.changeSkin, 1);
	public static effArg timid = new effArg(eff.timid, 1);
	public static effArg phoenixDown = new effArg(eff.phoenixDown, 0.01f);
	public static effArg antiAir = new effArg(eff.antiAir, 0.01f);
	public static effArg protectFromNonFolk = new effArg(eff.protectFromNonFolk, 0.01f);
	public static effArg stoneskin = new effArg(eff.stoneskin, 100);
	public static effArg iceCage = new effArg(eff.iceCage, 100);
	public static effArg thorn = new effArg(eff.thorn, 1);

}

public struct effArg
{
	public eff type;
	public float arg;

	public effArg(eff t, float a)
	{
		type = t;
		arg = a;
	}

	/// <summary>
	/// Only arg is multiplied and the type is copied; the operand is a struct passed by value, so
	/// the operand itself is not modified.
	/// </summary>
	public static effArg operator *(effArg g, float arg)
	{
		return new effArg(g.type, g.arg * arg);
	}
}
