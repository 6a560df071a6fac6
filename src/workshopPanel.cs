/// <summary>
/// The artifact workshop: buy the shown artifact into the player's artifacts.
/// </summary>
public class workshopPanel : shopPanel
{
	/// <summary>
	/// The number of items to browse is the stock size of the artifact shop in the town the tower
	/// last entered.
	/// </summary>
	protected override int count()
	{
		return worldMapTower.currentTown.artiShop.stock.Count;
	}

	protected override void show()
	{
		artifactShop s = worldMapTower.currentTown.artiShop;
		shopName.text = s.shopName;
		itemName.text = s.stock[idx].name;
		itemText.text = artifactPanel.describe(s.stock[idx]) + "Price: " + s.prices[idx] + " coins";
	}

	protected override void buy(bool alt)
	{
		artifactShop s = worldMapTower.currentTown.artiShop;
		// If pay fails, nothing changes: the artifact stays in stock at its price.
		if (!pay(s.prices[idx]))
			return;
		// The message is built before the removal because afterwards idx points at the next
		// artifact.
		saveData.artifacts.Add(s.stock[idx]);
		info.text = "You bought " + s.stock[idx].name + ".";
		// stock and prices are parallel lists, so both lose the same index to keep each remaining
		// price beside its artifact.
		s.stock.RemoveAt(idx);
		s.prices.RemoveAt(idx);
		// The purchase and the shrunken stock are saved straight away.
		saveData.save();
	}
}
