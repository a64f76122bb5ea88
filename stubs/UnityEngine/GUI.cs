// Stand-in for Unity 4's engine (UnityEngine.dll), not Unity's code: immediate-mode GUI, textures and
// GUITexture. Nothing is rendered: each call is recorded in Host.Drawn. See README.md.
using System.Collections.Generic;

namespace UnityEngine
{
	// One label or texture drawn: the text or the texture's name, where, and in which colour.
	public struct Drawing
	{
		public bool label;
		public string text;
		public Rect rect;
		public Color color;
		public override string ToString() => (label ? "label \"" + text + "\"" : "texture " + (text ?? "(none)")) + " at " + rect + " alpha " + color.a.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
	}

	public static class GUI
	{
		static GUISkin current;
		static readonly GUISkin builtIn = new GUISkin { name = "default" };
		// Null means the default skin.
		public static GUISkin skin { get => current ?? builtIn; set => current = value; }
		public static Color color { get; set; } = Color.white;

		public static void Label(Rect position, string text) => Host.Drawn.Add(new Drawing { label = true, text = text, rect = position, color = color });
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true)
			=> Host.Drawn.Add(new Drawing { text = image ? image.name : null, rect = position, color = color });
	}

	public static class GUILayout
	{
		public static void Space(float pixels) { }
	}

	public class GUIStyle
	{
		public TextAnchor alignment { get; set; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label { get; set; } = new GUIStyle();
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
		public Texture texture { get; set; }
	}
}
