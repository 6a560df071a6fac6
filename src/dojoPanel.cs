/// <summary>
/// The dojo: learn a feat or raise an element skill for coins and skill points.
/// </summary>
public class dojoPanel : shopPanel
{
	protected override int count()
	{
		// One entry per feat of the current town's dojo; idx in show and buy indexes this same
		// array.
		return worldMapTower.currentTown.djo.feats.Length;
	}

	protected override void show()
	{
		featEnum f = worldMapTower.currentTown.djo.feats[idx];
		shopName.text = worldMapTower.currentTown.djo.shopName;
		itemName.text = f.featName();
		itemText.text = f.featDescription() + "\n" + f.featCostText() + "\n" + f.featPrerequisiteText();
	}

	protected override void buy(bool alt)
	{
		featEnum f = worldMapTower.currentTown.djo.feats[idx];
		// The eight dummy skills come first in featEnum, so any value up to dummySkill7 is an
		// element skill: it can be bought again and raises saveData.skills at its own index, e.g.
		// dummySkill2 raises skills[2].
		bool skill = f <= featEnum.dummySkill7;
		if (!skill && saveData.feat.Contains(f))
			info.text = "You already know " + f.featName() + ".";
		else if (!f.featCanLearn())
			info.text = "You can't learn this yet. " + f.featPrerequisiteText();
		else if (f.featPointCost() > saveData.skillpoints)
			info.text = "You need more skill points.";
		else if (pay(f.featGoldCost()))
		{
			// Skill points are deducted only after pay succeeds, so a failed payment spends
			// nothing.
			saveData.skillpoints -= f.featPointCost();
			if (skill)
				saveData.skills[(int)f]++;
			else
			{
				saveData.feat.Add(f);
				f.applyWorld();
			}
			townController.thisCon.updateSP();
			saveData.save();
			info.text = "You learned " + f.featName() + ".";
		}
	}
}
