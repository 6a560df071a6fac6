using UnityEngine;

/// <summary>
/// Dialogue box: shows one line at a time (portrait, speaker, text), a press shows the next, and after the last it
/// hides and tells its owner (a dialogueCallback). Press-driven, so it works while Time.timeScale is 0.
/// </summary>
public class dialogueGUI : MonoBehaviour
{
	public MonoBehaviour owner;
	public UISprite portrait;
	public UILabel speaker;
	public UILabel text;
	public GameObject blocker;	// full-screen catcher behind the box; off in tutorial mode so the highlighted button stays tappable
	bool tutorial;
	dialogue[] lines;
	int idx;

	public void switchToTutorialMode()
	{
		tutorial = true;
	}

	public void diag(dialogue d)
	{
		diag(new dialogue[] { d });
	}

	public void diag(dialogue[] d)
	{
		lines = d;
		idx = 0;
		gameObject.SetActive(true);
		blocker.SetActive(!tutorial);
		show();
	}

	void show()
	{
		portrait.enabled = lines[idx].portrait != "none";
		portrait.spriteName = lines[idx].portrait;
		speaker.text = lines[idx].speaker;
		text.text = lines[idx].text;
	}

	void OnPress(bool isPressed)
	{
		if (isPressed)
			return;
		idx++;
		if (idx < lines.Length)
		{
			show();
			return;
		}
		gameObject.SetActive(false);
		blocker.SetActive(false);
		((dialogueCallback)owner).dialogueFinished();
	}
}
