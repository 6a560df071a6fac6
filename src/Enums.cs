/// <summary>
/// Enumerations of room join requests, matchmaking modes, which Rigidbody and Transform state to
/// serialize, log verbosity, target groups and view synchronization modes, each numbered explicitly
/// from 0.
/// </summary>
internal enum JoinType
{
	CreateGame = 0,
	JoinGame = 1,
	JoinRandomGame = 2,
	JoinOrCreateOnDemand = 3
}

/// <summary>
/// Stored as a byte, unlike the other enums here, which are int-backed.
/// </summary>
public enum MatchmakingMode : byte
{
	FillRoom = 0,
	SerialMatching = 1,
	RandomMatching = 2
}

public enum OnSerializeRigidBody
{
	OnlyVelocity = 0,
	OnlyAngularVelocity = 1,
	All = 2
}

public enum OnSerializeTransform
{
	OnlyPosition = 0,
	OnlyRotation = 1,
	OnlyScale = 2,
	PositionAndRotation = 3,
	All = 4
}

public enum PhotonLogLevel
{
	ErrorsOnly = 0,
	Informational = 1,
	Full = 2
}

public enum PhotonTargets
{
	All = 0,
	Others = 1,
	MasterClient = 2,
	AllBuffered = 3,
	OthersBuffered = 4
}

public enum ViewSynchronization
{
	Off = 0,
	ReliableDeltaCompressed = 1,
	Unreliable = 2,
	UnreliableOnChange = 3
}
