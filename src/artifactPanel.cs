/// <summary>
/// The tower room's artifacts panel: browse the player's artifacts; buy equips the shown one into a free slot of
/// saveData.equippedArti, or takes it off when it is equipped.
/// </summary>
public class artifactPanel : shopPanel
{
	public static string describe(artifact a)
	{
		string s = "";
		for (int k = 0; k < a.ability.Count; k++)
			s += a.ability[k].getDescription() + "\n";
		return s;
	}

	protected override int count()
	{
		return saveData.artifacts.Count;
	}

	protected override void show()
	{
		artifact a = saveData.artifacts[idx];
		int n = 0;
		for (int i = 0; i < 6; i++)
		{
			if (saveData.equippedArti[i] != null)
				n++;
		}
		shopName.text = "Artifacts (" + n + "/6 equipped)";
		itemName.text = a.name;
		itemText.text = describe(a) + (slot(a) >= 0 ? "Equipped" : "Not equipped");
	}

	int slot(artifact a)
	{
		return System.Array.IndexOf(saveData.equippedArti, a);
	}

	protected override void buy(bool alt)
	{
		artifact a = saveData.artifacts[idx];
		int i = slot(a);
		if (i >= 0)
		{
			saveData.equippedArti[i] = null;
			info.text = a.name + " taken off.";
			return;
		}
		i = System.Array.IndexOf(saveData.equippedArti, null);
		if (i < 0)
		{
			info.text = "All six artifact slots are full.";
			return;
		}
		saveData.equippedArti[i] = a;
		info.text = a.name + " equipped.";
	}
}
