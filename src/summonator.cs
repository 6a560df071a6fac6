using UnityEngine;

/// <summary>
/// The enemy's summoner in eradicate, assassinate and siege battles: it has no mage, only its leader and units.
/// </summary>
public class summonator : MonoBehaviour
{
	public statsController leader;
}
