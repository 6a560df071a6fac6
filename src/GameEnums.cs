/// <summary>
/// Game-wide enumerations and constants: innate weapon effects, mage classes, menu, room and shop
/// buttons, missile effects and paths, pact creatures and rarities, quest kinds, shield responses
/// and sound clips, plus bitmask constants and two event-handler delegate signatures. Most enums
/// are numbered from 0 without gaps, while roomButt runs 1 to 4.
/// </summary>
public enum innateWeaponType
{
	koboldPoison = 0,
	viperPoison = 1,
	paladinDispel = 2,
	harpySlow = 3,
	harpyParalyze = 4,
	werewolfFrenzy = 5,
	werewolfFear = 6,
	draconisStun = 7,
	watcherDefDebuff = 8
}

/// <summary>
/// Each single flag is one bit: player 256 is 1&lt;&lt;8, mobs 2048 is 1&lt;&lt;11, tower 4096 is
/// 1&lt;&lt;12, terrain 8192 is 1&lt;&lt;13, shield 32768 is 1&lt;&lt;15, gas 65536 is 1&lt;&lt;16,
/// weapon 131072 is 1&lt;&lt;17 and map is 1&lt;&lt;30; the combined masks are sums of these bits.
/// </summary>
public struct intMask
{
	/// <summary>
	/// 6400 is tower 4096 plus mobs 2048 plus player 256, combined into one mask.
	/// </summary>
	public const int pathfindObstacles = 6400;
	public const int mobs = 2048;
	public const int player = 256;
	public const int tower = 4096;
	public const int terrain = 8192;
	public const int gas = 65536;
	public const int shield = 32768;
	public const int map = 1073741824;
	/// <summary>
	/// 22784 is the 6400 obstacle bits plus 16384 (1&lt;&lt;14), a bit with no named constant here.
	/// </summary>
	public const int selectable = 22784;
	public const int weapon = 131072;
	/// <summary>
	/// 112896 is gas plus shield plus terrain plus tower plus mobs plus player.
	/// </summary>
	public const int shootable = 112896;
	/// <summary>
	/// Equals shootable with the terrain bit removed: 112896 minus 8192 gives 104704.
	/// </summary>
	public const int shootableIgnoreTerrain = 104704;
}

public enum mageClass
{
	Wizard = 0,
	Nuker = 1,
	Summoner = 2
}

/// <summary>
/// Signature for mana-spent notifications, carrying the casting script, an integer element and the
/// amount spent as a float.
/// </summary>
public delegate void manaSpentHandler(spellcasting_script sender, int element, float amount);

public enum menuButt
{
	tutorial = 0,
	randomMatch = 1,
	multiplayer = 2,
	tut2 = 3,
	tut3 = 4,
	worldmap = 5,
	play = 6,
	name = 7,
	option = 8,
	change = 9,
	wiz = 10,
	nuke = 11,
	summ = 12,
	createchar = 13,
	mpCancel = 14,
	store = 15,
	tutorialStart = 16,
	fireStart = 17,
	waterStart = 18,
	airStart = 19,
	earthStart = 20
}

public enum missileEffect
{
	demonFire = 0,
	vitriolicOrb = 1,
	auraDrill = 2,
	antiOutsider = 3,
	iceQueenBolt = 4
}

public enum missileType
{
	straight = 0,
	homing = 1,
	arc = 2
}

public enum pactEnum
{
	none = 0,
	kobold = 1,
	koboldVet = 2,
	goblin1 = 3,
	goblin2 = 4,
	goblin3 = 5,
	tiger = 6,
	tigerTamed = 7,
	orc = 8,
	orcWarlord = 9,
	dragling = 10,
	draglingMad = 11,
	wyvern = 12,
	fireElemental = 13,
	boa = 14,
	boaPet = 15,
	snowWolf = 16,
	snowWolfPack = 17,
	snakefolk1 = 18,
	snakefolk2 = 19,
	snakefolk3 = 20,
	lizardman1 = 21,
	lizardman2 = 22,
	lizardman3 = 23,
	troll = 24,
	snowQueen = 25,
	waterElemental = 26,
	harpy1 = 27,
	harpy2 = 28,
	harpy3 = 29,
	leopard = 30,
	leopardPet = 31,
	dragonfolk1 = 32,
	dragonfolk2 = 33,
	dragonfolk3 = 34,
	kiriAssassin = 35,
	griffon = 36,
	griffonElder = 37,
	drake = 38,
	lightningElemental = 39,
	dragonbug1 = 40,
	dragonbug2 = 41,
	dragonbug3 = 42,
	dwarf1 = 43,
	dwarf2 = 44,
	dwarf3 = 45,
	ogre = 46,
	wurmLesser = 47,
	wildebeest = 48,
	wildebeestPack = 49,
	golemClay = 50,
	golemRock = 51,
	earthElemental = 52,
	warDog = 53,
	warDogPack = 54,
	militia = 55,
	squire = 56,
	knight = 57,
	paladin = 58,
	archer1 = 59,
	archer2 = 60,
	priest1 = 61,
	priest2 = 62,
	gargoyle1 = 63,
	gargoyle2 = 64,
	gargoyle3 = 65,
	viper1 = 66,
	viper2 = 67,
	wolf = 68,
	wolfPack = 69,
	sabertooth1 = 70,
	sabertooth2 = 71,
	druid1 = 72,
	druid2 = 73,
	ranger = 74,
	antelope = 75,
	bison = 76,
	treefolk1 = 77,
	treefolk2 = 78,
	ghoul1 = 79,
	ghoul2 = 80,
	monk1 = 81,
	monk2 = 82,
	monk3 = 83,
	watcher1 = 84,
	watcher2 = 85,
	drakeIllus = 86,
	cloneIllus = 87,
	templar1 = 88,
	templar2 = 89,
	wizV = 90,
	manticore = 91,
	imp1 = 92,
	imp2 = 93,
	cultist = 94,
	cultistL = 95,
	evilWatcher1 = 96,
	evilWatcher2 = 97,
	werewolf1 = 98,
	werewolf2 = 99,
	clone1 = 100,
	clone2 = 101,
	clone3 = 102,
	golemS = 103,
	chimera = 104
}

public enum pactRarity
{
	common = 0,
	uncommon = 1,
	rare = 2,
	mythic = 3
}

public enum questType
{
	delivery = 0,
	escort = 1,
	attack = 2,
	rescueA = 3,
	rescueS = 4,
	eradication = 5,
	assassination = 6,
	siege = 7
}

/// <summary>
/// Values run 1 to 4, with ready last at 4; no member is 0, so default(roomButt) matches none of
/// them.
/// </summary>
public enum roomButt
{
	ready = 4,
	artifacts = 1,
	pacts = 2,
	spells = 3
}

public enum shieldEffect
{
	ignore = 0,
	nullify = 1,
	reflect = 2
}

/// <summary>
/// Signature for handlers that receive the shield script raising the event.
/// </summary>
public delegate void shieldHandler(shieldScript sender);

public enum shopButton
{
	left = 0,
	right = 1,
	buy = 2
}

public enum soundClip
{
	drop = 0,
	water = 1,
	shock = 2,
	curse = 3,
	warp = 4,
	hit = 5,
	expL = 6,
	expLL = 7,
	gush = 8,
	freeze = 9,
	wing = 10,
	firebreath = 11,
	whoosh2 = 12,
	bless = 13,
	thunder = 14
}
