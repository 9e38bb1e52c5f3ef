/// <summary>
/// Purchase states 0 to 2, then in-app resolution codes where 0 means success.
/// </summary>
public enum GooglePurchaseState : int {
	PURCHASED = 0,
	CANCELED = 1,
	REFUNDED = 2
}

public enum GADInAppResolution : int {
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3
}
