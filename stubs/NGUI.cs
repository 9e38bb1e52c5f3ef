// Stand-in for the NGUI widget kit: the widgets' fields that the game sets, and nothing drawn. NGUI's
// touches (OnClick, OnPress) are sent by the start.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public int depth;
	public Color color;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

/// <summary>Frames are not drawn, so the sprite keeps its name.</summary>
public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 10;
	public string namePrefix;

	public void Reset() { }
}
