/// <summary>
/// UI sounds; the names are MasterAudio group names.
/// </summary>
public enum UISoundClip
{
	click, coin
}
