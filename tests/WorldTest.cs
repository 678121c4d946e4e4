using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh engine with its own preferences file and keeps what the game prints.</summary>
public abstract class WorldTest : IDisposable
{
	protected readonly List<string> Lines = new List<string>();
	readonly string m_prefs = Path.GetTempFileName();

	protected WorldTest()
	{
		Engine.Reset();
		File.Delete(m_prefs);
		Engine.PrefsPath = m_prefs;
		Engine.Output = Lines.Add;
		PRIDALIN.InputX.enabled = true;
		LevelSelection.LevelsPlayed = 1;
	}

	/// <summary>Starts the scene with these saved preferences.</summary>
	protected static void Start(string scene, params (string key, int value)[] prefs)
	{
		foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
		Scenes.Start(scene);
	}

	public void Dispose()
	{
		File.Delete(m_prefs);
	}

	/// <summary>Start program commands, one a line.</summary>
	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
	}

	protected static void Wait(float seconds)
	{
		Commands.Wait(seconds);
	}

	protected static Vector3 Position(string name)
	{
		return Engine.FindAny(name).transform.position;
	}
}
