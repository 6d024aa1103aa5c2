// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI. Each OnGUI pass is recorded
// (what was drawn, its text or texture name and its rect on screen), and a button returns true for a
// press that the host made on it; a text field returns the text that the host typed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle { public string name = ""; public Font font; }
	public class GUISkin : Object { }

	public static class GUI
	{
		public class Item
		{
			public string kind, text;
			public Rect rect;
			public Color color;
			public override string ToString() { return kind + ": " + text; }
		}

		public static GUISkin skin;
		public static Color color = Color.white, contentColor = Color.white, backgroundColor = Color.white;
		/// <summary>What the last finished OnGUI pass drew, in order.</summary>
		public static List<Item> Drawn { get; private set; } = new List<Item>();
		static List<Item> drawing = new List<Item>();
		static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		static string press, typed;
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly Dictionary<int, float> sliders = new Dictionary<int, float>();
		static int sliderCount;

		/// <summary>The host presses the button with this caption or texture name during the next pass.</summary>
		public static void Press(string label) { press = label; }
		/// <summary>True while a press has not yet met its button.</summary>
		public static bool PressPending { get { return press != null; } }
		public static void Type(string text) { typed = text; }
		/// <summary>The host holds a repeat button down, pass after pass, until it lets go.</summary>
		public static void Hold(string label, bool down) { if (down) held.Add(label); else held.Remove(label); }
		/// <summary>The host moves the nth slider of the pass (counted from 0) to a value.</summary>
		public static void Slide(int index, float value) { sliders[index] = value; }

		internal static void Reset() { press = typed = null; sliders.Clear(); held.Clear(); Drawn = new List<Item>(); }
		internal static void BeginFrame() { drawing = new List<Item>(); offsets.Clear(); offsets.Push(Vector2.zero); sliderCount = 0; }
		internal static void EndFrame() { Drawn = drawing; }

		static Rect Record(string kind, Rect r, string text)
		{
			Vector2 o = offsets.Count > 0 ? offsets.Peek() : Vector2.zero;
			Rect screen = new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
			drawing.Add(new Item { kind = kind, text = text ?? "", rect = screen, color = contentColor });
			return screen;
		}

		static string Name(Texture t) { return t == null ? "" : t.name; }

		/// <summary>"caption#2" names the second button of the pass with that caption.</summary>
		static bool Pressed(string kind, Rect r, string text)
		{
			Record(kind, r, text);
			if (press == null) return false;
			string[] p = press.Split('#');
			int nth = p.Length > 1 ? int.Parse(p[1]) : 1;
			if ((text ?? "").Trim() != p[0].Trim() || drawing.Count(i => i.kind == "Button" && i.text.Trim() == p[0].Trim()) != nth) return false;
			press = null;
			return true;
		}

		public static bool Button(Rect r, string text) { return Pressed("Button", r, text); }
		/// <summary>A button with no caption is known by its style's name, as its art would show it.</summary>
		public static bool Button(Rect r, string text, GUIStyle style) { return Pressed("Button", r, string.IsNullOrEmpty(text) && style != null ? style.name : text); }
		public static bool Button(Rect r, Texture image) { return Pressed("Button", r, Name(image)); }
		public static bool Button(Rect r, Texture image, GUIStyle style) { return Pressed("Button", r, Name(image)); }
		public static bool RepeatButton(Rect r, Texture image) { return Pressed("Button", r, Name(image)) || held.Contains(Name(image)); }
		public static bool RepeatButton(Rect r, Texture image, GUIStyle style) { return RepeatButton(r, image); }

		public static void Label(Rect r, string text) { Record("Label", r, text); }
		public static void Box(Rect r, string text) { Record("Box", r, text); }
		public static void Box(Rect r, string text, GUIStyle style) { Record("Box", r, text); }
		public static void DrawTexture(Rect r, Texture image) { Record("Texture", r, Name(image)); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend) { Record("Texture", r, Name(image)); }

		public static string TextField(Rect r, string text, int maxLength)
		{
			if (typed != null)
			{
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
				typed = null;
			}
			Record("TextField", r, text);
			return text;
		}

		static float Slider(Rect r, float value)
		{
			float v;
			if (sliders.TryGetValue(sliderCount++, out v)) { value = v; sliders.Remove(sliderCount - 1); }
			Record("Slider", r, value.ToString("0.##"));
			return value;
		}
		public static float HorizontalSlider(Rect r, float value, float left, float right) { return Slider(r, value); }
		public static float VerticalSlider(Rect r, float value, float top, float bottom) { return Slider(r, value); }

		public static void BeginGroup(Rect r) { offsets.Push(new Vector2(offsets.Peek().x + r.x, offsets.Peek().y + r.y)); }
		public static void EndGroup() { offsets.Pop(); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scroll, Rect view)
		{
			offsets.Push(new Vector2(offsets.Peek().x + position.x - scroll.x, offsets.Peek().y + position.y - scroll.y));
			return scroll;
		}
		public static void EndScrollView() { offsets.Pop(); }
	}
}
