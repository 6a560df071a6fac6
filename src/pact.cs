/// <summary>
/// A summonable unit (a row of pactDb.id). A struct: army[i].element = -1 must not change the table.
/// </summary>
public struct pact
{
	public string name;
	public string prefab;
	public string sprite;
	public int element;
	public int race;
	public float mp;
	public int subunits;

	public pact(string name, string prefab, string sprite, int element, int race, float mp, int subunits)
	{
		this.name = name;
		this.prefab = prefab;
		this.sprite = sprite;
		this.element = element;
		this.race = race;
		this.mp = mp;
		this.subunits = subunits;
	}
}
