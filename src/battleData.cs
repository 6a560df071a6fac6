using UnityEngine;

/// <summary>
/// The battle being set up: the map fills its place and kind, saveData.readyBattle its enemy, the tower room reads it.
/// </summary>
public class battleData
{
	public string mapName = "";
	public battleType type;
	public bool reversePosition;
	public battlePlot plot;
	public int cr;
	public GameObject enemyMagePrefab;
	public GameObject enemyTowerPrefab;
	public GameObject enemyLeaderPrefab;
	public float enemyHP;
	public float enemyTowerHP;
	public pactEnum[] enemyUnit = new pactEnum[6];
	public spellEnum[] enemySpell = new spellEnum[5];
	public float[] enemyMaxMp = new float[8];
	public float[] enemyMpRegen = new float[8];
	public float[] elementalAffinity = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
	public float[] pactElementPower = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
	public float[] spellElementPower = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
	public int[] bootFirst = new int[] { 0, 1, 6, 7 };
	public int[] bootSecond = new int[] { 2, 3, 8, 9 };
	public int[] bootThird = new int[] { 4, 5, 10 };
}
