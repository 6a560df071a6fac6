/// <summary>
/// GP Google Play Status codes.
/// The values here must match the values in AppStateClient.StatusCodes
/// Since the Android code headers are not compatible with iOS.
/// </summary>
public enum GP_AppStateStatusCodes
{
	// Everything is fine
	STATUS_OK = 0,

	// Internal error
	STATUS_INTERNAL_ERROR = 1,

	// The client needs to reconnect
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,

	/**
     * Indicates that there is a version mismatch between the data stored locally and the data stored on the server.
     * <p>
     * A response code of {@link #STATUS_NETWORK_ERROR_NO_DATA} indicates that no data was available either locally or
     * on the server. A response code of STATUS_NETWORK_ERROR_STALE_DATA indicates that there is data available either
     * locally or on the server. This indicates that you should resolve the conflict as usual.
     */
	STATUS_NETWORK_ERROR_STALE_DATA = 3,

	/**
	 * Indicates that there was an error performing a network operation and there was no data available locally. The
	 * attempted operation was not completed.
	 */
	STATUS_NETWORK_ERROR_NO_DATA = 4,

	/** Indicates that there was an error performing a network operation, but that the update was performed locally. */
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,

	/** Indicates that there was an error performing a network operation and the attempted operation was not completed. */
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,

	/**
	 * Indicates the application has made a mistake in calling the AppState APIs. An application writer should find the
	 * message logged via logcat and fix their app to prevent this error from occurring.
	 */
	STATUS_DEVELOPER_ERROR = 7,

	// The request was interrupted
	STATUS_INTERRUPTED = 14,

	// The request timed out
	STATUS_TIMEOUT = 15,

	// Write statuses
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
	/// <summary>
	/// The codes jump from 15 to 2000, so write and key statuses sit in their own block; each value
	/// is fixed and cannot be inferred from its position.
	/// </summary>
	STATUS_WRITE_SIZE_EXCEEDED = 2001,

	/// <summary>
	/// Key statuses share the 2000 range with the write statuses and continue its numbering.
	/// </summary>
	STATUS_STATE_KEY_NOT_FOUND = 2002,
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003,
}
