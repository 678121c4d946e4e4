using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Saved progress over PlayerPrefs. GetInt tells whether the key was ever saved, so callers only raise
	/// a value that exists.
	/// </summary>
	public static class PlayerPrefsX
	{
		public static bool GetInt(string key, out int value)
		{
			if (!PlayerPrefs.HasKey(key))
			{
				value = 0;
				return false;
			}
			value = PlayerPrefs.GetInt(key);
			return true;
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}
}
