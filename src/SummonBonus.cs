/// <summary>
/// Bonuses the feats and artifacts give to a mage's summoned units (spellcasting_script.applySummonBonus).
/// </summary>
public struct SummonBonus
{
	public int eliteGuard;
	public int shockTrooper;
	public bool bloodsucker;
	public int enduringRenewal;
	public bool cavalry;
	public int charmProof;
	public int oriflamme;
}
