/// <summary>
/// Quest states numbered 1 to 6, so 0 names none; two sort orders follow below.
/// </summary>
public enum GP_QuestState : int
{
	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4,
	STATE_EXPIRED = 5,
	STATE_FAILED = 6
}

public enum GP_QuestSortOrder : int
{
	SORT_ORDER_RECENTLY_UPDATED_FIRST = 0,
	SORT_ORDER_ENDING_SOON_FIRST = 1
}
