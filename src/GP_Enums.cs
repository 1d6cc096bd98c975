using UnityEngine;

public enum GPAchievementState {
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}

public enum GPAchievementType {
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}

/// <summary>
/// Codes are not contiguous: 8 to 13 are unused and state write errors start at 2000. The explicit
/// values must stay as they are for integer mapping.
/// </summary>
public enum GP_AppStateStatusCodes {
//	Status code: the data requested/processed successfully.
	STATUS_OK = 0,
//	Status code: an error occurred in the underlying infrstructure, typically likely to be due to a failed assertion.
	STATUS_INTERNAL_ERROR = 1,
//	Status code: a reconnect is required.
	STATUS_CLIENT_RECONNECT_REQUIRED = 2,
//	Status code: network access failed and the data could not be returned from the cache either (the cache has likely been cleared).
	STATUS_NETWORK_ERROR_STALE_DATA = 3,
//	Status code: network access failed and the data could not be returned from the cache either (because the data has never been loaded before).
	STATUS_NETWORK_ERROR_NO_DATA = 4,
	STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
	STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
//Status code: an error occurred which should be indicative of a programming error by the developer. 
	STATUS_DEVELOPER_ERROR = 7,
//Status code: the request was interrupted.
	STATUS_INTERRUPTED = 14,
//Status code: the requested operation timed out.
	STATUS_TIMEOUT = 15,
//Status code: a state version number was specified, but is older than the latest.
	STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
//Status code: a write was rejected because it was too large. 
	STATUS_WRITE_SIZE_EXCEEDED = 2001,
//Status code: no value was found for the requested state key.
	STATUS_STATE_KEY_NOT_FOUND = 2002,
//Status code: you tried to write too many keys.
	STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}

public enum GP_QuestsSelect {
	SELECT_UPCOMING = 1,
	SELECT_OPEN = 2,
	SELECT_ACCEPTED = 3,
	SELECT_COMPLETED = 4,
	SELECT_EXPIRED = 5,
	SELECT_FAILED = 6,
	/// <summary>
	/// 101 and 102 are selection filters only. GP_QuestState has no matching values.
	/// </summary>
	SELECT_COMPLETED_UNCLAIMED = 101,
	SELECT_ENDING_SOON = 102
}

public enum GP_QuestState {
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6
}

public enum GP_QuestSortOrder {
	SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
	SORT_ORDER_ENDING_SOON_FIRST = 1
}

public enum GP_RTM_PackageType {
	RELIABLE = 0,
	UNRELIABLE = 1
}

public enum GP_RTM_ParticipantStatus {
	STATUS_NOT_INVITED_YET = 0,
	STATUS_INVITED = 1,
	STATUS_JOINED = 2,
	STATUS_DECLINED = 3,
	STATUS_LEFT = 4,
	STATUS_FINISHED = 5,
	STATUS_UNRESPONSIVE = 6
}

public enum GP_RTM_RoomStatus {
	/// <summary>
	/// -1 marks the default variant, not a room status.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE = 3

}

public enum GP_InvitationType {
	INVITATION_TYPE_REAL_TIME = 0,
	INVITATION_TYPE_TURN_BASED = 1
}

//----------------------
//New Enums
//----------------------
public enum GPConnectionState {
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}

/// <summary>
/// Declared in reverse, so only the values matter: TODAY is 0 and ALL_TIME is 2.
/// </summary>
public enum GPBoardTimeSpan  {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GPCollectionType {
	GLOBAL = 0,
	FRIENDS = 1
}

public enum GPGameRequestType {
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}

/// <summary>
/// Same values as GP_RTM_PackageType.
/// </summary>
public enum GP_RTM_MessageType {
	Reliable = 0,
	Unreliable = 1
}

/// <summary>
/// The first three match AdroidActivityResultCodes. Game-specific results start at 10001.
/// </summary>
public enum GP_GamesActivityResultCodes {
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
	RESULT_RECONNECT_REQUIRED = 10001,
	RESULT_SIGN_IN_FAILED = 10002,
	RESULT_LICENSE_FAILED = 10003,
	RESULT_APP_MISCONFIGURED = 10004,
	RESULT_LEFT_ROOM = 10005,
	RESULT_NETWORK_FAILURE = 10006,
	RESULT_SEND_REQUEST_FAILED = 10007,
	RESULT_INVALID_ROOM = 10008
}

/// <summary>
/// Values rise with severity, so comparisons by number order log levels.
/// </summary>
public enum GPLogLevel {
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}
