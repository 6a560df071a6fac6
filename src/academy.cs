using UnityEngine;

//Shop behaviour: teaches random spells of its elements, chance of rarer spells depends on rarity
public class academy : MonoBehaviour {
	public string shopName;
	
	//Gear quality levels
	public spellRarityEnum rank;
	public int[] elements;
	
	//Query a spell to learn, skipping maxed ones
	public spellEnum spellLearnt(spellRarityEnum rarity) {
		//Check until validated spell -> all new spell up to epic are maxed
		for (int i = 0; i <= (int)rarity; i++) {
			spellEnum tag = randomSpell(rarity);
			if (saveData.spellOwned[(int)tag] < 4)
				return tag;
		}
		return spellEnum.none;
	}
	
	//Choose a random spell + element in table
	private spellEnum randomSpell(spellRarityEnum rarity) {
		// Tiers are rolled from the highest down, and a missed roll falls through to the next. In
		// an epic shop, rare comes up 0.9*0.15 = 13.5% of the time.
		if ((int)rarity >= (int)spellRarityEnum.mythic &&
			Random.value < 0.1f) return spellLibrary.mythic[
			elements[Random.Range(0, elements.Length)],Random.Range(0, 2)];
		if ((int)rarity >= (int)spellRarityEnum.rare &&
			Random.value < 0.15f) return spellLibrary.rare[
			elements[Random.Range(0, elements.Length)],Random.Range(0, 5)];
		if ((int)rarity >= (int)spellRarityEnum.uncommon &&
			Random.value < 0.35f) return spellLibrary.uncommon[
			elements[Random.Range(0, elements.Length)],Random.Range(0, 7)];
		
		return spellLibrary.common[
			elements[Random.Range(0, elements.Length)],Random.Range(0, 6)];
	}
}
