/*
 * Routes presses on a tower-room button to its controller: Ready starts the battle coroutine, and
 * the other three button types toggle their panel through switchPanel.
 */
using UnityEngine;

public class towerRoomButton : MonoBehaviour {
	public towerRoomController controller;
	public roomButt buttonType;
	
	void OnPress (bool ispressed) {
		if(ispressed){
			UISound.play(UISoundClip.click);
			switch(buttonType){
			case roomButt.ready:
				// In multiplayer the Ready button is recolored once it is pressed.
				if(GOM.multiplayer) this.gameObject.GetComponent<UISprite>().color = new Color(76/256f,231/256f,253/256f);
				this.StartCoroutine(controller.toBattle());
				break;
			case roomButt.artifacts:
				controller.switchPanel(buttonType);
				break;
			case roomButt.pacts:
				controller.switchPanel(buttonType);
				break;
			case roomButt.spells:
				controller.switchPanel(buttonType);
				break;
			}
		}
	}
}
