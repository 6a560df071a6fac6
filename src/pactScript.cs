using UnityEngine;

/// <summary>
/// Only the type of spellcasting_script.pS, which no code reads or writes.
/// </summary>
public class pactScript : MonoBehaviour
{
}
