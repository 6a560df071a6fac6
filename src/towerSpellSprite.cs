/*
 * Shows a spell's icon, its element color and a count: on the scrolling strip the count is copies
 * owned but not in the current deck, and elsewhere it is copies in the deck. A tap without
 * dragging is reported to the spellSelector found on the parent or grandparent.
 */
using UnityEngine;

public class towerSpellSprite : MonoBehaviour {
	public UISprite mySprite;
	public UILabel myLabel;
	private spellSelector selector;
	public int spellNumber;
	private bool initialized = false;
	private bool selecting = true;
	public bool scrollbar = true;
	
	void OnEnable(){
		// The first enable is skipped because Start refreshes the icon; later enables refresh
		// strip icons so their counts match the deck.
		if(initialized){
			if(scrollbar) updateSpell();
		}else initialized = true;
	}
	
	public void switchOn(bool on){
		mySprite.enabled = myLabel.enabled = collider.enabled = on;
		if(!on) spellNumber = 0;
	}
	
	void OnDrag(Vector2 delta){
		// Any drag turns the press into a scroll, so the release does not select.
		selecting = false;
	}
	
	void OnPress(bool isPressed){
		if(isPressed){
			selecting = true;
		}else{
			if(selecting) selector.clickSprite(this);
		}
	}
	void Start () {
		updateSpell();
		selector = transform.parent.GetComponent<spellSelector>();
		if(selector == null) selector = transform.parent.parent.GetComponent<spellSelector>();
	}
	
	public void shiftSpell(int shift){
		spellNumber += shift;
		// Spell numbers wrap within 1 to 160: 158 shifted by 5 becomes 3, and 2 shifted by -5
		// becomes 157.
		if(spellNumber > 160) spellNumber -= 160;
		if(spellNumber < 1) spellNumber += 160;
		updateSpell();
	}
	
	public void updateSpell(int number){
		spellNumber = number;
		updateSpell();
	}
	
	public void updateSpell(){
		mySprite.spriteName = spellMethods.spellIcon((spellEnum)spellNumber);
		mySprite.color = spellMethods.color[spellMethods.spellElement((spellEnum)spellNumber)];
		
		myLabel.text = (scrollbar)? (saveData.spellOwned[spellNumber] - saveData.deck[saveData.deckIdx].spellChosen[spellNumber]).ToString() : saveData.deck[saveData.deckIdx].spellChosen[spellNumber].ToString();
	}
	
}
