// Stand-in for the Unity engine (not Unity itself): the immediate GUI, GUI textures and texts,
// assets (textures, fonts, clips, materials), sound sources and renderers. Nothing is drawn: GUI
// records what each OnGUI draws in a frame, so the host can print the screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, MiddleCenter }

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle();
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin currentSkin;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		public static readonly List<string> drawn = new List<string>();
		// What the player typed into the text field on the screen, taken by its TextField call in the next frame.
		public static string typed;

		public static GUISkin skin { get { return currentSkin ?? defaultSkin; } set { currentSkin = value; } }
		public static Color color, backgroundColor;
		public static Matrix4x4 matrix;

		// Each OnGUI call starts from the default state.
		internal static void BeginCall()
		{
			currentSkin = null;
			color = backgroundColor = Color.white;
			matrix = Matrix4x4.identity;
			groups.Clear();
		}

		static void Record(string kind, Rect r, string content)
		{
			foreach (Vector2 g in groups) { r.x += g.x; r.y += g.y; }
			float turn = matrix.angle;
			drawn.Add(kind + " " + r + " " + content + (color.Equals(Color.white) ? "" : " " + color) + (Math.Abs(turn) < 0.05f ? "" : string.Format(" turned {0:F1}", turn)));
		}

		static string Name(Object o) { return o ? o.name : "none"; }

		public static void Label(Rect position, string text) { Record("Label", position, "\"" + text + "\""); }
		public static void Label(Rect position, Texture image) { Record("Label", position, Name(image)); }
		public static void Box(Rect position, string text) { Record("Box", position, "\"" + text + "\""); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, Name(image)); }

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (typed != null)
			{
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
				typed = null;
			}
			Record("TextField", position, "\"" + text + "\"");
			return text;
		}

		public static void BeginGroup(Rect position) { groups.Push(new Vector2(position.x, position.y)); }
		public static void EndGroup() { groups.Pop(); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			Vector3 p = pivot;
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0, 0, angle), new Vector3(1, 1, 1)) * Matrix4x4.TRS(-p, Quaternion.identity, new Vector3(1, 1, 1)) * GUI.matrix;
		}
	}

	// Its screen rectangle is pixelInset, in pixels from the bottom left.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
		public int fontSize;
		// Its screen rectangle hangs down from pixelOffset: a line is fontSize high, a character half as wide.
		public bool HitTest(Vector3 screenPosition)
		{
			string[] lines = text.Split('\n');
			float height = lines.Length * fontSize;
			return new Rect(pixelOffset.x, pixelOffset.y - height, lines.Max(l => l.Length) * fontSize * 0.5f, height).Contains(screenPosition);
		}
	}

	// OnGUI is sent once a frame, as the repaint.
	public enum EventType { Repaint }
	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length;
	}

	// Keeps its play and pause state; a clip that does not loop stops at its end.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1, pitch = 1;
		float time;
		bool paused;
		public bool isPlaying { get; private set; }

		// Play after Pause goes on from where the sound was paused.
		public void Play() { if (!paused) time = 0; paused = false; isPlaying = true; }
		public void Pause() { paused = isPlaying; isPlaying = false; }

		internal void Advance(float seconds)
		{
			if (!isPlaying || loop || clip == null) return;
			time += seconds * pitch;
			if (time >= clip.length) isPlaying = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("Sound " + (clip ? clip.name : "none")); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Light : Behaviour { }
	public struct RaycastHit { }

	// Gizmos are drawn only in the editor: these calls compile and draw nothing.
	public static class Gizmos
	{
		public static Matrix4x4 matrix;
		public static Color color;
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
