/*
 * Declares six delegate types, five taking a statsController sender and statsBuffHandler taking
 * nothing, plus two implicitly numbered enums.
 */
using UnityEngine;

/// <summary>
/// The optional parameters default to 0f, 0f, 0 and null, so a caller can invoke it with the sender
/// alone.
/// </summary>
public delegate void statsHandler(statsController sender, float arg1 = 0f, float arg2 = 0f, int arg3 = 0, GameObject caster = null);
public delegate void statsFloatHandler(statsController sender, float arg);
public delegate void statsBuffHandler();
public delegate void statsBoolHandler(statsController sender);
public delegate void takeDmgHandler(statsController sender, float arg, d_type type, bool melee);
public delegate void statsGOHandler(statsController sender, GameObject caster);

public enum statsMsg{
	loseLife,
	healLife,
	die,
	poof,
	wpnNetView,
	updateStatus,
	updateGas,
	updateSpeed,
	updateSkin,
	updateHealth,
	changeSize,
	teleport
}

public enum statsButton{
	open,
	close,
	left,
	right,
	fire,
	water,
	air,
	earth,
	gold,
	wood,
	ether,
	quicksilver,
	feat0,
	feat1,
	feat2,
	feat3,
	feat4,
	feat5,
	feat6,
	feat7
}
