/*
 * Holds the player's state in static fields and moves it to and from PlayerPrefs. Device options
 * and purchase counts go under fixed keys. The character goes as one JSON string per save slot
 * plus an MD5 check string. newCharacter resets every character field and saves. load parses the
 * slot back, rebuilds pactSpent from the equipped pacts and reruns applyBonuses. readyBattle fills
 * currentBattle's enemy side from mageList. playerData packs fields in the order playerStats
 * unpacks them.
 */
using UnityEngine;
using SimpleJSON;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The player's whole state: the chosen slot's character, the device-wide purchases and the battle being set up.
/// </summary>
public static class saveData
{
	// DEVICE
	public static int saveSlot;
	public static duelServer server = duelServer.asia;
	public static int nszmd;							// purchase bits (1 << mageClass for classes, 8/16/32 nations)
	public static int[] dct = new int[3];				// coin packs consumed
	public static int[] dctap = new int[3];			// coin packs paid out
	public static bool menuMode;

	// CHARACTER
	public static string playerName = "New Character";
	public static mageClass playerClass;
	public static string playerModel = "playerMage";
	public static string playerSprite = "player";
	public static int playerLevel = 1;
	public static int xp;
	public static int gold;
	public static int time;
	public static int campaignProgress;
	public static int campaignFlag;
	public static int skillpoints;
	public static int[] skills = new int[8];
	public static List<featEnum> feat = new List<featEnum>();
	/// <summary>
	/// The sizes 161 and 105 are repeated in newCharacter, in load and in spellDeck; they must
	/// agree, as decks and pacts are indexed by the enum value.
	/// </summary>
	public static int[] spellOwned = new int[161];
	public static int[] pactOwned = new int[105];
	public static int[] pactRented = new int[105];
	/// <summary>
	/// Not saved: load rebuilds it by counting the equipped slots, and pactPanel compares it
	/// against owned plus rented.
	/// </summary>
	public static int[] pactSpent = new int[105];
	public static pactEnum[] pactEquipped = new pactEnum[6];
	public static spellDeck[] deck = new spellDeck[] { new spellDeck(), new spellDeck(), new spellDeck() };
	public static int deckIdx;
	public static artifact[] equippedArti = new artifact[6];
	public static List<artifact> artifacts = new List<artifact>();
	public static List<quest> quests = new List<quest>();
	public static Vector3 towerV3;
	public static miniMapTown towerLocation;
	public static bool wentIntoBattle;

	// BONUSES (rebuilt on load)
	public static float xpMultiplier = 1f;
	public static float coinMultiplier = 1f;
	public static float fameMultiplier = 1f;
	public static float featBonus;
	public static float healthBonus;
	public static float[] resistBonus = new float[5];

	// MAP
	public static float encounterRate = 0.1f;
	public static float encounterUp;
	public static int encounterDifficulty;

	// BATTLE
	public static battleData currentBattle = new battleData();
	public static quest currentBattleQuest;

	/// <summary>
	/// Indexed by element 0 to 7; element_txt_article pairs with it by index, "an " before a vowel.
	/// </summary>
	public static string[] element_txt = new string[] { "fire", "water", "air", "earth", "gold", "wood", "ether", "quicksilver" };
	public static string[] element_txt_article = new string[] { "a ", "a ", "an ", "an ", "a ", "a ", "an ", "a " };

