/// <summary>
/// Two enums share the values reliable 0 and unreliable 1 under different member spellings.
/// </summary>
public enum GP_RTM_MessageType : int
{
	Reliable = 0,
	Unreliable = 1
}

public enum GP_RTM_PackageType : int
{
	RELIABLE = 0,
	UNRELIABLE = 1
}
