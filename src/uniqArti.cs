/*
 * Declares uniqArti, an enum whose comments split it into signets, from akashanLotus to
 * signetQuicksilver, and item effects.
 */
using UnityEngine;

public enum uniqArti{
	// Signets
	akashanLotus,
	signetFire,
	signetWater,
	signetAir,
	signetEarth,
	signetGold,
	signetWood,
	signetAether,
	signetQuicksilver,

	// Item effects
	pacifism,
	slowMoBubble,
	fastMoBubble,
	berserkAura,
	beastFriend,
	lureBait,
	shieldBreaker,
	magResist,
	shareTowerLife,
	shielded,
	cannotBeCountered,
	mephisto,
	vocalize,
	oriflamme,
	signet
}
