/// <summary>
/// Invitation kinds as ints: real-time is 0 and turn-based is 1.
/// </summary>
public enum GP_InvitationType : int
{
	INVITATION_TYPE_REAL_TIME = 0,
	INVITATION_TYPE_TURN_BASED = 1
}
