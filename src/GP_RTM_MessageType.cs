/// <summary>
/// GP rtbm message type.
/// The values here must match the values in MessageReceivedListener.
/// Since the Android code headers are not compatible with iOS.
/// </summary>
public enum GP_RTM_MessageType
{
	/// <summary>
	/// Numbered the same as GP_RTM_PackageType: reliable 0, unreliable 1.
	/// </summary>
	Reliable = 0, 
	Unreliable = 1,
}
