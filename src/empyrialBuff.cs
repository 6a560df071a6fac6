using UnityEngine;

// Ethereal Armor: +X&atk and +X&def, X = 2 times the charged spells in the summoner's hand
public class empyrialBuff : buff_script
{
	public void setup(float mult, float dura, float mana, spellEnum spell, IBuffEvent ss)
	{
		statsController target = GetComponent<statsController>();
		statsController mage = tracker_gui.unitStats[target.faction*40+5];
		float x = mage != null && mage.spcasting != null ? 2*mage.spcasting.cardCount()*100*mult : 0;
		if (x > 0) gameObject.AddComponent<XXBuff>().setup(x, x, dura, mana, spell, ss);
		Destroy(this);
	}
}
