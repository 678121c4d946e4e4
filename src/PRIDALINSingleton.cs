using UnityEngine;

/// <summary>
/// Gives a script one instance per scene through Instance: the component of type T in the scene, made on
/// an object of its own on first use where the scene has none.
/// </summary>
public class PRIDALINSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T s_instance;

	public static T Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = FindObjectOfType<T>();
				if (s_instance == null)
				{
					s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return s_instance;
		}
	}
}
