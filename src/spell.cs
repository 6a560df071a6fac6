/// <summary>
/// A card in a mage's hand. casting_time -1 means the slot is empty.
/// </summary>
public struct spell
{
	public spellEnum id;
	public int element;
	public float casting_time;
	public float mp;
	public float cooldown;
}
