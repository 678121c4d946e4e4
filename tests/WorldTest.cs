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
	}

	public void Dispose()
	{
		File.Delete(m_prefs);
	}

	protected static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Step();
	}

	protected static void PointerAt(Vector3 world)
	{
		Engine.PointerPosition = Camera.main.WorldToScreenPoint(world);
	}

	protected static void Press(Vector3 world)
	{
		PointerAt(world);
		Engine.PointerHeld = true;
		Engine.Step();
	}

	protected static void Release()
	{
		Engine.PointerHeld = false;
		Engine.Step();
	}
}
