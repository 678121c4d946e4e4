using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start program's commands, one a line: click, press, move, release, drag, key, wait, send, show,
/// load and quit. Names are GameObject names (quoted when they hold spaces); a target is a name or world
/// coordinates "x,y". Screen points come from Camera.main.
/// </summary>
public static class Commands
{
	/// <summary>Runs one command line; false once it is "quit".</summary>
	public static bool Run(string line)
	{
		List<string> words = Split(line);
		if (words.Count == 0) return true;
		string command = words[0];
		try
		{
			switch (command)
			{
				case "quit": return false;
				case "click": Press(words[1]); Release(); break;
				case "press": Press(words[1]); break;
				case "move": Move(words[1]); break;
				case "release": Release(); break;
				case "drag": Press(words[1]); Move(words[2]); Release(); break;
				case "key": Key(words[1]); break;
				case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
				case "send": Find(words[1]).SendMessage(words[2]); Engine.Step(); break;
				case "show": Engine.Output(Describe(Find(words[1]))); break;
				case "load": Application.LoadLevel(words[1]); Engine.Step(); break;
				default: Engine.Output("unknown command: " + command); break;
			}
		}
		catch (Exception e) { Engine.Output(e is ArgumentException ? e.Message : "error: " + e.Message); }
		return true;
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Engine.FrameTime); i++) Engine.Step();
	}

	static void Press(string target)
	{
		Engine.PointerPosition = Camera.main.WorldToScreenPoint(Target(target));
		Engine.PointerHeld = true;
		Engine.Step();
	}

	static void Release()
	{
		Engine.PointerHeld = false;
		Engine.Step();
	}

	/// <summary>Moves the pointer about 10 pixels a frame to the target, then holds it there half a second so dragged objects settle.</summary>
	static void Move(string target)
	{
		Vector3 from = Engine.PointerPosition, to = Camera.main.WorldToScreenPoint(Target(target));
		int steps = Math.Max(1, (int)Math.Ceiling(Vector3.Distance(from, to) / 10));
		for (int i = 1; i <= steps; i++)
		{
			Engine.PointerPosition = from + (to - from) * ((float)i / steps);
			Engine.Step();
		}
		Wait(0.5f);
	}

	static void Key(string name)
	{
		KeyCode key;
		if (!Enum.TryParse(name, out key)) throw new ArgumentException("no key " + name);
		Engine.KeysHeld.Add(key);
		Engine.Step();
		Engine.KeysHeld.Remove(key);
		Engine.Step();
	}

	static Vector3 Target(string target)
	{
		string[] xy = target.Split(',');
		float x, y;
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			return new Vector3(x, y, 0);
		return Find(target).transform.position;
	}

	static GameObject Find(string name)
	{
		GameObject go = Engine.FindAny(name);
		if (go == null) throw new ArgumentException("no object " + name);
		return go;
	}

	/// <summary>One line: active, position, scale, z angle, collider, material, texture, colour, text, particles.</summary>
	public static string Describe(GameObject go)
	{
		Transform t = go.transform;
		string s = go.name + (go.activeInHierarchy ? " active" : " inactive") + " pos " + t.position + " scale " + t.localScale
			+ " angle " + t.eulerAngles.z.ToString("F0", CultureInfo.InvariantCulture);
		Collider collider = go.GetComponent<Collider>();
		if (collider != null) s += collider.enabled ? " collider on" : " collider off";
		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer != null && renderer.sharedMaterial != null)
		{
			Material m = renderer.sharedMaterial;
			s += (renderer.enabled ? "" : " hidden") + " material " + m.name + " texture " + (m.mainTexture == null ? "none" : m.mainTexture.name) + " color " + m.color;
		}
		TextMesh text = go.GetComponent<TextMesh>();
		if (text != null) s += " text \"" + text.text.Replace("\n", "\\n") + "\" textcolor " + text.color;
		ParticleSystem particles = go.GetComponent<ParticleSystem>();
		if (particles != null) s += particles.isPlaying ? " playing" : " stopped";
		return s;
	}

	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		int i = 0;
		while (i < line.Length)
		{
			if (char.IsWhiteSpace(line[i])) { i++; continue; }
			int start = line[i] == '"' ? i + 1 : i;
			int end = line[i] == '"' ? line.IndexOf('"', start) : line.IndexOfAny(new[] { ' ', '\t' }, start);
			if (end < 0) end = line.Length;
			words.Add(line.Substring(start, end - start));
			i = end + 1;
		}
		return words;
	}
}
