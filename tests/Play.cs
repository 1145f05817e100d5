using System;
using System.IO;
using UnityEngine;

// Drives the game through the start program's commands, as a player types them.
static class Play
{
	// A new run of the game from the splash, with the settings held in memory only.
	public static void NewGame()
	{
		Engine.Reset();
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
