// Stand-in for the Unity engine (headless, written from the game's callers): the frame loop, messages,
// coroutines, invokes and scene loading, with the few calls a host program (the Player, the tests) makes.
// Not the engine itself; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;

		/// <summary>Where log lines, sounds, scene loads, urls and errors go.</summary>
		public static Action<string> Output = Console.WriteLine;

		/// <summary>Where the saved preferences are kept.</summary>
		public static string PrefsPath { get { return s_prefsPath; } set { s_prefsPath = value; PlayerPrefs.Reload(); } }

		/// <summary>The pointer in screen pixels and the keys held, as the host feeds them.</summary>
		public static Vector3 PointerPosition;
		public static bool PointerHeld;
		public static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();

		public static string CurrentScene { get; private set; }

		internal struct Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public int frame;
		}

		internal static int frame;
		internal static bool building;
		internal static string pendingScene;
		internal static readonly List<GameObject> objects = new List<GameObject>(), built = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> destroyQueue = new List<Object>();

		static string s_prefsPath;
		static bool s_endOfFrame;
		static GameObject s_pressed;
		static readonly List<KeyValuePair<string, Action>> s_scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		/// <summary>Adds a scene to the list LoadLevel loads from; the first one added is index 0.</summary>
		public static void AddScene(string name, Action build) { s_scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>The first active object with that name, else the first inactive one.</summary>
		public static GameObject FindAny(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go != null) return go;
			foreach (GameObject o in objects)
				if (!o.destroyed && o.name == name) return o;
			return null;
		}

		/// <summary>Forgets every object, scene and input; time starts again at 0.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) Kill(go);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); s_scenes.Clear();
			frame = 0;
			pendingScene = null;
			s_pressed = null;
			PointerHeld = false;
			KeysHeld.Clear();
			Input.BeginFrame();
			AudioListener.volume = 1;
			PlayerPrefs.Reload();
		}

		/// <summary>Unloads every object not kept with DontDestroyOnLoad, then builds the scene.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			List<GameObject> doomed = objects.FindAll(go => !go.destroyed && !go.transform.root.gameObject.persistent);
			foreach (GameObject go in doomed)
				if (go.activeInHierarchy) Disable(go);
			foreach (GameObject go in doomed) Kill(go);
			Compact();
			CurrentScene = name;
			Output("scene " + name);
			Action build = s_scenes.Find(s => s.Key == name).Value;
			building = true;
			built.Clear();
			try { if (build != null) build(); }
			catch (Exception e) { Error(e.ToString()); }
			finally { building = false; }
			foreach (GameObject go in built.ToArray())
				if (!go.destroyed && go.activeInHierarchy) AwakenObject(go);
		}

		/// <summary>One frame: Start, pointer messages, Update, invokes, coroutines, LateUpdate, end of frame.</summary>
		public static void Step()
		{
			frame++;
			Input.BeginFrame();
			// No FixedUpdate is ever called in this stub, while Unity calls it on its fixed
			// timestep ahead of Update.
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && b.awoken && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
			SendMouseEvents();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.isActiveAndEnabled) Call(b, "Update");
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.target.destroyed) invokes.Remove(inv);
				else if (frame >= inv.frame && Time.time >= inv.time - 1e-4f)
				{
					invokes.Remove(inv);
					if (FindMethod(inv.target.GetType(), inv.method) == null)
						Error("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
					else Call(inv.target, inv.method);
				}
			}
			RunCoroutines();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
			s_endOfFrame = true;
			RunCoroutines();
			s_endOfFrame = false;
			foreach (Object o in destroyQueue.ToArray())
			{
				if (o.destroyed) continue;
				GameObject go = o as GameObject;
				if (go != null)
				{
					List<GameObject> tree = new List<GameObject>();
					Collect(go.transform, tree);
					foreach (GameObject t in tree)
						if (t.activeInHierarchy) Disable(t);
					Kill(go);
					go.transform.Detach();
					continue;
				}
				Component c = (Component)o;
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken && b.isActiveAndEnabled) Call(b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			destroyQueue.Clear();
			Compact();
			if (pendingScene != null) LoadScene(pendingScene);
		}

		internal static string SceneName(int index)
		{
			if (index >= 0 && index < s_scenes.Count) return s_scenes[index].Key;
			Error("Scene index " + index + " is not in the scene list");
			return null;
		}

		internal static void Error(string message) { Output("error: " + message); }

		internal static MethodInfo FindMethod(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo m;
			if (s_methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			s_methods[key] = m;
			return m;
		}

		/// <summary>Calls a message method by name if the behaviour has one; errors become lines, as in the engine.</summary>
		internal static bool Call(Behaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return false;
			try
			{
				// Any message that returns an IEnumerator is started as a coroutine, Update and
				// LateUpdate included. Unity runs Start and similar messages this way but reports
				// an error for an Update coroutine.
				IEnumerator routine = m.Invoke(b, null) as IEnumerator;
				if (routine != null) ((MonoBehaviour)b).StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, b.GetType().Name + "." + name); }
			return true;
		}

		internal static bool Send(GameObject go, string name)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) found |= Call((MonoBehaviour)c, name);
			return found;
		}

		internal static void Awaken(Behaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.isActiveAndEnabled) Call(b, "OnEnable");
		}

		/// <summary>Awake and OnEnable for the behaviours of an object and its children that are now active.</summary>
		internal static void AwakenTree(GameObject go)
		{
			if (building || go.destroyed || !go.activeInHierarchy) return;
			AwakenObject(go);
			for (int i = 0; i < go.transform.childCount; i++) AwakenTree(go.transform.GetChild(i).gameObject);
		}

		/// <summary>Applies a change to an object's activity or parent, then OnEnable/OnDisable where activeInHierarchy changed.</summary>
		internal static void ChangeHierarchy(GameObject root, Action change)
		{
			List<GameObject> tree = new List<GameObject>();
			Collect(root.transform, tree);
			bool[] before = tree.ConvertAll(go => go.activeInHierarchy).ToArray();
			change();
			if (building) return;
			for (int i = 0; i < tree.Count; i++)
			{
				bool now = tree[i].activeInHierarchy;
				if (now == before[i] || tree[i].destroyed) continue;
				if (!now) { Disable(tree[i]); continue; }
				foreach (Component c in tree[i].components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || b.destroyed) continue;
					if (!b.awoken) Awaken(b);
					else if (b.isActiveAndEnabled) Call(b, "OnEnable");
				}
			}
		}

		internal static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e)
			{
				c.done = true;
				Report(e, c.owner.GetType().Name + " coroutine");
				return;
			}
			object wait = c.routine.Current;
			c.atEndOfFrame = wait is WaitForEndOfFrame;
			c.frame = c.atEndOfFrame && !s_endOfFrame ? frame : frame + 1;
			WaitForSeconds seconds = wait as WaitForSeconds;
			c.time = seconds == null ? 0 : Time.time + seconds.seconds;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (c.atEndOfFrame != s_endOfFrame || frame < c.frame || Time.time < c.time - 1e-4f) continue;
				Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		/// <summary>
		/// Only OnMouseDown, OnMouseUp, OnMouseUpAsButton and OnMouseDrag are sent. Unity also
		/// sends OnMouseEnter, OnMouseOver and OnMouseExit, which never arrive in this stub.
		/// </summary>
		static void SendMouseEvents()
		{
			Camera cam = Camera.main;
			RaycastHit hit;
			GameObject over = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
			if (Input.down)
			{
				s_pressed = over;
				if (over != null) Send(over, "OnMouseDown");
			}
			else if (Input.up)
			{
				GameObject pressed = s_pressed;
				s_pressed = null;
				if (pressed == null || !pressed.activeInHierarchy) return;
				Send(pressed, "OnMouseUp");
				if (pressed == over) Send(pressed, "OnMouseUpAsButton");
			}
			else if (Input.held && s_pressed != null && s_pressed.activeInHierarchy) Send(s_pressed, "OnMouseDrag");
		}

		static void AwakenObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour && !c.destroyed && go.activeInHierarchy) Awaken((Behaviour)c);
		}

		static void Disable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && !b.destroyed && b.awoken && b.enabled) Call(b, "OnDisable");
				if (b is MonoBehaviour) ((MonoBehaviour)b).StopAllCoroutines();
			}
		}

		/// <summary>
		/// Destroying only sets the destroyed flags, and no OnDestroy is sent, here or when a scene
		/// unloads. Unity calls OnDestroy on the behaviours of every object it destroys.
		/// </summary>
		static void Kill(GameObject go)
		{
			List<GameObject> tree = new List<GameObject>();
			Collect(go.transform, tree);
			foreach (GameObject o in tree)
			{
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
			}
		}

		static void Collect(Transform t, List<GameObject> into)
		{
			into.Add(t.gameObject);
			for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), into);
		}

		static void Compact()
		{
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
		}

		static void Report(Exception e, string where)
		{
			Error(e.GetType().Name + ": " + e.Message + " (" + where + ")");
		}
	}
}
