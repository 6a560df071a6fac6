using UnityEngine;
using SimpleJSON;
using System.Collections;
using System.Text;

public class saveSlotButton : MonoBehaviour
{
	// DIFFERENT TYPES OF BUTTONS.
	public enum buttType
	{
		select,
		delete,
		confirm,
		cancel
	}

	public buttType type;
	public int slot;
	UISprite mySprite;
		
	void Start ()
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
			switch (type)
			{
			case buttType.select:
				saveSlotController.thisCon.selectSlot(slot);
				break;
			case buttType.delete:
				saveSlotController.thisCon.deleteSlot(slot);
				break;
			case buttType.confirm:
				saveSlotController.thisCon.confirmDelete(true);
				break;
			case buttType.cancel:
				saveSlotController.thisCon.confirmDelete(false);
				break;
			}
		}
	}
}

public class saveSlotController : MonoBehaviour
{	
	/// <summary>
	/// Singleton reference to this object.
	/// </summary>
	public static saveSlotController thisCon;
	/// <summary>
	/// Character names in the slots (used in-game).
	/// </summary>
	public static string[] charName = new string[3]; // open slots to save the names.
	/// <summary>
	/// Track if a slot has data in it or not.
	/// </summary>
	public static bool[] hasData = new bool[3]; // open slots to save if there's data or not.
	/// <summary>
	/// The furthest progress through the campaign in all three slots (used for quickstart mode).
	/// </summary>
	public static int furthestProgress; // for quickstart
	/// <summary>
	/// Slot text labels.
	/// </summary>
	public UILabel[] slotText = new UILabel[3]; // the text labels.
	/// <summary>
	/// The delete buttons that will be disabled and enabled dependant on different conditions.
	/// </summary>
	public GameObject[] deleteButt = new GameObject[3];
	/// <summary>
	/// The delete panel. This gets activated once you hit the delete button.
	/// </summary>
	public GameObject deletePanel;
	/// <summary>
	/// The slot to delete. Self explanatory.
	/// </summary>
	public int slotToDelete; // self explanatory, carry over the slot number to delete. (used on confirmation)
	
	/// <summary>
	/// The main character name.
	/// </summary>
	public UILabel nameLabel; // character name to show on screen.
	/// <summary>
	/// The save slot panel.
	/// </summary>
	public GameObject saveSlotPanel; // the save screen panel
	/// <summary>
	/// JSON class instance.
	/// </summary>
	JSONClass json;
	
	void Awake () // AWAKE - DO THIS FIRST.
	{
		thisCon = this;		// instance this object.
		saveData.loadOptions();
		slotText[0].text = getInfo (0);	// get the information in the save slot. (writes to slot text 1)
		slotText[1].text = getInfo (1); // save slot 2
		slotText[2].text = getInfo (2); // save slot 3
		
		if (Application.internetReachability != NetworkReachability.NotReachable) // if the device isn't connected to an internet connection, skip sending data.
		{
			StartCoroutine(login());
		}
		
		if (furthestProgress >= 4)											// if the max progress has reached 4.
		{
			PlayerPrefs.SetInt("QuickStart", 42);							// Enable quick start!
		}
		nameLabel.text = charName[saveData.saveSlot];						// set character name.
	}
	
	IEnumerator login()																// send the device id, platform and furthest progress to the server.
	{
		int p = 0; // platform:
		#if UNITY_ANDROID
		p = 2;
		#elif UNITY_IOS
		p = 1;
		#else
		p = 0; // (PC / OS X)
		#endif	
		string url = "http://games.example/tet/login.php?id="
			+ WWW.EscapeURL(SystemInfo.deviceUniqueIdentifier)
				+ "&platform=" + p.ToString()
					+ "&mq=" + furthestProgress.ToString();
		WWW lget = new WWW(url);
		yield return lget;
	}
	
	// this little bit will handle button presses in game
	public void selectSlot(int slot)
	{
		saveData.saveSlot = slot;
		nameLabel.text = charName[saveData.saveSlot];
		PlayerPrefs.SetInt("save", slot);
		saveSlotPanel.SetActive(false);
		// back to main menu
	}
	
	public void deleteSlot(int slot)
	{
		slotToDelete = slot;
		deletePanel.SetActive(true);
	}
	
