/// <summary>
/// Which story a battle runs; battleStory.setup picks its lines by this value.
/// </summary>
public enum battlePlot
{
	none, worldMap, orcBlackhall, advanceCampaign, collectSignet
}
