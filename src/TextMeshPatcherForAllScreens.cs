/*
 * Component whose only member is a private float field set to 2000.
 */
using UnityEngine;

public class TextMeshPatcherForAllScreens : MonoBehaviour {
	private float IdealScreenWeight = 2000f;
}