	public void confirmDelete(bool confirm)
	{
		if (!confirm)
		{
			deletePanel.SetActive(false);
		}
		else
		{
			PlayerPrefs.DeleteKey(slotToDelete.ToString());
			slotText[slotToDelete].text = getInfo (slotToDelete);
			nameLabel.text = charName[saveData.saveSlot];
			deletePanel.SetActive(false);
		}
	}
	
	
	// here's the heavy part...
	string getInfo (int slot)
	{	
		// check if there's a key for the character slot passed, and if the hash exists
		if (PlayerPrefs.HasKey(slot.ToString()) && PlayerPrefs.HasKey(slot.ToString() + 'h'))
		{
			// take save data.
			string obj = PlayerPrefs.GetString(slot.ToString());
			
			// setup a string builder. (for our sanity)
			StringBuilder stb = new StringBuilder(obj);
			stb.Append(SystemInfo.deviceUniqueIdentifier);	// append the device ID to the object.
			stb.Append("<save-hash-salt>");					// append a key.
			
			// compare the md5 key of the object (using the device ID and a key) with the hash from the save slot.
			if (PlayerPrefs.GetString(slot.ToString() + 'h') == saveData.Md5Sum(stb.ToString()))
			{
				// decode JSON object.
				json = new JSONClass();
				json = (JSONClass)JSONNode.Parse(obj);
				
				stb = new StringBuilder("[DAA520]");
				stb.Append((string)json["name"]).Append("[-]\n");
				stb.Append(((mageClass)json["class"].AsInt).ToString());
				stb.Append("\nLevel ").Append((string)json["lv"]);
				stb.Append("\nXP: ").Append((string)json["xp"]);
				stb.Append("\nCoin: ").Append((string)json["gold"]);
				gameDate d = new gameDate(json["time"].AsInt);
				stb.Append("\n\nYear ").Append(d.year);
				stb.Append("\nMonth ").Append(d.month);
				stb.Append("\nDay ").Append(d.day);
				
				charName[slot] = (string)json["name"];
				hasData[slot] = true;
				deleteButt[slot].SetActive(true);
				
				// quickstart check.
				int prg = json["progress"].AsInt;
				if (prg > furthestProgress)
				{
					furthestProgress = prg;
				}
				
				// backup save
				PlayerPrefs.SetString(slot.ToString() + 'b', PlayerPrefs.GetString(slot.ToString()));
				PlayerPrefs.SetString(slot.ToString() + 'k', PlayerPrefs.GetString(slot.ToString() + 'h'));
				
				return stb.ToString();
			}
			else if (PlayerPrefs.HasKey(slot.ToString() + 'b') && PlayerPrefs.HasKey(slot.ToString() + 'k')) // upon decryption failure, check for backup save.
			{
				obj = PlayerPrefs.GetString(slot.ToString() + 'b');
				stb = new StringBuilder(obj);
				stb.Append(SystemInfo.deviceUniqueIdentifier);	// append the device ID to the object.
				stb.Append("<save-hash-salt>");					// append a key.
				if (PlayerPrefs.GetString(slot.ToString() + 'k') == saveData.Md5Sum(stb.ToString())) // same thing again. (no need to check for double back up saves)
				{
					// decode JSON object.
					json = new JSONClass();
					json = (JSONClass)JSONNode.Parse(obj);
					
					stb = new StringBuilder("[DAA520]");
					stb.Append((string)json["name"]).Append("[-]\n");
					stb.Append(((mageClass)json["class"].AsInt).ToString());
					stb.Append("\nLevel ").Append((string)json["lv"]);
					stb.Append("\nXP: ").Append((string)json["xp"]);
					stb.Append("\nCoin: ").Append((string)json["gold"]);
					gameDate d = new gameDate(json["time"].AsInt);
					stb.Append("\n\nYear ").Append(d.year);
					stb.Append("\nMonth ").Append(d.month);
					stb.Append("\nDay ").Append(d.day);
					
					charName[slot] = (string)json["name"];
					hasData[slot] = true;
					deleteButt[slot].SetActive(true);
					
					// quickstart check.
					int prg = json["progress"].AsInt;
					if (prg > furthestProgress)
					{
						furthestProgress = prg;
					}
					
					// restore back up...
					PlayerPrefs.SetString(slot.ToString(), PlayerPrefs.GetString(slot.ToString() + 'b'));
					PlayerPrefs.SetString(slot.ToString() + 'h', PlayerPrefs.GetString(slot.ToString() + 'k'));
					
					return stb.ToString();
				}
			}			
		}
		charName[slot] = "New Character"; // empty slot. disable delete button.
		hasData[slot] = false;
		deleteButt[slot].SetActive(false);
		return "- Empty Slot -";
	}
}
