// Stand-in for the Unity engine (headless, written from the game's callers): renderers, colliders, the
// camera, materials, text, particles and audio. Nothing is drawn or heard: what would be is printed or
// kept as state. Not the engine itself; see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_shared, m_own;

		public bool enabled = true;

		public Material sharedMaterial { get { return m_own ?? m_shared; } set { m_shared = value; m_own = null; } }

		/// <summary>The renderer's own copy of its material, made on first read.</summary>
		public Material material
		{
			get
			{
				if (m_own == null) m_own = m_shared == null ? new Material(Shader.Find("Standard")) : new Material(m_shared);
				return m_own;
			}
			set { m_shared = value; m_own = null; }
		}

		/// <summary>A unit quad scaled by the transform; a text is 0.1 wide per character of its longest line.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 size = transform.lossyScale;
				TextMesh text = GetComponent<TextMesh>();
				if (text != null)
				{
					string[] lines = (text.text ?? "").Split('\n');
					int longest = 0;
					foreach (string line in lines) longest = Math.Max(longest, line.Length);
					size = Vector3.Scale(size, new Vector3(0.1f * longest, 0.1f * lines.Length, 0));
				}
				return new Bounds { size = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) };
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>A unit square in the object's plane, scaled by its transform.</summary>
	public class BoxCollider : Collider { }

	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The first active, enabled camera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.destroyed ? null : go.GetComponent<Camera>();
					if (c != null && c.isActiveAndEnabled) return c;
				}
				return null;
			}
		}

		public int pixelHeight { get { return Screen.height; } }

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();

		public Color color = Color.white;
		public Texture mainTexture;

		public Material(Shader shader) { name = shader == null ? "" : shader.name; }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			m_floats = new Dictionary<string, float>(source.m_floats);
		}

		public void SetFloat(string property, float value) { m_floats[property] = value; }
		public float GetFloat(string property) { float v; m_floats.TryGetValue(property, out v); return v; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	/// <summary>A picture; nothing reads its pixels back, so they are not kept.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public void SetPixels(Color[] colors) { }
		public void Apply() { }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	/// <summary>Prints "particles NAME" when played.</summary>
	public class ParticleSystem : Component
	{
		bool m_playing;

		public bool isPlaying { get { return m_playing; } }

		public void Play() { m_playing = true; Engine.Output("particles " + name); }
		public void Stop() { m_playing = false; }
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>Prints "sound SOURCE CLIP" on Play (with "(muted)" while the listener's volume is 0); plays for the clip's length.</summary>
	public class AudioSource : Behaviour
	{
		float m_endTime = -1;

		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get { return clip != null && m_endTime >= 0 && (loop || Time.time < m_endTime); } }

		public void Play()
		{
			Engine.Output("sound " + name + " " + (clip == null ? "none" : clip.name) + (AudioListener.volume == 0 ? " (muted)" : ""));
			m_endTime = clip == null ? -1 : Time.time + clip.length;
		}

		public void Stop() { m_endTime = -1; }
	}
}
