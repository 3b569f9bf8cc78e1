// Stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn; each call is recorded for the host.

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8,
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 center
		{
			get { return new Vector2(x + width / 2f, y + height / 2f); }
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = string.Empty;

		public int fontSize;

		public TextAnchor alignment;

		public GUIStyleState normal = new GUIStyleState();
	}

	// one thing a frame drew: kind is box, label or button
	public class Drawn
	{
		public string kind;

		public string text;

		public string style;

		public Rect rect;
	}

	public static class GUI
	{
		public static void Box(Rect position, string text, GUIStyle style)
		{
			Draw("box", position, text, style);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label", position, text, style);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("button", position, text, style);
			// A click counts as soon as its point lies in the rect, with no press and release,
			// unlike Unity, whose button fires only on a release after a press inside it.
			if (Engine.click.HasValue && position.Contains(Engine.click.Value))
			{
				Engine.click = null;
				return true;
			}
			return false;
		}

		private static void Draw(string kind, Rect position, string text, GUIStyle style)
		{
			Engine.drawn.Add(new Drawn { kind = kind, text = text, style = style.name, rect = position });
		}
	}
}
