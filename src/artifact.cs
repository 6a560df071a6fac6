using System.Collections.Generic;

/// <summary>
/// An equipped item: its abilities.
/// </summary>
public class artifact
{
	public string name = "";
	public List<artifactAbility> ability = new List<artifactAbility>();
}
