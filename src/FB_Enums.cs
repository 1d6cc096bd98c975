/*
 * Declares Facebook-side enumerations for HTTP methods, profile image sizes, gender, app request
 * actions and states, and permission status.
 */
using UnityEngine;

public enum FB_HttpMethod {
	GET,
	POST,
	DELETE
}


public enum FB_ProfileImageSize {
	large = 0,
	normal = 1,
	small = 2,
	square= 3
}

public enum FB_Gender {
	Male = 1,
	Female = 2
}

public enum FB_RequestActionType {
	Send = 0,
	AskFor = 1,
	Turn = 2,
	Undefined = 3,
}

public enum FB_AppRequestState {
	Pending = 0,
	Deleted = 1
}

public enum FB_PermissionStatus {
	Granted = 0,
	Declined = 1,
}
