/*
 * Serves as a draggable pact icon. Pressing lifts it above nearby widgets and turns off its
 * collider. Releasing it over a towerPactSprites slot equips that pact there, counts one more use
 * as spent, and greys the icon once no uses remain. On release the icon always snaps back to its
 * starting position. The drop code and the one-argument setActive use the pactID stored by the
 * two-argument setActive.
 */
using UnityEngine;

public class towerUnitSprite : MonoBehaviour {
 
	private Transform myTrans;
	private UISprite mySprite;
	private Vector3 origPos;
	private Collider myColli;
	private UIRoot mRoot;
	
	private towerPactSprites dropTarget;
	private Collider col;
	
	private bool canMove = true;
	public event unitSpriteClicked OnClicked;
	private pactEnum pactID;
	public UILabel qtyLabel;
	
	void Awake () {
		myTrans = transform;
		origPos = myTrans.position;
		mySprite = GetComponent<UISprite>();
		myColli = collider;
		mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
		depth = mySprite.depth;
		qDepth = qtyLabel.depth;
	}
	
	void OnEnable(){
		// If the object was disabled during a press, the collider is still off; this restores it
		// and the icon's position.
		if(!myColli.enabled){
			myColli.enabled = true;
			myTrans.position = origPos;
		}
	}
	
	void OnDrag (Vector2 delta){
		if(canMove) myTrans.localPosition += (Vector3)delta * mRoot.pixelSizeAdjustment;
	}

	int depth, qDepth;
	void OnPress (bool isPressed) {
		if (!isPressed) {
			myTrans.position = origPos;
			mySprite.depth = depth;
			qtyLabel.depth = qDepth;
			if(canMove){
				// With this collider off, UICamera.lastHit holds whatever lies under the pointer
				// at release, which is how the target slot is found.
				if((col = UICamera.lastHit.collider) != null){
					dropTarget = col.gameObject.GetComponent<towerPactSprites>();
					if(dropTarget != null){
						// The slot may first refund the pact it held, and then this pact's spent
						// count rises; for example, owned 2, rented 1 and spent 2 becomes spent 3,
						// and since 3 < 3 fails the icon greys out.
						dropTarget.changeSprite(mySprite.spriteName, pactID);
						saveData.pactSpent[(int)pactID]++;
						setActive(saveData.pactSpent[(int)pactID] < saveData.pactOwned[(int)pactID] + saveData.pactRented[(int)pactID]);
					}
				}
			}
			myColli.enabled = true;
		}
		else {
			myColli.enabled = false;
			mySprite.depth = 30;
			qtyLabel.depth = 31;
			if(OnClicked != null) OnClicked(mySprite, pactID);
		}
	}
	
	public void changeSprite(string sp){
		if(mySprite == null) mySprite = GetComponent<UISprite>();
		mySprite.spriteName = sp;
	}
	public void setActive(bool on, pactEnum id){
		canMove = on;
		mySprite.color = (on)? Color.white : Color.grey;
		pactID = id;
		// Remaining uses are owned plus rented minus spent; a blank label marks an unusable icon.
		if(qtyLabel != null) qtyLabel.text = (canMove)? (saveData.pactOwned[(int)pactID] + saveData.pactRented[(int)pactID] - saveData.pactSpent[(int)pactID]).ToString() : " ";
	}
	public void setActive(bool on){
		canMove = on;
		mySprite.color = (on)? Color.white : Color.grey;
		if(qtyLabel != null) qtyLabel.text = (canMove)? (saveData.pactOwned[(int)pactID] + saveData.pactRented[(int)pactID] - saveData.pactSpent[(int)pactID]).ToString() : " ";
	}
}
