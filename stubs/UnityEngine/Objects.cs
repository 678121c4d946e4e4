// Stand-in for the Unity engine (headless, written from the game's callers): objects, the hierarchy and
// behaviours. Not the engine itself; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		/// <summary>A destroyed object compares equal to null and tests false, as in the engine.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Removed at the end of the frame.</summary>
		public static void Destroy(Object o) { if (o) Engine.destroyQueue.Add(o); }

		/// <summary>
		/// Unity accepts a component and keeps its object, and it works only on root objects. In
		/// this stub the cast throws for a component, and for a child object the whole tree of its
		/// root is kept.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject)o).transform.root.gameObject.persistent = true;
		}

		/// <summary>A copy of the object with its children, components and their field values.</summary>
		public static Object Instantiate(Object original)
		{
			// Unity's Instantiate also takes a component and returns the clone's matching
			// component. In this stub the cast throws for anything but a GameObject.
			GameObject go = (GameObject)original;
			GameObject copy = go.Clone(null);
			copy.name = go.name + "(Clone)";
			Engine.AwakenTree(copy);
			return copy;
		}

		/// <summary>The first active, live component of that type.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				T c = go.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		internal object Copy() { return MemberwiseClone(); }
	}

	public enum PrimitiveType { Plane, Quad }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool m_active = true;

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.objects.Add(this);
			if (Engine.building) Engine.built.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy
		{
			get { Transform p = transform.parent; return m_active && (p == null || p.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == m_active) return;
			Engine.ChangeHierarchy(this, () => m_active = value);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = Add((T)Activator.CreateInstance(typeof(T), true));
			if (c is MonoBehaviour) Engine.behaviours.Add(c as MonoBehaviour);
			if (!Engine.building && activeInHierarchy && c is Behaviour) Engine.Awaken(c as Behaviour);
			return c;
		}

		T Add<T>(T c) where T : Component
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		/// <summary>The first active object with that name.</summary>
		public static GameObject Find(string name)
		{
			// Only whole names are compared here, while Unity's Find also takes a path with
			// slashes.
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>A unit quad in the xy plane with a renderer and a box collider.</summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			// Plane and Quad both become the same unit quad with a BoxCollider. In Unity a plane
			// is 10 by 10 units in the xz plane, and both come with a MeshCollider.
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Standard"));
			go.AddComponent<BoxCollider>();
			return go;
		}

		/// <summary>Calls the method on every behaviour of an active object; an error line when none has it.</summary>
		public void SendMessage(string methodName)
		{
			if (activeInHierarchy && !Engine.Send(this, methodName))
				Engine.Error("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.m_active = m_active;
			Transform t = transform, ct = copy.transform;
			ct.parent = parent;
			ct.localPosition = parent == null ? t.position : t.localPosition;
			ct.localEulerAngles = parent == null ? t.eulerAngles : t.localEulerAngles;
			ct.localScale = parent == null ? t.lossyScale : t.localScale;
			for (int i = 1; i < components.Count; i++)
			{
				if (components[i].destroyed) continue;
				// Components are copied with MemberwiseClone, so their fields keep pointing where
				// the original's did, even at the original's own children. Unity's Instantiate
				// points such references at the new copy.
				Component c = (Component)components[i].Copy();
				c.go = copy;
				copy.components.Add(c);
				Behaviour b = c as Behaviour;
				if (b != null) b.awoken = b.started = false;
				if (c is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)c);
			}
			for (int i = 0; i < t.childCount; i++) t.GetChild(i).gameObject.Clone(ct);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
	}

	/// <summary>Position, rotation about z (the game is 2D) and scale, relative to the parent.</summary>
	public class Transform : Component
	{
		Transform m_parent;
		readonly List<Transform> m_children = new List<Transform>();
		Vector3 m_localPosition, m_localEuler, m_localScale = Vector3.one;

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
		public Vector3 localEulerAngles
		{
			get { return new Vector3(Wrap(m_localEuler.x), Wrap(m_localEuler.y), Wrap(m_localEuler.z)); }
			set { m_localEuler = value; }
		}

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { Vector3 e = localEulerAngles; e.z = Wrap(WorldAngle); return e; }
			set { value.z -= m_parent == null ? 0 : m_parent.WorldAngle; localEulerAngles = value; }
		}

		public Vector3 lossyScale
		{
			get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
		}

		float WorldAngle { get { return m_localEuler.z + (m_parent == null ? 0 : m_parent.WorldAngle); } }

		/// <summary>Setting the parent keeps the world position, angle and scale.</summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if (value == m_parent) return;
				Vector3 p = position, s = lossyScale;
				float angle = WorldAngle;
				Engine.ChangeHierarchy(gameObject, () =>
				{
					if (m_parent != null) m_parent.m_children.Remove(this);
					m_parent = value;
					if (value != null) value.m_children.Add(this);
				});
				m_localEuler.z = angle - (value == null ? 0 : value.WorldAngle);
				m_localScale = value == null ? s : Vector3.Unscale(s, value.lossyScale);
				position = p;
			}
		}

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return m_children.Count; } }
		public Transform GetChild(int index) { return m_children[index]; }

		public Transform FindChild(string name)
		{
			foreach (Transform c in m_children)
				if (c.name == name) return c;
			return null;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = m_localPosition + Vector3.RotateZ(Vector3.Scale(m_localScale, p), m_localEuler.z);
			return m_parent == null ? local : m_parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = m_parent == null ? p : m_parent.InverseTransformPoint(p);
			return Vector3.Unscale(Vector3.RotateZ(inParent - m_localPosition, -m_localEuler.z), m_localScale);
		}

		internal void Detach()
		{
			if (m_parent != null) m_parent.m_children.Remove(this);
			m_parent = null;
		}

		static float Wrap(float a) { a %= 360; return a < 0 ? a + 360 : a; }
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (value == m_enabled) return;
				m_enabled = value;
				if (!awoken || !gameObject.activeInHierarchy) return;
				Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool isActiveAndEnabled { get { return !destroyed && m_enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		/// <summary>Runs the routine to its first yield now, then on as its yields say.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Engine.Error("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Advance(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null));
		}

		public void StopCoroutine(IEnumerator routine) { Engine.coroutines.ForEach(c => { if (c.routine == routine) c.done = true; }); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopAllCoroutines() { Engine.coroutines.ForEach(c => { if (c.owner == this) c.done = true; }); }

		/// <summary>Calls the method by name after the delay (at the earliest on the next frame).</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, time = Time.time + time, frame = Engine.frame + 1 });
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done, atEndOfFrame;
		internal int frame;
		internal float time;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class HideInInspector : Attribute { }
}
