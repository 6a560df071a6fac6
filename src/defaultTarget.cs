/// <summary>
/// Whom the enemy mage aims a spell at (ai_spellcasting.checkSpellTarget).
/// </summary>
public enum defaultTarget
{
	none, self, healthiestUnit, strongestUnit, hurtestUnit, hurtestUnit2, hurtestFoeUnit, furthestFoeUnit, closestFoe, closestFoeUnit,
	closestFoeNotTower, strongestFoeUnit, buffedFoe, invisFoeUnit, strongestFoeUnitNotFlyer, strongestFoeUnitOutsider,
	strongestFoeUnitFolk, strongestFoeUnitBeast, foeTowerMage
}
