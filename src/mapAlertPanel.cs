using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The map's message box: queued alerts (a press closes each) and dialogues (through its dialogueGUI). alerting is
/// true while one is up, which blocks map input. The story dialogues of progress 4 and 26 advance the campaign.
/// </summary>
public class mapAlertPanel : MonoBehaviour, dialogueCallback
{
	public static mapAlertPanel thisPanel;
	public static bool alerting;
	public UILabel alertText;
	public dialogueGUI diagBox;
	Queue<string> alerts = new Queue<string>();

	void Awake()
	{
		thisPanel = this;
		alerting = false;
	}

	public static void diag(dialogue[] d)
	{
		alerting = true;
		thisPanel.diagBox.diag(d);
	}

	public static void pushAlert(string txt)
	{
		thisPanel.alerts.Enqueue(txt);
		if (!alerting)
			thisPanel.next();
	}

	void next()
	{
		alerting = alerts.Count > 0;
		alertText.gameObject.SetActive(alerting);
		if (alerting)
			alertText.text = alerts.Dequeue();
	}

	// a press on the alert closes it
	void OnPress(bool isPressed)
	{
		if (!isPressed && alertText.gameObject.activeSelf)
			next();
	}

	public void dialogueFinished()
	{
		if (saveData.campaignProgress == 4 || saveData.campaignProgress == 26)
		{
			saveData.campaignProgress++;
			miniMapController.addCampaignBattle(saveData.campaignProgress, saveData.campaignFlag);
			saveData.save();
		}
		next();
	}
}
