// Stand-in for the Unity engine (not Unity's code): the immediate-mode GUI, written from what
// this project calls. Instead of rendering, each drawing call records one line: its kind, its
// rectangle on screen and its text or texture name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static Color	backgroundColor = Color.white;
		public static Color	color = Color.white;
		public static Color	contentColor = Color.white;
		public static int	depth;
		public static bool	enabled = true;
		public static GUISkin skin = new GUISkin();

		// Stand-in only: what the last GUI pass drew, a line a call.
		public static List<string> m_DrawList = new List<string>();

		private static Stack<Rect>	s_GroupOrigin = new Stack<Rect>();	// each open group on screen
		private static Stack<Rect>	s_GroupClip = new Stack<Rect>();	// what it leaves visible
		private static int			s_ControlId;						// text controls in drawing order
		private static int			s_FocusId = -1;						// the one with keyboard focus

		internal static void BeginPass()
		{
			m_DrawList.Clear();
			s_GroupOrigin.Clear();
			s_GroupClip.Clear();
			s_ControlId = 0;
			// A left press moves the focus to the text control under the pointer, or to none.
			if (Input.GetMouseButtonDown(0)) { s_FocusId = -1; }
		}

		internal static void Reset()
		{
			BeginPass();
			s_FocusId = -1;
		}

		static Rect ToScreen(Rect position)
		{
			if (s_GroupOrigin.Count > 0)
			{
				position.x += s_GroupOrigin.Peek().x;
				position.y += s_GroupOrigin.Peek().y;
			}
			return position;
		}

		static Rect Clip(Rect rect)
		{
			if (s_GroupClip.Count == 0) { return rect; }
			Rect clip = s_GroupClip.Peek();
			float x = Math.Max(rect.x, clip.x);
			float y = Math.Max(rect.y, clip.y);
			return new Rect(x, y, Math.Max(0, Math.Min(rect.x + rect.width, clip.x + clip.width) - x), Math.Max(0, Math.Min(rect.y + rect.height, clip.y + clip.height) - y));
		}

		// What lies wholly outside the open groups is clipped away and not recorded.
		static void Record(string kind, Rect position, string text)
		{
			Rect rect = ToScreen(position);
			Rect visible = Clip(rect);
			if (s_GroupClip.Count > 0 && (visible.width <= 0 || visible.height <= 0)) { return; }
			m_DrawList.Add(kind + " " + rect + " " + text);
		}

		static string Describe(GUIContent content)
		{
			if (content == null) { return ""; }
			return content.image != null ? content.image.name : content.text;
		}

		public static void BeginGroup(Rect position)
		{
			BeginGroup(position, (GUIContent)null);
		}

		public static void BeginGroup(Rect position, GUIStyle style)
		{
			BeginGroup(position, (GUIContent)null);
		}

		public static void BeginGroup(Rect position, GUIContent content, GUIStyle style)
		{
			BeginGroup(position, content);
		}

		// Children are placed from the group's top left and clipped to it.
		public static void BeginGroup(Rect position, GUIContent content)
		{
			Record("Group", position, Describe(content));
			Rect rect = ToScreen(position);
			s_GroupClip.Push(Clip(rect));
			s_GroupOrigin.Push(rect);
		}

		public static void EndGroup()
		{
			s_GroupOrigin.Pop();
			s_GroupClip.Pop();
		}

		public static void Label(Rect position, GUIContent content)						{ Record("Label", position, Describe(content));	}
		public static void Label(Rect position, GUIContent content, GUIStyle style)		{ Label(position, content);						}
		public static void Box(Rect position, string text)								{ Record("Box", position, text);				}
		public static void Box(Rect position, string text, GUIStyle style)				{ Box(position, text);							}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Record("Texture", position, image != null ? image.name : "");
		}

		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			text = Edit(position, text, maxLength);
			Record("TextField", position, text);
			return text;
		}

		public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style)
		{
			password = Edit(position, password, maxLength);
			Record("PasswordField", position, new string(maskChar, password.Length));
			return password;
		}

		public static string TextArea(Rect position, string text, int maxLength, GUIStyle style)
		{
			text = Edit(position, text, maxLength);
			Record("TextArea", position, text);
			return text;
		}

		// The focused control takes this frame's typing ('\b' removes a character), cut to maxLength
		// unless that is negative.
		static string Edit(Rect position, string text, int maxLength)
		{
			int id = s_ControlId++;
			Vector3 mouse = Input.mousePosition;
			mouse.y = Screen.height - mouse.y;
			if (Input.GetMouseButtonDown(0) && Clip(ToScreen(position)).Contains(mouse)) { s_FocusId = id; }
			if (s_FocusId != id) { return text; }
			foreach (char ch in Input.inputString)
			{
				if (ch == '\b') { text = text.Length > 0 ? text.Substring(0, text.Length - 1) : text; }
				else { text += ch; }
			}
			return maxLength >= 0 && text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}
	}

	public class GUIContent
	{
		public string	text = "";
		public string	tooltip = "";
		public Texture	image;

		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	/// <summary>
	/// Measures with a fixed-pitch stand-in font: 8 px a character, 16 px a line; an image
	/// measures as the image.
	/// </summary>
	public class GUIStyle
	{
		public const int CharWidth = 8;
		public const int LineHeight = 16;

		public GUIStyleState normal = new GUIStyleState();

		public Vector2 CalcSize(GUIContent content)
		{
			if (content.image != null) { return new Vector2(content.image.width, content.image.height); }
			return new Vector2(CharWidth * content.text.Length, LineHeight);
		}

		public float CalcHeight(GUIContent content, float width)
		{
			if (content.image != null) { return content.image.height; }
			int perLine = Math.Max(1, (int)(width / CharWidth));
			return LineHeight * Math.Max(1, (content.text.Length + perLine - 1) / perLine);
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}
}
