/// <summary>
/// Int-valued options: four button sizes here, and three annotation styles below.
/// </summary>
public enum AN_PlusBtnSize : int
{
	SIZE_SMALL = 0,
	SIZE_MEDIUM = 1,
	SIZE_TALL = 2,
	SIZE_STANDARD = 3
}

public enum AN_PlusBtnAnnotation : int
{
	ANNOTATION_NONE = 0,
	ANNOTATION_BUBBLE = 1,
	ANNOTATION_INLINE = 2
}
