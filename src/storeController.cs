using UnityEngine;

/// <summary>
/// The store screen: one item at a time (left/right), its price from the billing plug-in, and a buy button.
/// </summary>
public class storeController : MonoBehaviour
{
	public static storeController thisCon;

	public UILabel itemLabel;
	public UILabel priceLabel;
	public loadingLabel loadLabel;
	public int item;

	public static string[] sku = new string[] { "class.nuker", "class.summoner", "nation.zentusi", "nation.mizrak", "nation.dudorsa", "coin.100k", "coin.500k", "coin.4200k" };
	static string[] itemName = new string[] { "Nuker class", "Summoner class", "Zentusi nation", "Mizrak nation", "Dudorsa nation", "100,000 coins", "500,000 coins", "4,200,000 coins" };

	void Awake()
	{
		thisCon = this;
	}

	void OnDestroy()
	{
		thisCon = null;
	}

	// class and nation items own purchase bits 2..32, coins none.
	bool owned(int i)
	{
		return i < 5 && (saveData.nszmd & (2 << i)) != 0;
	}

	public void refresh()
	{
		itemLabel.text = itemName[item];
		priceLabel.text = owned(item) ? "Owned" : iapController.getPrice(sku[item]);
	}

	public void press(shopButton butt)
	{
		switch (butt)
		{
		case shopButton.left:
			item = (item + sku.Length - 1) % sku.Length;
			refresh();
			break;
		case shopButton.right:
			item = (item + 1) % sku.Length;
			refresh();
			break;
		case shopButton.buy:
			if (!owned(item))
			{
				iapController.buy(sku[item]);
			}
			break;
		}
	}
}
