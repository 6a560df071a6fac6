/// <summary>
/// Told by the dialogue box when its last line is done.
/// </summary>
public interface dialogueCallback
{
	void dialogueFinished();
}
