/// <summary>
/// Mana rules of a mage: regen stops while manaHosed > 0; discounts on spells and pacts.
/// </summary>
public struct ManaAdjustment
{
	public int manaHosed;
	public float manaRegenFactor;
	public float cirManaRate;
	public float additionalManaCost;
	public float beastDiscount;
	public int bloodMagic;
	public int spellDiscount;
	public int pactDiscount;
}
