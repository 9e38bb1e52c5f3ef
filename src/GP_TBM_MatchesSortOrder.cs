/// <summary>
/// Sort orders as ints: most recent first is 0 and social aggregation is 1.
/// </summary>
public enum GP_TBM_MatchesSortOrder : int
{
	SORT_ORDER_MOST_RECENT_FIRST = 0,
	SORT_ORDER_SOCIAL_AGGREGATION = 1
}