	public static string Md5Sum(string s)
	{
		// Two lowercase hex digits per byte, so the 16-byte hash gives a 32-character string.
		byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(s));
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			sb.Append(hash[i].ToString("x2"));
		}
		return sb.ToString();
	}

	// device options and purchases.
	public static void loadOptions()
	{
		// dctap is not read here; it lives in each character's save.
		saveSlot = PlayerPrefs.GetInt("save", 0);
		server = (duelServer)PlayerPrefs.GetInt("server", 0);
		nszmd = PlayerPrefs.GetInt("nszmd", 0);
		for (int i = 0; i < 3; i++)
		{
			dct[i] = PlayerPrefs.GetInt("dct" + i, 0);
		}
	}

	public static void saveOptions()
	{
		PlayerPrefs.SetInt("server", (int)server);
		PlayerPrefs.Save();
	}

	// keep the purchases device-wide.
	public static void snsz()
	{
		PlayerPrefs.SetInt("nszmd", nszmd);
		for (int i = 0; i < 3; i++)
		{
			PlayerPrefs.SetInt("dct" + i, dct[i]);
		}
		PlayerPrefs.Save();
	}

	// a fresh character in the current slot.
	public static void newCharacter(string name, mageClass cls, int element)
	{
		playerName = name;
		playerClass = cls;
		playerLevel = 1;
		xp = 0;
		gold = 1000;
		time = 0;
		campaignProgress = 0;
		campaignFlag = 0;
		skillpoints = 5;	// the Speedcharging the wake-up tips advise
		skills = new int[8];
		skills[element] = 5;
		feat = new List<featEnum>();
		spellOwned = new int[161];
		pactOwned = new int[105];
		pactRented = new int[105];
		pactSpent = new int[105];
		pactEquipped = new pactEnum[6];
		deck = new spellDeck[] { new spellDeck(), new spellDeck(), new spellDeck() };
		deckIdx = 0;
		equippedArti = new artifact[6];
		artifacts = new List<artifact>();
		artifact vault = new artifact();	// the start element's mana vault, equipped
		// Capitalizes the element name: element 0 gives "Fire Mana Vault".
		vault.name = char.ToUpper(element_txt[element][0]) + element_txt[element].Substring(1) + " Mana Vault";
		// The ability type is the element index cast to artiAbilityType, with argument 100.
		vault.ability.Add(new artifactAbility((artiAbilityType)element, 100f));
		equippedArti[0] = vault;
		quests = new List<quest>();
		towerV3 = Vector3.zero;
		dctap = (int[])dct.Clone();	// packs bought before this character were paid out to another
		save();
	}

	// XP earned: a level each time XP reaches 500 * level * (level + 1), 5 skill points a level.
	public static void addXp(int x)
	{
		xp += x;
		// XP is a running total, not reset per level: at level 1 with 900 XP, adding 2500 gives
		// 3400, which passes 1000 and 3000 but not 6000, so the result is level 3 with 10 more
		// points.
		while (xp >= 500 * playerLevel * (playerLevel + 1))
		{
			playerLevel++;
			skillpoints += 5;
		}
	}

	public static void save()
	{
		JSONClass json = new JSONClass();
		json["name"] = playerName;
		json["class"].AsInt = (int)playerClass;
		json["lv"].AsInt = playerLevel;
		json["xp"].AsInt = xp;
		json["gold"].AsInt = gold;
		json["time"].AsInt = time;
		json["progress"].AsInt = campaignProgress;
		json["flag"].AsInt = campaignFlag;
		json["sp"].AsInt = skillpoints;
		json["deckIdx"].AsInt = deckIdx;
		json["dctap"] = ints(dctap);
		json["skills"] = ints(skills);
		json["spells"] = ints(spellOwned);
		json["pacts"] = ints(pactOwned);
		json["rented"] = ints(pactRented);
		int[] e = new int[6];
		for (int i = 0; i < 6; i++)
		{
			e[i] = (int)pactEquipped[i];
		}
		json["equipped"] = ints(e);
		int[] f = new int[feat.Count];
		for (int i = 0; i < f.Length; i++)
		{
			f[i] = (int)feat[i];
		}
		json["feats"] = ints(f);
		JSONArray d = new JSONArray();
		for (int i = 0; i < deck.Length; i++)
		{
			d.Add(ints(deck[i].spellChosen));
		}
		json["deck"] = d;
		int[] eq = new int[6];
		for (int i = 0; i < 6; i++)
		{
			// An equipped artifact missing from the inventory is appended first, so its index
			// below points at a real entry on load.
			if (equippedArti[i] != null && !artifacts.Contains(equippedArti[i]))
			{
				artifacts.Add(equippedArti[i]);	// an equipped artifact is owned
			}
			eq[i] = artifacts.IndexOf(equippedArti[i]);	// -1 none
		}
		json["arti"] = ints(eq);
		JSONArray inv = new JSONArray();
		for (int i = 0; i < artifacts.Count; i++)
		{
			inv.Add(arti(artifacts[i]));
		}
		json["inv"] = inv;
		JSONArray qs = new JSONArray();
		for (int i = 0; i < quests.Count; i++)
		{
			quest q = quests[i];
			// Ten ints, then the title at position 10 and the text at 11; load reads the same
			// positions.
			JSONArray one = ints(new int[] { (int)q.type, q.challengeRating, q.fromTown, q.toTown, q.gold, q.xp, q.reputation, q.enemyID, q.dayLeft, q.campaignId });
			one.Add(new JSONData(q.title));
			one.Add(new JSONData(q.text));
			qs.Add(one);
		}
		json["quests"] = qs;
		JSONArray v = new JSONArray();
		v.Add(new JSONData(towerV3.x));
		v.Add(new JSONData(towerV3.y));
		v.Add(new JSONData(towerV3.z));
		json["tower"] = v;

		string obj = json.ToString();
		PlayerPrefs.SetString(saveSlot.ToString(), obj);
		// The data key is the slot number and the check key adds 'h', e.g. "2" and "2h". The hash
		// mixes in the device identifier, so a save moved to another device fails the check in
		// load.
		PlayerPrefs.SetString(saveSlot.ToString() + 'h', Md5Sum(obj + SystemInfo.deviceUniqueIdentifier + "<save-hash-salt>"));
		PlayerPrefs.Save();
	}

	// load the chosen slot (false when it is empty or its hash fails).
	public static bool load()
	{
		string obj = PlayerPrefs.GetString(saveSlot.ToString());
		// A slot never saved reads back empty, and load returns false before touching any field,
		// leaving the current state as it was.
		if (obj == "" || PlayerPrefs.GetString(saveSlot.ToString() + 'h') != Md5Sum(obj + SystemInfo.deviceUniqueIdentifier + "<save-hash-salt>"))
		{
			return false;
		}
		JSONNode json = JSONNode.Parse(obj);
		playerName = json["name"];
		playerClass = (mageClass)json["class"].AsInt;
		playerLevel = json["lv"].AsInt;
		xp = json["xp"].AsInt;
		gold = json["gold"].AsInt;
		time = json["time"].AsInt;
		campaignProgress = json["progress"].AsInt;
		campaignFlag = json["flag"].AsInt;
		skillpoints = json["sp"].AsInt;
		deckIdx = json["deckIdx"].AsInt;
		dctap = toInts(json["dctap"], 3);
		skills = toInts(json["skills"], 8);
		spellOwned = toInts(json["spells"], 161);
		pactOwned = toInts(json["pacts"], 105);
		pactRented = toInts(json["rented"], 105);
		// Each equipped slot counts once against its pact, so the same pact in two slots gives 2.
		pactSpent = new int[105];
		int[] e = toInts(json["equipped"], 6);
		for (int i = 0; i < 6; i++)
		{
			pactEquipped[i] = (pactEnum)e[i];
			pactSpent[e[i]]++;
		}
		// Index 0 is cleared so slots holding value 0 are not counted as a spent pact.
		pactSpent[0] = 0;
		feat = new List<featEnum>();
		// The feat count comes from the stored array itself, as feats have no fixed length.
		int[] f = toInts(json["feats"], json["feats"].Count);
		for (int i = 0; i < f.Length; i++)
		{
			feat.Add((featEnum)f[i]);
		}
		for (int i = 0; i < deck.Length; i++)
		{
			// Keeps the existing spellDeck objects and replaces only their arrays.
			deck[i].spellChosen = toInts(json["deck"][i], 161);
		}
		artifacts = new List<artifact>();
		for (int i = 0; i < json["inv"].Count; i++)
		{
			artifacts.Add(arti(json["inv"][i]));
		}
		equippedArti = new artifact[6];
		for (int i = 0; i < 6; i++)
		{
			int k = json["arti"][i].AsInt;
			// A negative index means an empty slot; any other value indexes the inventory read
			// just above, so inv must be loaded first.
			equippedArti[i] = k < 0 ? null : artifacts[k];
		}
		towerV3 = new Vector3(json["tower"][0].AsFloat, json["tower"][1].AsFloat, json["tower"][2].AsFloat);
		menuMode = false;	// a loaded game starts on the map
		quests = new List<quest>();
		for (int i = 0; i < json["quests"].Count; i++)
		{
			JSONNode j = json["quests"][i];
			int[] q = toInts(j, 10);
			// The text goes through the constructor but the title does not, so it is set right
			// after.
			quests.Add(new quest(q[0], q[1], q[2], q[3], q[4], q[5], q[6], q[7], q[8], j[11], q[9]));
			quests[i].title = j[10];
		}
		// Runs last, after the feats and equipped artifacts it reads are in place.
		applyBonuses();
		return true;
	}

	// the campaign-wide multipliers from feats and artifacts.
	public static void applyBonuses()
	{
		// The three multipliers start from 1, then each feat and each ability of an equipped
		// artifact applies its world effect.
		xpMultiplier = 1f;
		coinMultiplier = 1f;
		fameMultiplier = 1f;
		for (int i = 0; i < feat.Count; i++)
		{
			feat[i].applyWorld();
		}
		for (int i = 0; i < 6; i++)
		{
			if (equippedArti[i] != null)
			{
				for (int k = 0; k < equippedArti[i].ability.Count; k++)
				{
					equippedArti[i].ability[k].applyWorld();
				}
			}
		}
	}

	// what GOM sends to the opponent: skill, playerLevel, abilities, featCount, feats, unit (playerStats' order).
	public static object[] playerData()
	{
		List<artifactAbility> ab = new List<artifactAbility>();
		for (int i = 0; i < 6; i++)
		{
			if (equippedArti[i] != null)
			{
				ab.AddRange(equippedArti[i].ability);
			}
		}
		// Copies of the arrays are sent, so later edits here do not change them; the order is the
		// one the playerStats constructor casts.
		return new object[] { (int[])skills.Clone(), playerLevel, ab.ToArray(), feat.Count, feat.ToArray(), (pactEnum[])pactEquipped.Clone() };
	}

	// fill the enemy side of the battle from the mage list.
	public static void readyBattle(int enemyID, int level)
	{
		enemy e = mageList.id[enemyID];
		currentBattle.cr = level;
		currentBattle.enemyUnit = (pactEnum[])e.pacts.Clone();
		currentBattle.enemySpell = (spellEnum[])e.spells.Clone();
		currentBattle.enemyMaxMp = (float[])e.mp.Clone();
		currentBattle.enemyMpRegen = (float[])e.regen.Clone();
		currentBattle.elementalAffinity = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
		currentBattle.pactElementPower = new float[8];
		currentBattle.spellElementPower = new float[8];
		for (int i = 0; i < 8; i++)
		{
			// Both powers rise 5% per level: level 4 gives 1.2 for every element.
			currentBattle.pactElementPower[i] = currentBattle.spellElementPower[i] = 1f + 0.05f * level;
		}
		currentBattle.bootFirst = new int[] { 0, 1, 6, 7 };
		currentBattle.bootSecond = new int[] { 2, 3, 8, 9 };
		currentBattle.bootThird = new int[] { 4, 5, 10 };
		// Reads currentBattle.type, so the caller must set the battle type before this runs; a
		// siege has no enemy mage.
		currentBattle.enemyMagePrefab = currentBattle.type == battleType.siege ? null : (GameObject)Resources.Load(e.mage);
		currentBattle.enemyLeaderPrefab = (GameObject)Resources.Load(e.leader);
		currentBattle.enemyTowerPrefab = (GameObject)Resources.Load(e.tower);
		// Level 4 gives 1300 enemy life and 1950 tower life.
		currentBattle.enemyHP = 900f + 100f * level;
		currentBattle.enemyTowerHP = 1350f + 150f * level;
	}

	// an artifact as [name, [type, arg]...].
	static JSONArray arti(artifact a)
	{
		JSONArray j = new JSONArray();
		j.Add(new JSONData(a.name));
		for (int k = 0; k < a.ability.Count; k++)
		{
			JSONArray one = new JSONArray();
			one.Add(new JSONData((int)a.ability[k].type));
			one.Add(new JSONData(a.ability[k].arg));
			j.Add(one);
		}
		return j;
	}

	static artifact arti(JSONNode j)
	{
		artifact a = new artifact();
		a.name = j[0];
		// Starts at 1 because position 0 holds the name; each later entry is a [type, arg] pair.
		for (int k = 1; k < j.Count; k++)
		{
			a.ability.Add(new artifactAbility((artiAbilityType)j[k][0].AsInt, j[k][1].AsFloat));
		}
		return a;
	}

	static JSONArray ints(int[] a)
	{
		JSONArray j = new JSONArray();
		for (int i = 0; i < a.Length; i++)
		{
			j.Add(new JSONData(a[i]));
		}
		return j;
	}

	static int[] toInts(JSONNode j, int n)
	{
		int[] a = new int[n];
		// A shorter JSON array leaves the tail at zero and a longer one is cut to n, so the result
		// always has length n.
		for (int i = 0; i < n && i < j.Count; i++)
		{
			a[i] = j[i].AsInt;
		}
		return a;
	}
}
