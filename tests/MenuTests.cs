// Main menu jobs (issues 2 and 3), run through the start's "mainMenu" scene and its typed commands.
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Expected save-slot label for a wizard made by create without a name. The fields are name,
	/// class, level 1, 0 XP, 1000 coin and the first year, month and day. They are joined by a
	/// literal backslash-n, because "\\n" in C# source is two characters. Other tests swap "Mage"
	/// for the typed name with Replace.
	/// </summary>
	const string Mage = "[DAA520]Mage[-]\\nWizard\\nLevel 1\\nXP: 0\\nCoin: 1000\\n\\nYear 1\\nMonth 1\\nDay 1";

	/// <summary>
	/// A missing object counts as inactive, so the same check serves for objects that are hidden
	/// and objects that do not exist. activeInHierarchy is also false when a parent is inactive.
	/// </summary>
	static bool active(string path)
	{
		GameObject go = EngineHost.FindByPath(path);
		return go != null && go.activeInHierarchy;
	}

	// a new wizard named Mage (or the name typed), water start, in the given slot.
	static string create(int slot, string name = null)
	{
		// Every call starts a fresh program on a new save file. Passing the returned path to
		// TestGame.Start later reopens that save, as a restart.
		string file = TestGame.Start();
		TestGame.Cmd("press Menu/SaveSlots/Slot" + slot);
		// Pressing the name button on an empty slot opens the NewCharacter panel. If no name is
		// typed, the default Mage is kept, which is what the Mage constant expects.
		TestGame.Cmd("press Menu/Name");
		if (name != null)
			TestGame.Cmd("type Menu/NewCharacter/Name " + name);
		TestGame.Cmd("press Menu/NewCharacter/Water");
		TestGame.Cmd("press Menu/NewCharacter/Create");
		return file;
	}

	[Fact]
	public void EmptySlotsListedAndSelectHidesPanel()
	{
		TestGame.Start();
		string show = TestGame.Cmd("show");
		// Slots 0 to 2 must all read as empty and show no delete button.
		for (int i = 0; i < 3; i++)
		{
			Assert.Contains("Menu/SaveSlots/Slot" + i + "/Label: - Empty Slot -", show);
			Assert.False(active("Menu/SaveSlots/Delete" + i));
		}
		TestGame.Cmd("press Menu/SaveSlots/Slot1");
		// Choosing a slot records its index in saveData.saveSlot as well as hiding the slot list.
		Assert.Equal(1, saveData.saveSlot);
		Assert.False(active("Menu/SaveSlots"));
		Assert.Contains("Menu/Name/Label: New Character", TestGame.Cmd("show"));
	}

	[Fact]
	public void CreatedCharacterListedAfterRestart()
	{
		string file = create(2, "Rowan");
		Assert.True(active("Menu/TutorialPanel/Page1"));
		// Restarting on the same file means the label below can only come from what was saved, not
		// from state held in memory.
		TestGame.Start(file);
		string show = TestGame.Cmd("show");
		Assert.Contains("Menu/SaveSlots/Slot2/Label: " + Mage.Replace("Mage", "Rowan"), show);
		Assert.Contains("Menu/SaveSlots/Slot0/Label: - Empty Slot -", show);
		Assert.Contains("Menu/Name/Label: Rowan", show);
		Assert.True(active("Menu/SaveSlots/Delete2"));
	}

	[Fact]
	public void DeleteCancelKeepsConfirmEmpties()
	{
		TestGame.Start(create(0));
		TestGame.Cmd("press Menu/SaveSlots/Delete0");
		Assert.True(active("Menu/SaveSlots/DeletePanel"));
		TestGame.Cmd("press Menu/SaveSlots/DeletePanel/Cancel");
		Assert.False(active("Menu/SaveSlots/DeletePanel"));
		// After Cancel, the character in slot 0 is still listed.
		Assert.Contains("Slot0/Label: " + Mage, TestGame.Cmd("show"));
		TestGame.Cmd("press Menu/SaveSlots/Delete0");
		TestGame.Cmd("press Menu/SaveSlots/DeletePanel/Confirm");
		Assert.Contains("Slot0/Label: - Empty Slot -", TestGame.Cmd("show"));
		Assert.False(active("Menu/SaveSlots/Delete0"));
		// Once the slot is emptied, the name button goes back to offering a new character.
		Assert.Contains("Menu/Name/Label: New Character", TestGame.Cmd("show"));
	}

	[Fact]
	public void TamperedSlotFallsBackToBackupOrEmpty()
	{
		string file = create(0);
		TestGame.Start(file);	// a good read keeps the backup
		// Replace changes every "1000" in slot 0's saved text, so the stored data no longer
		// matches itself. The next start must reject it and fall back to the backup written by the
		// good read.
		PlayerPrefs.SetString("0", PlayerPrefs.GetString("0").Replace("1000", "999999"));
		PlayerPrefs.Save();
		TestGame.Start(file);
		// The label still shows 1000 coin, so it was read from the backup.
		Assert.Contains("Slot0/Label: " + Mage, TestGame.Cmd("show"));
		PlayerPrefs.SetString("0", PlayerPrefs.GetString("0").Replace("1000", "999999"));
		// Copying the altered text over the "0b" backup leaves no good copy, so the slot must read
		// as empty.
		PlayerPrefs.SetString("0b", PlayerPrefs.GetString("0"));
		PlayerPrefs.Save();
		TestGame.Start(file);
		Assert.Contains("Slot0/Label: - Empty Slot -", TestGame.Cmd("show"));
	}

	[Fact]
	public void StoreShowsPriceAndPurchaseEndsUnpaid()
	{
		TestGame.Start();
		TestGame.Cmd("press Menu/Store");
		string show = TestGame.Cmd("show");
		Assert.Contains("Menu/StorePanel/Item: Nuker class", show);
		// The expected price is whatever iapController reports for the "class.nuker" product.
		Assert.Contains("Menu/StorePanel/Price: " + iapController.getPrice("class.nuker"), show);
		Assert.DoesNotContain("Price: error", show);	// the billing stand-in gave the details
		Assert.True(iapController.iapInit);	// so Buy reaches it
		TestGame.Cmd("press Menu/StorePanel/Buy");
		TestGame.Cmd("wait 1");
		Assert.False(active("Menu/StorePanel/Loading"));
		// After the purchase ends and Loading is hidden, saveData.nszmd is still 0.
		Assert.Equal(0, saveData.nszmd);
		// Right steps to the store's next item.
		TestGame.Cmd("press Menu/StorePanel/Right");
		Assert.Contains("Menu/StorePanel/Item: Summoner class", TestGame.Cmd("show"));
	}

	[Fact]
	public void PaidClassesRefusedWithoutPurchase()
	{
		TestGame.Start();
		TestGame.Cmd("press Menu/SaveSlots/Slot0");
		TestGame.Cmd("press Menu/Name");
		TestGame.Cmd("press Menu/NewCharacter/Nuker");
		Assert.Contains("Nuker is locked", TestGame.Cmd("show"));
		TestGame.Cmd("press Menu/NewCharacter/Summoner");
		Assert.Contains("Summoner is locked", TestGame.Cmd("show"));
		TestGame.Cmd("press Menu/NewCharacter/Create");
		// The refused class choices leave the character as a Wizard.
		Assert.Equal(mageClass.Wizard, saveData.playerClass);
	}

	[Fact]
	public void PlayLoadsWorldMapWithSlotState()
	{
		string file = create(1);
		// Skipping the tutorial leaves the menu entirely.
		TestGame.Cmd("press Menu/TutorialPanel/Skip");
		Assert.False(active("Menu"));
		TestGame.Start(file);
		// Clearing the name in memory means the assertion below only passes if Play reloads it
		// from slot 1's save.
		saveData.playerName = "";
		TestGame.Cmd("press Menu/SaveSlots/Slot1");
		TestGame.Cmd("press Menu/Play");
		Assert.False(active("Menu"));
		Assert.NotNull(Object.FindObjectOfType<miniMapController>());
		Assert.Equal("Mage", saveData.playerName);
		Assert.Equal(4, saveData.campaignProgress);
		Assert.Equal(5, saveData.skills[1]);
	}
}
