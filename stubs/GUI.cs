// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, Rect), which is not on this machine: nothing is
// rendered. Each call writes what it drew and where into GUI.drawn, and a button is pressed in the frame
// in which the start taps the name of the style it is drawn with.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum FontStyle
	{
		Normal,
		Bold,
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static List<string> drawn = new List<string>();
		public static string tap;
		static List<Rect> groups = new List<Rect>();

		static void Draw(string what, Rect position)
		{
			float x = position.x + groups.Sum(group => group.x);
			float y = position.y + groups.Sum(group => group.y);
			drawn.Add(what + " at (" + x.ToString("0") + ", " + y.ToString("0") + ", " + position.width.ToString("0") + ", " + position.height.ToString("0") + ")");
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("button " + style.name + (style.normal.background == null ? string.Empty : " showing " + style.normal.background.name), position);
			return style.name == tap;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label \"" + text + "\"", position);
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			Draw("text \"" + text + "\"", position);
			return text;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture " + image.name, position);
		}

		public static void BeginGroup(Rect position)
		{
			groups.Add(position);
		}

		public static void EndGroup()
		{
			groups.RemoveAt(groups.Count - 1);
		}
	}
}
