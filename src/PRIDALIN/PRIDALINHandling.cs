using UnityEngine;

namespace PRIDALIN
{
	public static class PRIDALINHandling
	{
		/// <summary>
		/// Puts the object under the toolkit's one root object, "PRIDALIN", which survives scene loads.
		/// </summary>
		public static void MakeChildOfPRIDALIN(Transform child)
		{
			GameObject root = GameObject.Find("PRIDALIN");
			if (root == null)
			{
				root = new GameObject("PRIDALIN");
				UnityEngine.Object.DontDestroyOnLoad(root);
			}
			child.parent = root.transform;
		}
	}
}
