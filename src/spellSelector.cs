using UnityEngine;

/// <summary>
/// The tower room's spells panel: the browser sprites (scrollbar) pick a spell, the +/- buttons add or drop one
/// copy in the active deck (at most 4 of a spell, no more than owned, 50 in the deck), the deck list shows the deck.
/// A drag on the panel scrolls the browser.
/// </summary>
public class spellSelector : MonoBehaviour
{
	public towerSpellSprite[] browser;
	public towerSpellSprite[] deckList;
	public UILabel selectedLabel;
	public UILabel deckLabel;
	public int selected;

	void Start()
	{
		refresh();
	}

	public void clickSprite(towerSpellSprite s)
	{
		selected = s.spellNumber;
		selectedLabel.text = spellMethods.spellName((spellEnum)selected);
	}

	public void addSpell(bool add)
	{
		int[] chosen = saveData.deck[saveData.deckIdx].spellChosen;
		if (add && chosen[selected] < 4 && chosen[selected] < saveData.spellOwned[selected] && total() < 50)
			chosen[selected]++;
		if (!add && chosen[selected] > 0)
			chosen[selected]--;
		refresh();
	}

	// a drag on the panel scrolls the browser one spell
	void OnDrag(Vector2 delta)
	{
		for (int i = 0; i < browser.Length; i++)
			browser[i].shiftSpell(delta.x > 0 ? -1 : 1);
	}

	int total()
	{
		int[] chosen = saveData.deck[saveData.deckIdx].spellChosen;
		int t = 0;
		for (int i = 1; i < chosen.Length; i++)
			t += chosen[i];
		return t;
	}

	void refresh()
	{
		int[] chosen = saveData.deck[saveData.deckIdx].spellChosen;
		for (int i = 0; i < browser.Length; i++)
			browser[i].updateSpell();
		int j = 0;
		for (int i = 1; i < chosen.Length && j < deckList.Length; i++)
		{
			if (chosen[i] > 0)
			{
				deckList[j].switchOn(true);
				deckList[j].updateSpell(i);
				j++;
			}
		}
		for (; j < deckList.Length; j++)
			deckList[j].switchOn(false);
		deckLabel.text = "Deck: " + total() + "/50";
	}
}
