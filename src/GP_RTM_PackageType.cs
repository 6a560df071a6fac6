/// <summary>
/// GP rtbm package type.
/// The values here must match the values in MultiplayerClient.PackageType.
/// Since the Android code headers are not compatible with iOS.
/// </summary>
public enum GP_RTM_PackageType
{
	/// <summary>
	/// Same numbering as GP_RTM_MessageType, with the names in upper case.
	/// </summary>
	RELIABLE = 0,
	UNRELIABLE = 1
}
