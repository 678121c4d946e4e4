/*
 * A value type carrying one Vector3 offset, copied wherever it is passed.
 */
using UnityEngine;

public struct DragConfig {
	public Vector3 Offset;
}
