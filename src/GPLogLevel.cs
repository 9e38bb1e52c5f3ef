/// <summary>
/// Log levels valued upward from verbose at 0 to error at 3.
/// </summary>
public enum GPLogLevel : int
{
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}
