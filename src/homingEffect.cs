/// <summary>
/// What a homing effect restores: health (0) or mana (1).
/// </summary>
public enum homingEffect
{
	healing = 0,
	manaRefill = 1
}
