// Stand-in for the NGUI widgets that the game's scripts use. Each is a component that holds what
// it shows; the console player prints it.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public NGUIText.Alignment alignment;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class UIInput : MonoBehaviour
{
	public string value = string.Empty;
}

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition()
	{
	}
}

public static class NGUIText
{
	public enum Alignment
	{
		Center
	}
}
