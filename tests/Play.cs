using System;
using System.IO;
using UnityEngine;

// Drives the game through the start program's commands, as a player types them.
static class Play
{
	// A new run of the game from the splash, with no object left from the last and the settings
	// held in memory only.
	public static void NewGame()
	{
		foreach (GameObject g in System.Linq.Enumerable.ToArray(Engine.Objects)) UnityEngine.Object.Destroy(g);
		Time.timeScale = 1;
		PlayerPrefs.Load(null);
		Input.acceleration = Vector3.zero;
		Input.axes.Clear();
		Program.Start();
	}

	// Runs the commands and returns what the program printed.
	public static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { foreach (string c in commands) Program.Run(c); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}

static class Race
{
	// From a new game through the menu to the race, with tilt or arrows chosen; the light has not counted yet.
	public static void Start(bool arrows = false, int laps = 3)
	{
		Play.NewGame();
		Play.Run("load Menu", "click settings", "frames 1");
		for (int i = 3; i != laps; i += laps > 3 ? 1 : -1) Play.Run(laps > 3 ? "click lapsInc" : "click lapsDec", "frames 1");
		Play.Run("click backButton", "frames 1", "click playButton", "frames 1", "click arrowCheck", "frames 1");
		if (!arrows) Play.Run("click accelCheck", "frames 1");
		Play.Run("click start", "frames 2");
	}

	public static MotorControl Player { get { return Play.Get<MotorControl>("Player"); } }

	// The player steers by tilt toward the next checkpoint (or one that many behind it), for that
	// many frames or until the scene changes.
	public static void Ride(int frames, int back = 0)
	{
		for (int i = 0; i < frames && Application.loadedLevelName == "Map1"; i++)
		{
			Transform t = Player.transform;
			int cp = ((Player.nr - 1 - back) % 13 + 13) % 13 + 1;
			Vector3 to = GameObject.Find("cp" + cp).transform.position - t.position;
			float bearing = (float)(System.Math.Atan2(to.x, to.z) * 180 / System.Math.PI);
			float turn = Mathf.Repeat(bearing - t.eulerAngles.y + 180, 360) - 180;
			Play.Run("tilt " + Mathf.Clamp(turn / 10, -1, 1), "frames 1");
		}
	}
}
