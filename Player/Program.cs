using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the host's part: loads HomeScreen (the first scene, whose objects persist) and then the scene
/// named on the command line, and runs the game from commands read one a line (see Commands).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: Player SCENE [PREFS_FILE]");
			return 2;
		}
		Engine.PrefsPath = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "airport-game.prefs");
		Console.WriteLine("prefs " + Engine.PrefsPath);
		Scenes.Start(args[0]);
		string line;
		while ((line = Console.ReadLine()) != null && Commands.Run(line)) { }
		return 0;
	}
}
