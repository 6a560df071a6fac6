/// <summary>
/// Feats; dummySkill0..7 (one per element) come first: featPointCost charges 1 SP up to 7.
/// </summary>
public enum featEnum
{
	/// <summary>
	/// Order matters: the eight dummy skills must stay first and in element order, because
	/// dojoPanel treats any value up to dummySkill7 as a skill and uses the value itself as the
	/// saveData.skills index.
	/// </summary>
	dummySkill0, dummySkill1, dummySkill2, dummySkill3, dummySkill4, dummySkill5, dummySkill6, dummySkill7,
	/// <summary>
	/// Real feats start here; dojoPanel records each in saveData.feat once bought and refuses a
	/// second purchase.
	/// </summary>
	summonerTraining, nukerTraining, wizardTraining, eGuard, eGuard2, sTrooper, sTrooper2, bloodsucker, tirelessArmy,
	tirelessArmy2, enduringRenewal, enduringRenewal2, cavalry, worship, friendship, friendship2, loyalty, loyalty2,
	enlightenment, enlightenment2, overload, overload2, dualcasting, cascade, cascade2, quickenedSpell, lunaticDawn, retrace,
	retrace2, twincast, twincast2, battleCaster, battleCaster2, portal, healingCircle, manaMine, manaMine2, superCharging,
	superCharging2, oneForAll, speedCharging, speedCharging2, circleMastery, circleMastery2, radiate, radiate2, leyLine, leyLine2,
	fireFeat, fireFeat2, waterFeat, waterFeat2, airFeat, airFeat2, earthFeat, earthFeat2, goldFeat, goldFeat2, woodFeat, woodFeat2,
	etherFeat, etherFeat2, quicksilverFeat, quicksilverFeat2, kaderachFeat, zentusiFeat, mizrakFeat, dudorsaFeat
}
