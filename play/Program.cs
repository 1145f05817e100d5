// The start: it does the engine's part and no more. It registers the scenes with the engine
// stand-in, loads the first one and runs frames (50 a second of game time), taking the player's
// input as commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Saved settings are read before the first scene is built, so the scripts' Start calls in that
	/// first frame already see them. After that, each line of standard input is one command until
	/// the input ends.
	/// </summary>
	public static void Main()
	{
		PlayerPrefs.Load(Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"));
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	// A new game: the scenes registered and the first one loaded.
	public static void Start()
	{
		Scenes.Register();
		// Fingers left from an earlier game would otherwise be sent as touches in the new game's
		// first frame.
		fingers.Clear();
		Application.platform = RuntimePlatform.Android;
		Application.LoadLevel("Splash");
		Frames(1);
	}

	/// <summary>
	/// A finger is Began for its first frame and Stationary after that; once released it is Ended
	/// for one frame and then dropped.
	/// </summary>
	class Finger { public Vector2 position; public bool began = true, released, ended; }
	static readonly List<Finger> fingers = new List<Finger>();

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Input.touches = fingers.Select(f => new Touch { position = f.position,
				phase = f.released ? TouchPhase.Ended : f.began ? TouchPhase.Began : TouchPhase.Stationary }).ToArray();
			Engine.Frame();
			// Flags change only after the frame, so scripts saw this frame's phase. A released
			// finger becomes ended here and is removed next, so its Ended touch is sent exactly
			// once.
			foreach (Finger f in fingers) { f.began = false; f.ended = f.released; }
			fingers.RemoveAll(f => f.ended);
		}
	}

	// A shown GUI element by name, and its middle on the screen.
	static bool Middle(string name, out Vector2 middle)
	{
		// Only enabled GUITextures count, so hidden buttons cannot be reached; of two with the
		// same name, the first in Engine.Objects is used.
		GameObject g = Engine.Objects.FirstOrDefault(o => o.name == name && o.guiTexture && o.guiTexture.enabled);
		middle = g ? g.guiTexture.pixelInset.center : new Vector2();
		if (!g) Console.WriteLine("No shown object is named " + name);
		return g;
	}

	public static void Run(string line)
	{
		// Only the command word is split off. arg keeps the rest whole for names and text, and a
		// splits it again for two-value commands, e.g. "screen 800 600" gives a = {800, 600}.
		string[] w = line.Trim().Split(new[] { ' ' }, 2);
		string arg = w.Length > 1 ? w[1] : "";
		string[] a = arg.Split(' ');
		// A bad number, a missing second value or an unknown platform name prints Cannot read
		// instead of ending the run.
		try { Command(w[0], arg, a); }
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			Console.WriteLine("Cannot read: " + line);
		}
	}

	static void Command(string name, string arg, string[] a)
	{
		Vector2 middle;
		switch (name)
		{
			case "": break;
			case "frames": Frames(int.Parse(arg)); break;
			case "click":
				// The click lasts one frame, since Input.EndFrame clears mouseButtonDown.
				if (Middle(arg, out middle)) { Input.mousePosition = middle; Input.mouseButtonDown = true; }
				break;
			case "press":
				if (Middle(arg, out middle)) fingers.Add(new Finger { position = middle });
				break;
			case "release":
				if (Middle(arg, out middle))
					foreach (Finger x in fingers.Where(x => x.position.x == middle.x && x.position.y == middle.y)) x.released = true;
				break;
			case "tilt": Input.acceleration = new Vector3(float.Parse(arg), 0, 0); break;
			case "axis": Input.axes[a[0]] = float.Parse(a[1]); break;
			case "platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), arg); break;
			case "type": GUI.typed = arg; break;
			case "screen": Screen.width = int.Parse(a[0]); Screen.height = int.Parse(a[1]); break;
			// LoadLevel only marks the scene as pending; the frame run here builds it.
			case "load": Application.LoadLevel(arg); Frames(1); break;
			case "show": Show(); break;
			default: Console.WriteLine("Unknown command: " + name); break;
		}
	}

	static void Show()
	{
		Console.WriteLine("Scene " + Application.loadedLevelName);
		foreach (GameObject g in Engine.Objects)
		{
			if (g.guiTexture && g.guiTexture.enabled)
				Console.WriteLine("  " + g.name + ": " + (g.guiTexture.texture ? g.guiTexture.texture.name : "none") + " " + g.guiTexture.pixelInset);
			if (g.guiText && g.guiText.enabled)
				Console.WriteLine("  " + g.name + ": \"" + g.guiText.text.Replace("\n", "|") + "\"");
		}
		foreach (string d in GUI.drawn) Console.WriteLine("  " + d.Replace("\n", "|"));
		foreach (GameObject g in Engine.Objects)
			foreach (AudioSource s in new[] { g.audio }.Where(s => s && s.isPlaying))
				Console.WriteLine(string.Format("  playing {0} on {1}{2} volume {3:F2}", s.clip ? s.clip.name : "none", g.name, s.loop ? ", looping," : "", s.volume));
	}
}
