// Campaign jobs (issue 14): the story steps and the signet bits, run through the start's scenes and its typed
// commands. The taps are the screen points of the start's map camera.
using UnityEngine;
using Xunit;
using static TestGame;

public class CampaignTests
{
	const string Leave = "Town/townUI(Clone)/HUD/LeaveButton";

	// the open event accepted, Ready, the enemy tower falls, back on the map
	internal static void win()
	{
		press("UI/EventPlane/Accept");
		wait(2);
		press("TowerRoom/ReadyButton");
		wait(6);
		tracker_gui.unitStats[40].take_damage(d_type.physical, 100000f);
		wait(7);
	}

	[Fact]
	public void BlackhallBringsTheFirstStoryBattleWinningItTheNext()
	{
		newCharacter();
		press("Menu/TutorialPanel/Skip");
		wait(0.1f);
		saveData.encounterRate = 0;
		for (int i = 0; i < 12; i++)
			press("UI/Dialogue");	// the wake-up talk
		Cmd("tap 494.5 235.3");	// Korshire
		wait(7);
		press(Leave);
		Cmd("tap 536.1 235.3");	// Blackhall
		wait(7);
		press(Leave);
		Cmd("tap 529.7 237.2");	// its marker
		wait(10);
		Assert.Contains("UI/EventPlane/Title: Orc at Blackhall", show());
		win();
		Assert.Equal(9, saveData.campaignProgress);
		Assert.Equal("Orc at Oldisle", Object.FindObjectOfType<mapLocation>().questTitle);
	}

	[Fact]
	public void IceCryptWonBringsTiamat()
	{
		newCharacter();
		saveData.campaignProgress = 27;	// a save at progress 27, the tower next to Ice Crypt
		saveData.towerV3 = MapScenes.townPosition(54);
		saveData.save();
		press("Menu/Play");
		saveData.encounterRate = 0;
		Cmd("tap 619.2 484.7");	// Ice Crypt
		wait(7);
		Assert.Contains("UI/EventPlane/Title: Ice Crypt", show());
		win();
		Assert.Equal("Tiamat", Object.FindObjectOfType<mapLocation>().questTitle);
		saveData.campaignFlag = 0;
		Assert.True(saveData.load());
		Cmd("tap 619.2 484.7");
		Assert.Contains("UI/AlertPanel/Text: \"Go die to Tiamat. Don't just fool around here.\"", show());
	}
}
