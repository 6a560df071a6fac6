/// <summary>
/// What a tap on town scenery does; LOOT is the default of townLoot.
/// </summary>
public enum clickableType
{
	LOOT, TALK
}
