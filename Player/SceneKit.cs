using System;
using System.Reflection;
using PRIDALIN;
using UnityEngine;

/// <summary>
/// What the scene builders share: objects with a renderer and a box collider, buttons, cameras, and the
/// blank placeholders for the references a scene leaves empty.
/// </summary>
public static class SceneKit
{
	static int s_placeholders;

	/// <summary>An object with a renderer (its material named after it) and a box collider.</summary>
	public static GameObject Obj(string name, float x, float y, Transform parent = null, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Standard")) { name = name };
		go.AddComponent<BoxCollider>();
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>An object with a renderer and no collider: something to see that is never pressed.</summary>
	public static GameObject Sprite(string name, float x, float y, Transform parent = null, float z = 0)
	{
		GameObject go = Group(name, x, y, parent, z).gameObject;
		go.AddComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Standard")) { name = name };
		return go;
	}

	/// <summary>An object with a renderer and a text.</summary>
	public static TextMesh Text(string name, float x, float y, Transform parent = null)
	{
		return Obj(name, x, y, parent).AddComponent<TextMesh>();
	}

	public static T Script<T>(string name) where T : MonoBehaviour
	{
		return new GameObject(name).AddComponent<T>();
	}

	public static Camera MainCamera(float x = 0, float y = 0)
	{
		Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
		cam.transform.position = new Vector3(x, y, -10);
		return cam;
	}

	/// <summary>A UIButtonXX that sends "Action_" plus its name to the receiver.</summary>
	public static GameObject Button(string name, Component receiver, float x, float y, Transform parent = null)
	{
		GameObject go = Obj(name, x, y, parent, -1);
		go.AddComponent<UIButtonXX>().Button_Reference = receiver.gameObject;
		return go;
	}

	/// <summary>An empty object placed under the parent.</summary>
	public static Transform Group(string name, float x, float y, Transform parent = null, float z = 0)
	{
		Transform t = new GameObject(name).transform;
		t.parent = parent;
		t.localPosition = new Vector3(x, y, z);
		return t;
	}

	/// <summary>
	/// The settings corner the activities share, in a group: SettingBtn, and three panels parked above
	/// the screen (y 6) that hold LevelBtn, SoundBtn and ShareBtn. All send to the receiver.
	/// </summary>
	public static Transform Settings(string group, Component receiver, out Transform[] panels, out Transform sound, Transform parent = null)
	{
		Transform settings = Group(group, 0, 0, parent, parent == null ? -5 : 5);
		Button("SettingBtn", receiver, 6, 4.11f, settings);
		panels = new Transform[3];
		string[] buttons = { "LevelBtn", "SoundBtn", "ShareBtn" };
		for (int i = 0; i < 3; i++)
		{
			panels[i] = Group("settingPanel" + i, 4.6f - 1.4f * i, 6, settings);
			Button(buttons[i], receiver, 0, 0, panels[i]);
		}
		sound = panels[1].GetChild(0);
		return settings;
	}

	/// <summary>
	/// Fills the script's empty public references with blank placeholders named after the field (array
	/// entries: name plus index): objects apart from every other placeholder (particle systems without a
	/// collider), textures, materials, clips and linear curves. The arrays named get that length first.
	/// </summary>
	public static T Fill<T>(T script, params (string field, int length)[] arrays) where T : MonoBehaviour
	{
		foreach ((string field, int length) in arrays)
		{
			FieldInfo f = typeof(T).GetField(field);
			Array old = (Array)f.GetValue(script);
			Array sized = Array.CreateInstance(f.FieldType.GetElementType(), length);
			if (old != null) Array.Copy(old, sized, Math.Min(old.Length, length));
			f.SetValue(script, sized);
		}
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (!f.FieldType.IsArray)
			{
				if (IsEmpty(f.GetValue(script))) f.SetValue(script, Placeholder(f.FieldType, f.Name));
				continue;
			}
			Array values = (Array)f.GetValue(script);
			for (int i = 0; values != null && i < values.Length; i++)
				if (IsEmpty(values.GetValue(i))) values.SetValue(Placeholder(f.FieldType.GetElementType(), f.Name + i), i);
		}
		return script;
	}

	static bool IsEmpty(object value)
	{
		return value == null || value is UnityEngine.Object && !(UnityEngine.Object)value;
	}

	static object Placeholder(Type type, string name)
	{
		if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(64, 64) { name = name };
		if (type == typeof(Material)) return new Material(Shader.Find("Standard")) { name = name };
		if (type == typeof(AudioClip)) return new AudioClip(name, 1);
		if (type == typeof(PRIDALINAnimationCurve)) return new PRIDALINAnimationCurve();
		if (type == typeof(Camera)) return Camera.main;
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
		if (type == typeof(ParticleSystem)) return Group(name, 1000 + 10 * s_placeholders++, 1000).gameObject.AddComponent<ParticleSystem>();
		GameObject go = Obj(name, 1000 + 10 * s_placeholders++, 1000);
		if (type == typeof(TextMesh)) return go.AddComponent<TextMesh>();
		if (type == typeof(GameObject)) return go;
		if (type == typeof(Transform)) return go.transform;
		if (type == typeof(Renderer)) return go.GetComponent<Renderer>();
		if (typeof(Collider).IsAssignableFrom(type)) return go.GetComponent<BoxCollider>();
		return null;
	}
}
