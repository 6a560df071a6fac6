/*
 * Acts as one deck slot that holds a pact and mirrors it into saveData.pactEquipped at its index.
 * Dropping a unit sprite onto the slot calls the two-argument changeSprite, which refunds and
 * reports any pact already there before storing the new one. Dragging a filled slot away and
 * releasing it clears the slot. The three-argument overload sets the slot up without touching save
 * data.
 */
using UnityEngine;

public class towerPactSprites : MonoBehaviour {
 
	private UISprite mySprite;
	private pactEnum pactID;
	private int idx;
	private Transform myTrans;
	private Vector3 origPos;
	private Collider myColli;
	private UIRoot mRoot;
	private bool canMove = false;
	public event unitSpriteClicked OnClicked;
	public event unitSpriteClicked OnRemoved;
	private int depth;
	public bool pauseMenu = false;
	
	void Awake () {
		myTrans = transform;
		origPos = myTrans.position;
		mySprite = GetComponent<UISprite>();
		myColli = collider;
		mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
		depth = mySprite.depth;
	}
	
	public void changeSprite(string sp, pactEnum id){
		// Replacing a filled slot gives back one use of the old pact and raises OnRemoved with the
		// old ID before it is overwritten.
		if(saveData.pactEquipped[idx] != pactEnum.none){
			saveData.pactSpent[(int)saveData.pactEquipped[idx]]-=1;
			if(OnRemoved != null) OnRemoved(mySprite, pactID);
		}
		mySprite.spriteName = sp;
		pactID = id;
		saveData.pactEquipped[idx] = pactID;
	}
	
	public void changeSprite(string sp, pactEnum id, int i){
		if(mySprite == null) mySprite = GetComponent<UISprite>();
		mySprite.spriteName = sp;
		pactID = id;
		idx = i;
	}
	
	void OnDrag (Vector2 delta){
		if(canMove && !pauseMenu) myTrans.localPosition += (Vector3)delta * mRoot.pixelSizeAdjustment;
	}
	
	void OnPress (bool isPressed) {
		if (isPressed) {
			myColli.enabled = false;
			mySprite.depth = 30;
			// Empty slots cannot be dragged.
			canMove = (pactID == pactEnum.none)? false: true;
			if(OnClicked != null) OnClicked(mySprite, pactID);
		}
		else {
			mySprite.depth = depth;
			// A release farther than about 0.32 world units from the start (squared distance 0.1)
			// clears the slot; a smaller move counts as a tap.
			if((myTrans.position - origPos).sqrMagnitude > 0.1f){
				changeSprite("unknown", pactEnum.none);
			}
			myTrans.position = origPos;
			myColli.enabled = true;
		}
}
}
