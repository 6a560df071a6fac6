using UnityEngine;

/// <summary>
/// A town's barracks: the pacts it offers, hired for one battle or recruited for good, at today's prices.
/// </summary>
public class barracks : MonoBehaviour
{
	public string shopName;
	public pactEnum[] pacts;
	float priceFactor = 1f;

	public void refreshShop()
	{
		priceFactor = 0.8f + 0.4f * miniMapController.dateRandom();
	}

	public int rentPrice(pactEnum p)
	{
		return Mathf.RoundToInt(pactDb.id[(int)p].mp * 10f * priceFactor);
	}

	public int hirePrice(pactEnum p)
	{
		return rentPrice(p) * 10;
	}
}
