/// <summary>
/// A unit's current activity: idle, moving or fighting.
/// </summary>
public enum aiTask
{
	idle, move, fight
}
