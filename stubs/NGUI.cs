// Stand-in for the NGUI widgets that the scripts use: they hold what the scripts set; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
	public Color color;
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget { }

public class UILabel : UIWidget
{
	public string text;
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string> ();
	public string value;
}

public class UIAnchor : Behaviour
{
	public enum Side { TopLeft, TopRight }
	public Side side;
	public Vector2 relativeOffset;
}
