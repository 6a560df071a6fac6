/// <summary>
/// Unit races, in pact.race order.
/// </summary>
public enum creature_type
{
	folk, beast, enchanted, outsider
}
