/// <summary>
/// Post outcomes where 0 is success and 1 to 4 are failure causes.
/// </summary>
public enum InstagramPostResult : int
{
	RESULT_OK = 0,
	NO_APPLICATION_INSTALLED = 1,
	USER_CANCELLED = 2,
	SYSTEM_VERSION_ERROR = 3,
	INTERNAL_EXCEPTION = 4
}
