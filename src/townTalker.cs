/// <summary>
/// A townsperson on layer 13: a tap shows what they say.
/// </summary>
public class townTalker : ITownClickable
{
	public string text = "";

	void Awake()
	{
		type = clickableType.TALK;
	}

	public override string getTxt()
	{
		return text;
	}
}
