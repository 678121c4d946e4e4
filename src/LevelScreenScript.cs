using PRIDALIN;
using UnityEngine;

/// <summary>
/// The activity list. Each activity sets ScrollId, the entry the list scrolls to when it opens again.
/// </summary>
public class LevelScreenScript : MonoBehaviour
{
	public static int ScrollId;

	void Start()
	{
		// On a new install the key is created with 1, so the activities can raise it.
		if (!PlayerPrefs.HasKey("LevelPlayed"))
		{
			PlayerPrefsX.SetInt("LevelPlayed", 1);
			PlayerPrefsX.Save();
		}
	}
}
