/// <summary>
/// Map regions; 0 is no region, Blue..White are rows 0..3 of the academy.
/// </summary>
public enum circleColor
{
	none, Blue, Red, Green, White
}
