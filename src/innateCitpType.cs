/// <summary>
/// Innate effect kinds; the names are in alphabetical order.
/// </summary>
public enum innateCitpType
{
	antelopeLifeGain, breakShield, cultistMPRefund, dispelInvisible, earthElemental, gasForm, leopardHaste, lightningElemental,
	manticoreFear, marshal, rangeLifeGain, treefolkEntangle, voidMageMPDrain
}
