/// <summary>
/// Collection scope as an int: global is 0 and friends is 1.
/// </summary>
public enum GPCollectionType : int
{
	GLOBAL = 0,
	FRIENDS = 1
}
