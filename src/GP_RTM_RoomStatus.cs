/// <summary>
/// GP rtbm room status.
/// The values here must match the values in RoomStatus.
/// Since the Android code headers are not compatible with iOS.
/// </summary>
public enum GP_RTM_RoomStatus
{
	/** Constant indicating the default value, returned in the absence of a valid Room. */
	ROOM_VARIANT_DEFAULT = -1,
	
	/** Constant indicating that the room is currently in the process of inviting participants. */
	ROOM_STATUS_INVITING = 0,

	/**
	 * Constant indicating that the room server is currently trying to auto-match. This process will continue for a
	 * set amount of time only; if all players have not showed by the end of that interval, the match will abort.
	 */
	ROOM_STATUS_AUTO_MATCHING = 1,

	/**
	 * Constant indicating that the room server has created a room for all the participants, and is in the process
	 * of establishing connections between peers.
	 */
	ROOM_STATUS_CONNECTING = 2,

	/**
	 * Constant indicating that all peers in the game are connected and the game has started.
	 */
	ROOM_STATUS_ACTIVE = 3
}
