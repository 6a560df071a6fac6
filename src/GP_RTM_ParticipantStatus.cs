/// <summary>
/// Rtbm participant status.
/// The values here must match the values in MultiplayerClient.ParticipantStatus.
/// Since the Android code headers are not compatible with iOS.
/// </summary>
public enum GP_RTM_ParticipantStatus
{
	/** Constant indicating that this participant is a placeholder for a player to be automatched. */
	STATUS_NOT_INVITED_YET = 0,

	/**
	 * Constant indicating that someone has been invited to the room, but has not responded.
	 */
	STATUS_INVITED = 1,

	/**
	 * Constant indicating that the individual has joined this RTM and is actively participating.
	 */
	STATUS_JOINED = 2,

	/**
	 * Constant indicating that either the reasons the participant declined to participate in this match can be
	 * determined to be permanent; for example, the match may have been filled with other participants, or the player
	 * does not meet the autoMatchCriteria, so there is no point in retrying.
	 */
	STATUS_DECLINED = 3,

	/**
	 * Constant indicating the player has left the match, and should not be included as an active participant.
	 * If a player has been invited to the room in an unsolicited way and that invitation is then canceled,
	 * that participant will have StatusLeft.
	 */
	STATUS_LEFT = 4,

	/** Constant indicating that the player has finished participating in the match. */
	STATUS_FINISHED = 5,

	/**
	 * Constant indicating a final match status of unresponsive.
	 */
	STATUS_UNRESPONSIVE = 6
}
