/// <summary>
/// Two int enums for matches: turn statuses numbered 0 to 3 and match statuses numbered 0 to 4,
/// each in declared order.
/// </summary>
public enum GP_TBM_MatchTurnStatus : int
{
	MATCH_TURN_STATUS_INVITED = 0,
	MATCH_TURN_STATUS_MY_TURN = 1,
	MATCH_TURN_STATUS_THEIR_TURN = 2,
	MATCH_TURN_STATUS_COMPLETE = 3
}

public enum GP_TBM_MatchStatus : int
{
	MATCH_STATUS_AUTO_MATCHING = 0,
	MATCH_STATUS_ACTIVE = 1,
	MATCH_STATUS_COMPLETE = 2,
	MATCH_STATUS_EXPIRED = 3,
	MATCH_STATUS_CANCELED = 4
}
