/// <summary>
/// normal is the menu/multiplayer battle; the map sets the others.
/// </summary>
public enum battleType
{
	normal, regular, siege, eradicate, assassinate
}
