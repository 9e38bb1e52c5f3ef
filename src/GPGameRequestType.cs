/// <summary>
/// Request kinds numbered from 1, so gift is 1, wish is 2, and 0 names none.
/// </summary>
public enum GPGameRequestType : int
{
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
