/// <summary>
/// The tavern: the town's quests; buy accepts the shown one.
/// </summary>
public class tavernPanel : shopPanel
{
	protected override int count()
	{
		return worldMapTower.currentTown.quests.Count;
	}

	protected override void show()
	{
		quest q = worldMapTower.currentTown.quests[idx];
		shopName.text = "Tavern (" + count() + " quests)";
		itemName.text = q.title;
		itemText.text = q.text;
	}

	protected override void buy(bool alt)
	{
		quest q = worldMapTower.currentTown.quests[idx];
		worldMapTower.currentTown.quests.RemoveAt(idx);
		q.accept();
		info.text = "Quest accepted: " + q.title;
	}
}
