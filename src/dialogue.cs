/// <summary>
/// One line of a dialogue: portrait sprite ("none" = no portrait), speaker and text.
/// </summary>
public class dialogue
{
	public string portrait;
	public string speaker;
	public string text;

	public dialogue(string portrait, string speaker, string text)
	{
		this.portrait = portrait;
		this.speaker = speaker;
		this.text = text;
	}
}
