using UnityEngine;

namespace PRIDALIN
{
	public static class DragChecking
	{
		/// <summary>
		/// Whether the two points lie within range of each other in the screen plane. Depth is left out,
		/// because a dragged object is lifted toward the camera.
		/// </summary>
		public static bool IsReach(Vector3 a, Vector3 b, float range)
		{
			return Vector2.Distance(a, b) <= range;
		}
	}
}
