/*
 * Declares shared enumerations for the Android plugin layer, with no logic of their own. Several
 * pin explicit integer values, so any code that converts between these enums and plain integers
 * relies on those numbers staying as they are.
 */
using UnityEngine;

public enum AN_Bool {
	Yes,
	No,
}

public enum AN_InAppType {
	Consumable,
	NonConsumable,
	Subscription
}


public enum AN_PlusBtnSize {
	SIZE_SMALL,
	SIZE_MEDIUM,
	SIZE_TALL,
	SIZE_STANDARD

}


public enum AN_PlusBtnAnnotation {
	ANNOTATION_NONE,
	ANNOTATION_BUBBLE,
	ANNOTATION_INLINE


}

public enum AN_SoomlaEventType {
	SOOMLA_EVENT_STARTED = 1,
	SOOMLA_EVENT_FINISHED = 2,
	SOOMLA_EVENT_CNACELED = 3,
	SOOMLA_EVENT_FAILED = 4
};

public enum AN_SoomlaSocialProvider {
	FACEBOOK = 1,
	TWITTER = 2,
	GOOGLE = 3,
	INSTAGRAM = 4
};


/// <summary>
/// Values 0 to 2 are check outcomes and 3 to 9 are error values, so the numbering keeps every error
/// above the outcomes.
/// </summary>
public enum AN_LicenseRequestResult {

	RESULT_LICENSED = 0,
	
	RESULT_RETRY = 1,
	
	RESULT_NOT_LICENSED = 2,
	
	//  Error values
	ERROR_CHECK_IN_PROGRESS = 3,
	ERROR_INVALID_PACKAGE_NAME = 4,
	ERROR_INVALID_PUBLIC_KEY = 5,
	ERROR_MISSING_PERMISSION = 6,
	ERROR_NON_MATCHING_UID = 7,
	ERROR_NOT_MARKET_MANAGED = 8,
	ERROR_UNKNOWN = 9
}

/// <summary>
/// Granted is 0 and denied is -1, the values Android's PackageManager uses for permission checks.
/// </summary>
public enum AN_PermissionState {
	
	PERMISSION_GRANTED = 0,
	
	PERMISSION_DENIED = -1
	
}


public enum AN_PushNotificationService{
	
	Google = 0,
	OneSignal = 1,
	Parse = 2
	
}

public enum AN_CameraCaptureType {
	
	Thumbnail,
	FullSizePhoto
	
	
}


/// <summary>
/// RESULT_OK is -1 and RESULT_CANCELED is 0, as in Android's Activity result constants; custom
/// codes start at RESULT_FIRST_USER.
/// </summary>
public enum AdroidActivityResultCodes {
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}

/// <summary>
/// Months are zero-based as in java.util.Calendar: JANUARY is 0, so adding one gives the usual
/// month number.
/// </summary>
public enum AndroidMonth {
	JANUARY =0,
	FEBRUARY =1,
	MARCH =2,
	APRIL =3,
	MAY = 4,
	JUNE = 5,
	JULY = 6,
	AUGUST = 7,
	SEPTEMBER = 8,
	OCTOBER = 9,
	NOVEMBER = 10,
	DECEMBER = 11
}


public enum AndroidCameraImageFormat: int {
	JPG = 0,
	PNG = 1
}


public enum AndroidDialogResult {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5
}
