/// <summary>
/// Duel server region, cycled in order by the main menu option.
/// </summary>
public enum duelServer
{
	asia, us, eu
}
