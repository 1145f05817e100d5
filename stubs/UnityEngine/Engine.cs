// Stand-in for the Unity engine (not Unity itself): the frame loop, scene loading, time, input,
// saved settings and the log, run the way the engine runs the game's scripts. The host program
// (play/) registers the scenes and drives the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static readonly List<Routine> routines = new List<Routine>();
		static string pendingLevel;
		static int frame;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; public int resumeFrame; }

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		internal static void LoadLevel(string name) { pendingLevel = name; }

		// One frame of 1/50 s, in Unity's order.
		public static void Frame()
		{
			if (pendingLevel != null) Load();
			frame++;
			// Every frame lasts fixedDeltaTime times timeScale here, 0.02 s at scale 1; in Unity
			// deltaTime is the measured length of the frame.
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in fresh) { b.started = true; Send(b, "Start"); }
			// Exactly one FixedUpdate and physics step per frame here, and none at timeScale 0;
			// Unity runs as many fixed steps as the elapsed time needs.
			if (Time.timeScale != 0)
			{
				SendAll("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			SendAll("Update");
			foreach (Routine r in routines.ToArray())
				if (r.owner && frame >= r.resumeFrame && Time.time >= r.resumeAt - 1e-4f) Resume(r);
			routines.RemoveAll(r => !r.owner);
			SendAll("LateUpdate");
			GUI.drawn.Clear();
			SendAll("OnGUI");
			GUI.typed = null;
			foreach (AudioSource a in Components<AudioSource>()) a.Advance(Time.fixedDeltaTime);
			Input.EndFrame();
		}

		static void Load()
		{
			string name = pendingLevel;
			pendingLevel = null;
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.Log("Level '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject g in objects.Where(o => !o.kept && !o.transform.parent).ToArray()) Object.Destroy(g);
			Application.loadedLevelName = scenes.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			Time.timeSinceLevelLoad = 0;
			build();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(b => b && b.enabled);
		}

		internal static IEnumerable<T> Components<T>() where T : Component
		{
			return objects.ToArray().SelectMany(o => o.components.OfType<T>().ToArray());
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour b in Behaviours().ToArray())
				if (b && b.enabled && b.started) Send(b, message);
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// The message methods are private, and found by name, as Unity finds them.
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m;
			string key = b.GetType().FullName + "." + message;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			if (message == "OnGUI") GUI.BeginCall();
			// As in Unity, a script's exception is logged and the frame goes on.
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeFrame = frame + 1;
			r.resumeAt = Time.time + (wait != null ? wait.seconds : 0);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 and not settable in this stub; Unity lets scripts set fixedDeltaTime.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isPlaying { get { return true; } }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		/// <summary>
		/// Only prints the address in this stub; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields the host sets here; in Unity width and height are read-only and report the
		/// real screen.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public enum TouchPhase { Began, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Set by the host: the pointer, a button-down that lasts one frame, the fingers, the tilt and the keys.
	public static class Input
	{
		public static Vector3 acceleration, mousePosition;
		public static Touch[] touches = new Touch[0];
		public static bool mouseButtonDown;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		/// <summary>
		/// Only button 0 can be down here; Unity reports the other buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }

		internal static void EndFrame() { mouseButtonDown = false; }
	}

	// Ints and strings; Save writes them to the file given to Load, so they last from one run to the next.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;
		static bool changed;

		public static void Load(string path)
		{
			values.Clear();
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split(new[] { '\t' }, 3);
				if (p.Length == 3) values[p[1]] = p[0] == "i" ? (object)int.Parse(p[2]) : p[2];
			}
		}

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		static void Set(string key, object value) { changed |= !value.Equals(values.ContainsKey(key) ? values[key] : null); values[key] = value; }

		public static void Save()
		{
			if (file != null && changed)
				File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "i" : "s") + "\t" + kv.Key + "\t" + kv.Value));
			changed = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }
}
