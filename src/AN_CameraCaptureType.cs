/// <summary>
/// Two camera capture kinds stored as ints: a thumbnail is 0 and a full-size photo is 1.
/// </summary>
public enum AN_CameraCaptureType : int
{
	Thumbnail = 0,
	FullSizePhoto = 1
}
