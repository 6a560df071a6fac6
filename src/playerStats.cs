/// <summary>
/// The opponent's character, unpacked from saveData.playerData(): skill, playerLevel, abilities, featCount, feats, unit.
/// </summary>
public class playerStats
{
	public int[] skill;
	public int playerLevel;
	public artifactAbility[] abilities;
	public int featCount;
	public featEnum[] feats;
	public pactEnum[] unit;

	public playerStats(object[] args)
	{
		skill = (int[])args[0];
		playerLevel = (int)args[1];
		abilities = (artifactAbility[])args[2];
		featCount = (int)args[3];
		feats = (featEnum[])args[4];
		unit = (pactEnum[])args[5];
	}
}
