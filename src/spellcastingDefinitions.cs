/*
 * Declares the spellcastingAction enum, grouped by its comments, and summonHandler, a void
 * delegate taking two ints.
 */
using UnityEngine;

public enum spellcastingAction{
	// P1 animations
	beginPlaceManaCircle,
	placeManaCircle,
	addStelae,
	finishPlaceManaCircle,
	updateMana,
	// P2 propositions
	p2RequestSummon,
	p2Text,
	summonP2Unit,
	summonP1Unit,
	p2TargetSelect,
	// P1 decisions
	pactBoost,
	spellBoost,
	p2RequestCastSpell,
	p2RequestCancelSpell,
	startSpellTrail,
	endSpellTrail,
	refuseP2Spell,
	// Client synchronization
	startCasting,
	refillDraw,
	cantrip,
	updateSpElemPower,
	updateCastTime,
	updateAddMPCost,
	updateBloodMagic,
	updateSpellRecharge,
	updateDrawTimer,
	gainCard,
	loseCard,
	finishGFX
}

public delegate void summonHandler(int i, int j);
