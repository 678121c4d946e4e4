using UnityEngine;

/// <summary>
/// The activity list. Each activity sets ScrollId, the entry the list scrolls to when it opens again.
/// </summary>
public class LevelScreenScript : MonoBehaviour
{
	public static int ScrollId;
}
