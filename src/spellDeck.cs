/// <summary>
/// One spell deck: copies chosen of each spell, indexed by (int)spellEnum.
/// </summary>
public class spellDeck
{
	public int[] spellChosen = new int[161];
}
