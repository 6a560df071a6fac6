/// <summary>
/// Damage types; the first five index statsController.dmgResist.
/// </summary>
public enum d_type
{
	physical, fire, frost, shock, arcane, none
}
