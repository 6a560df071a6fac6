using UnityEngine;

/// <summary>
/// A town's spellcraft dojo: the feats and element skills it teaches.
/// </summary>
public class dojo : MonoBehaviour
{
	public string shopName;
	public featEnum[] feats;
}
