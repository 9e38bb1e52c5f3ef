/// <summary>
/// Time spans declared in reverse value order: all time 2, week 1, today 0.
/// </summary>
public enum GPBoardTimeSpan : int
{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
