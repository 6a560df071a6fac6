using UnityEngine;

/// <summary>
/// A tavern or campaign quest. Delivery and escort are done by reaching the destination town in time; the others
/// are battles at a map marker near it. Escorts and deliveries draw ambushes while carried (apply).
/// </summary>
public class quest
{
	static string[] titles = { "Delivery to ", "Escort to ", "Bandits near ", "Captives near ", "Siege of captives near ", "Nest near ", "Warlord near ", "Fort near " };
	static string[] texts = { "Deliver a parcel to {0}.", "Escort a merchant to {0}. Bandits will be after you.", "Defeat the bandits camped near {0}.", "Free the captives held near {0}.", "Break the siege holding captives near {0}.", "Wipe out the monsters nesting near {0}.", "Assassinate the warlord camped near {0}.", "Take the fort near {0}." };
	// the campaign steps that place a story battle or talk (miniMapController.addCampaignBattle, Start)
	static int[] steps = { 7, 9, 11, 13, 16, 18, 20, 22, 24, 26 };

	public questType type;
	public int challengeRating;
	public int fromTown;
	public int toTown;
	public int gold;
	public int xp;
	public int reputation;
	public int enemyID;
	public int dayLeft;
	public int campaignId;
	public string title = "";
	public string text = "";
	public mapLocation marker;

	public quest(int type, int challengeRating, int fromTown, int toTown, int gold, int xp, int reputation, int enemyID, int dayLeft, string text, int campaignId)
	{
		this.type = (questType)type;
		this.challengeRating = challengeRating;
		this.fromTown = fromTown;
		this.toTown = toTown;
		this.gold = gold;
		this.xp = xp;
		this.reputation = reputation;
		this.enemyID = enemyID;
		this.dayLeft = dayLeft;
		this.text = text;
		this.campaignId = campaignId;
	}

	// a random quest offered in the town's tavern
	public quest(miniMapTown town)
	{
		type = (questType)Random.Range(0, 8);
		challengeRating = Mathf.Max(mageList.getCR(saveData.playerLevel), town.minQuestSR);
		miniMapTown dest = town.getNeighbor();
		fromTown = town.townID;
		toTown = dest.townID;
		enemyID = mageList.getEnemyID(challengeRating);
		dayLeft = Random.Range(5, 11);
		gold = 300 * challengeRating + (type >= questType.attack ? 1000 : 200);
		xp = gold / 2;
		reputation = 1;
		title = titles[(int)type] + dest.name;
		text = string.Format(texts[(int)type], dest.name) + " " + dayLeft + " days. Reward: " + gold + " coins.";
	}

	public bool isBattle()
	{
		return type >= questType.attack;
	}

	// taken in the tavern: carried from now on, battles get their marker
	public void accept()
	{
		saveData.quests.Add(this);
		placeMarker();
		miniMapController.thisCon.refreshQuest();
	}

	public void placeMarker()
	{
		if (!isBattle())
			return;
		marker = miniMapController.thisCon.towns[toTown].createMapEvent(title, text);
		marker.mQuest = this;
	}

	public void apply()
	{
		if (type == questType.escort)
			saveData.encounterUp += 0.15f;
		if (type == questType.delivery)
			saveData.encounterUp += 0.05f;
		if (!isBattle())
			saveData.encounterDifficulty = Mathf.Max(saveData.encounterDifficulty, challengeRating);
	}

	// done: the reward, and the quest leaves the list
	public void complete()
	{
		saveData.gold += (int)(gold * saveData.coinMultiplier);
		saveData.addXp((int)(xp * saveData.xpMultiplier));
		advanceCampaign();
		remove();
	}

	// a won story battle moves the campaign to the next step that places something (the map places it when it
	// opens); a won signet battle sets its bit: town 91-94 set 32-256, Guardian 101-104 set 512-4096
	void advanceCampaign()
	{
		int i = System.Array.IndexOf(steps, campaignId);
		if (i >= 0 && i < steps.Length - 1)
			saveData.campaignProgress = steps[i + 1];
		if (campaignId > 90 && campaignId < 95)
			saveData.campaignFlag |= 32 << (campaignId - 91);
		if (campaignId > 100 && campaignId < 105)
			saveData.campaignFlag |= 512 << (campaignId - 101);
	}

	public void fail()
	{
		remove();
	}

	void remove()
	{
		saveData.quests.Remove(this);
		if (marker != null)
			Object.Destroy(marker.gameObject);
	}
}
