using UnityEngine;

/// <summary>
/// A store button (left, right, buy): its shopButton goes to storeController on release.
/// </summary>
public class storeButton : MonoBehaviour
{
	public shopButton type;
	UISprite mySprite;

	void Start()
	{
		mySprite = GetComponent<UISprite>();
	}

	void OnPress(bool ispressed)
	{
		if (ispressed)
		{
			mySprite.color = Color.grey;
			UISound.play(UISoundClip.click);
		}
		else
		{
			mySprite.color = Color.white;
			storeController.thisCon.press(type);
		}
	}
}
