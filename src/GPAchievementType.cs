/// <summary>
/// Achievement kinds with implicit values: standard 0, incremental 1.
/// </summary>
public enum GPAchievementType : int
{
	TYPE_STANDARD,
	TYPE_INCREMENTAL
}
