// Stand-in for Unity's immediate-mode GUI (GUI, GUISkin, GUIStyle, GUIStyleState, GUIUtility),
// written for this project: nothing is painted; each call is recorded for the frame, and a button
// answers true when the pending tap lies in its rect.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		internal string styleName = "";
		public float fixedWidth;
		public float fixedHeight;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		internal readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle FindStyle(string styleName)
		{
			GUIStyle style;
			return styles.TryGetValue(styleName, out style) ? style : null;
		}

		public GUIStyle GetStyle(string styleName) { return FindStyle(styleName); }
	}

	public static class GUI
	{
		/// <summary>One thing drawn this frame: kind (label, button, texture), rect, text or texture name, style, and the turn of GUI.matrix in degrees.</summary>
		internal class Drawn
		{
			internal string kind, text, style;
			internal Rect rect;
			internal float angle;
		}

		internal static readonly List<Drawn> drawn = new List<Drawn>();
		internal static GUISkin defaultSkin;
		/// <summary>The tap the next OnGUI sees, in layout pixels (y down); null when there is none.</summary>
		internal static Vector2? click;

		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static void Record(string kind, Rect position, string text, GUIStyle style)
		{
			drawn.Add(new Drawn { kind = kind, rect = position, text = text ?? "", style = style == null ? "" : style.styleName,
				angle = (float)(System.Math.Atan2(matrix.m[4], matrix.m[0]) * 180 / System.Math.PI) });
		}

		static string TextureName(Texture image) { return image == null ? "" : image.name; }

		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (style == null) throw new System.ArgumentNullException("style");
			Record("label", position, text, style);
		}
		public static void Label(Rect position, string text) { Record("label", position, text, null); }
		public static void Label(Rect position, Texture image) { Record("texture", position, TextureName(image), null); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture", position, TextureName(image), null); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (style == null) throw new System.ArgumentNullException("style");
			Record("button", position, text, style);
			if (click == null || !position.Contains(click.Value)) return false;
			click = null;
			return true;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.matrix = Matrix4x4.Multiply(GUI.matrix, Matrix4x4.Rotation(angle, pivotPoint)); }
	}
}
