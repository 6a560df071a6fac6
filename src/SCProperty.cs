/// <summary>
/// Casting properties of a mage, changed by feats, artifacts and buffs; reset in spellcasting_script.Start.
/// </summary>
public struct SCProperty
{
	public int silenced;
	public float castingTimeFactor;
	public float saveDifficulty;
	public float cirDistance;
	public bool dualCasting;
	public bool portal;
	public bool lunaticDawn;
	public int retrace;
	public float twincastChance;
	public bool circleHealSelf;
	public bool circleHealUnit;
	public bool howlingMine1;
	public bool howlingMine2;
	public float cirRadAdd;
	public float cascadeBonus;
	public bool spellHealSelf;
	public bool spellHealUnit;
	public float drawCardTimerAdd;
	public bool uncounterable;
	public int spellFailure;
	public bool vocalize;
}
