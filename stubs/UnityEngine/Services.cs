// Stand-in for the Unity engine (headless, written from the game's callers): input, time, screen, physics,
// application, saved preferences and the log. Not the engine itself; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	/// <summary>The pointer and keys as the host feeds them, read once per frame.</summary>
	public static class Input
	{
		internal static Vector3 position;
		internal static bool held, down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return position; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		internal static void BeginFrame()
		{
			position = Engine.PointerPosition;
			down = Engine.PointerHeld && !held;
			up = !Engine.PointerHeld && held;
			held = Engine.PointerHeld;
			keysUp.Clear();
			foreach (KeyCode k in keys) if (!Engine.KeysHeld.Contains(k)) keysUp.Add(k);
			keys.Clear(); keys.UnionWith(Engine.KeysHeld);
		}
	}

	/// <summary>Game time advances a fixed 1/60 s per frame; real time is game time here.</summary>
	public static class Time
	{
		public static float time { get { return Engine.frame * Engine.FrameTime; } }
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float realtimeSinceStartup { get { return time; } }
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Physics
	{
		/// <summary>The nearest active, enabled box collider in front of the ray's origin whose unit square the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || ray.direction.z == 0) continue;
				Transform t = go.transform;
				if (t.lossyScale.x == 0 || t.lossyScale.y == 0) continue;
				float distance = (t.position.z - ray.origin.z) / ray.direction.z;
				if (distance < 0 || found && distance > hit.distance) continue;
				Vector3 local = t.InverseTransformPoint(ray.GetPoint(distance));
				if (Math.Abs(local.x) > 0.5f || Math.Abs(local.y) > 0.5f) continue;
				hit.collider = box;
				hit.distance = distance;
				found = true;
			}
			return found;
		}
	}

	public static class Application
	{
		/// <summary>Loads the scene at the end of the frame, from the list the host registered.</summary>
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void LoadLevel(int index) { Engine.pendingScene = Engine.SceneName(index); }

		/// <summary>Prints "url URL".</summary>
		public static void OpenURL(string url) { Engine.Output("url " + url); }
	}

	/// <summary>Saved integers, one "key=value" line each in the host's plain text file.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> s_values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (s_values != null) return s_values;
				s_values = new Dictionary<string, int>();
				if (Engine.PrefsPath != null && File.Exists(Engine.PrefsPath))
					foreach (string line in File.ReadAllLines(Engine.PrefsPath))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0) s_values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1), CultureInfo.InvariantCulture);
					}
				return s_values;
			}
		}

		internal static void Reload() { s_values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { int v; Values.TryGetValue(key, out v); return v; }
		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save()
		{
			if (Engine.PrefsPath == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in Values) lines.Add(kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(Engine.PrefsPath, lines);
		}
	}

	public static class Resources
	{
		/// <summary>Nothing is loaded from resources here, so nothing is unloaded.</summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Error(message == null ? "Null" : message.ToString()); }
	}
}
