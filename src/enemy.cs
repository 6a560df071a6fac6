/// <summary>
/// Bundles an enemy's name, pacts, spells, mp and regen arrays, and mage, leader and tower strings;
/// the constructor stores each argument as given.
/// </summary>
public struct enemy{
	public string name;
	public pactEnum[] pacts;
	public spellEnum[] spells;
	public float[] mp;
	public float[] regen;
	public string mage;
	public string leader;
	public string tower;
	
	public enemy(string n, pactEnum[]p, spellEnum[]s, float[]m, float[]r, string ma, string l, string t)
	{
		name=n;
		pacts=p;
		spells=s;
		mp=m;
		regen=r;
		mage=ma;
		leader=l;
		tower=t;
	}
}
