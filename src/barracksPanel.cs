/// <summary>
/// The barracks: hire the shown pact for one battle, or (alt) recruit it for good.
/// </summary>
public class barracksPanel : shopPanel
{
	protected override int count()
	{
		// Pages run over the current town's pacts array; idx indexes it in show and buy.
		return worldMapTower.currentTown.barrcks.pacts.Length;
	}

	protected override void show()
	{
		barracks b = worldMapTower.currentTown.barrcks;
		pactEnum p = b.pacts[idx];
		shopName.text = b.shopName;
		itemName.text = pactDb.id[(int)p].name;
		itemText.text = "Hire for a battle: " + b.rentPrice(p) + " coins\nRecruit: " + b.hirePrice(p) + " coins\nOwned " + saveData.pactOwned[(int)p] + ", hired " + saveData.pactRented[(int)p];
	}

	protected override void buy(bool alt)
	{
		barracks b = worldMapTower.currentTown.barrcks;
		pactEnum p = b.pacts[idx];
		// If pay fails, nothing is added; alt picks the recruit price, which is ten times the hire
		// price.
		if (!pay(alt ? b.hirePrice(p) : b.rentPrice(p)))
			return;
		if (alt)
			saveData.pactOwned[(int)p]++;
		else
			saveData.pactRented[(int)p]++;
		// Saved right after the count changes, before the message is shown.
		saveData.save();
		info.text = pactDb.id[(int)p].name + " joins you.";
	}
}
