using UnityEngine;

/// <summary>
/// The tower room's summons panel: the six deck slots (towerPactSprites) and the icons of the pacts the player owns
/// or has hired (towerUnitSprite, dragged onto a slot). A pact taken off a slot frees its icon again.
/// </summary>
public class pactPanel : MonoBehaviour
{
	public towerPactSprites[] slots = new towerPactSprites[6];
	public towerUnitSprite[] units;
	pactEnum[] unitIds;

	void Awake()
	{
		for (int i = 0; i < slots.Length; i++)
			slots[i].OnRemoved += removed;
	}

	void OnEnable()
	{
		for (int i = 0; i < 6; i++)
		{
			pactEnum p = saveData.pactEquipped[i];
			slots[i].changeSprite(p == pactEnum.none ? "unknown" : pactDb.id[(int)p].sprite, p, i);
		}
		unitIds = new pactEnum[units.Length];
		int j = 0;
		for (int id = 1; id < saveData.pactOwned.Length && j < units.Length; id++)
		{
			if (saveData.pactOwned[id] + saveData.pactRented[id] > 0)
			{
				unitIds[j] = (pactEnum)id;
				units[j].gameObject.SetActive(true);
				units[j].changeSprite(pactDb.id[id].sprite);
				units[j].setActive(saveData.pactSpent[id] < saveData.pactOwned[id] + saveData.pactRented[id], (pactEnum)id);
				j++;
			}
		}
		for (; j < units.Length; j++)
			units[j].gameObject.SetActive(false);
	}

	void removed(UISprite sprite, pactEnum id)
	{
		for (int j = 0; j < units.Length; j++)
		{
			if (unitIds[j] == id)
				units[j].setActive(true, id);
		}
	}
}
