using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A town's artifact workshop: three artifacts of its rarity, rolled anew each day.
/// </summary>
public class artifactShop : MonoBehaviour
{
	public string shopName;
	public int rarity;
	public List<artifact> stock = new List<artifact>();
	public List<int> prices = new List<int>();

	public void refreshShop()
	{
		miniMapController.dateRandom();	// seeds the rolls with the date: the same stock all day
		stock.Clear();
		prices.Clear();
		for (int i = 0; i < 3; i++)
		{
			artifact a = new artifact();
			int n = 1 + Random.Range(0, rarity + 1);
			float price = 0;
			for (int k = 0; k < n; k++)
			{
				a.ability.Add(new artifactAbility((artiAbilityType)Random.Range((int)artiAbilityType.resistPhysical, (int)artiAbilityType.fameBonus + 1), rarity));
				price += 200f + 100f * a.ability[k].arg;
			}
			a.name = a.ability[0].getPrefix() + "Talisman" + (n > 1 ? a.ability[n - 1].getSuffix() : "");
			stock.Add(a);
			prices.Add(Mathf.RoundToInt(price * (rarity + 1)));
		}
	}
}
