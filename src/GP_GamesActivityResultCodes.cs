/// <summary>
/// GP Google Play Activity Result codes
/// The values here must match the values in GamesActivityResultCodes.
/// Since the Android code headers are not compatible with iOS.
/// </summary>
public enum GP_GamesActivityResultCodes
{
	/** Standard Android result code: OK. */
	RESULT_OK = -1,

	/**
	 * Standard Android result code: User canceled.
	 */
	RESULT_CANCELED = 0,

	/** Standard Android result code: first user-defined result code. */
	RESULT_FIRST_USER = 1,

	/** Google Play game services-specific result code: client should reset their connection. */
	RESULT_RECONNECT_REQUIRED = 10001,

	/** Google Play game services-specific result code: sign-in failed. */
	RESULT_SIGN_IN_FAILED = 10002,

	/**
	 * Google Play game services-specific result code: the application is not licensed to the user; more
	 * information is available in a logcat message from Google Play game services.
	 */
	RESULT_LICENSE_FAILED = 10003,

	/**
	 * Google Play game services-specific result code: the application is misconfigured. Either some required
	 * data is missing from the application manifest, or there are missing external dependencies.
	 */
	RESULT_APP_MISCONFIGURED = 10004,

	/**
	 * Google Play game services specific result code: Player was removed from the room while waiting for
	 * the room to automatch.
	 */
	RESULT_LEFT_ROOM = 10005,

	/**
	 * Google Play game services specific result code: Match giving up due to network error.
	 */
	RESULT_NETWORK_FAILURE = 10006,

	/**
	 * Google Play game services specific result code: client attempted to send a message on a connection
	 * that was not in the started state. This is distinct from the RESULT_NETWORK_FAILURE result, which only
	 * applies to a single match. If a client sends a message on a closed connection, the client should assume it is disconnected
	 * from all matches owned by the player, and subsequent attempt to send a message is undefined.
	 */
	RESULT_SEND_REQUEST_FAILED = 10007,

	// Google Play game services specific result code: The invitation is gone, expired, or otherwise
	// no longer valid.
	RESULT_INVALID_ROOM = 10008,
}
