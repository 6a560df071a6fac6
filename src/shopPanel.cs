using UnityEngine;

/// <summary>
/// A browsing panel (town buildings, tower-room artifacts): left/right step through the items, buy acts on the
/// shown one (alt: the second action, e.g. recruit instead of hire).
/// </summary>
public class shopPanel : MonoBehaviour
{
	public UILabel shopName;
	public UILabel itemName;
	public UILabel itemText;
	public UILabel info;
	protected int idx;

	void OnEnable()
	{
		idx = 0;
		info.text = "";
		refresh();
	}

	public void press(shopButton b, bool alt)
	{
		if (count() == 0)
			return;
		if (b == shopButton.left)
			idx = (idx + count() - 1) % count();
		if (b == shopButton.right)
			idx = (idx + 1) % count();
		if (b == shopButton.buy)
			buy(alt);
		refresh();
	}

	void refresh()
	{
		if (idx >= count())
			idx = 0;
		itemName.text = itemText.text = "";
		if (count() > 0)
			show();
	}

	protected virtual int count()
	{
		return 0;
	}

	protected virtual void show()
	{
	}

	protected virtual void buy(bool alt)
	{
	}

	protected bool pay(int price)
	{
		if (price > saveData.gold)
		{
			info.text = "You can't afford this.";
			return false;
		}
		saveData.gold -= price;
		townController.thisCon.updateCoin();
		return true;
	}
}
