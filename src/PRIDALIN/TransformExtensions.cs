using UnityEngine;

namespace PRIDALIN
{
	public static class TransformExtensions
	{
		/// <summary>
		/// Gives the quad its texture's aspect, the longer side size units long. Callers then multiply this
		/// base scale.
		/// </summary>
		public static void PixelPerfectQuad(this Transform t, float size = 1)
		{
			float aspect = Aspect(t);
			t.localScale = aspect >= 1 ? new Vector3(size, size / aspect, 1) : new Vector3(size * aspect, size, 1);
		}

		/// <summary>Scales the quad so each texel covers one screen pixel under the main camera.</summary>
		public static void PixelPerfectScale(this Transform t)
		{
			Texture texture = t.GetComponent<Renderer>().sharedMaterial.mainTexture;
			float unitsPerPixel = 2 * Camera.main.orthographicSize / Screen.height;
			t.localScale = texture == null ? Vector3.one : new Vector3(texture.width * unitsPerPixel, texture.height * unitsPerPixel, 1);
		}

		/// <summary>Moves the parent to the middle of its children, leaving the children where they are.</summary>
		public static void CenterOnChildren(this Transform parent)
		{
			int count = parent.childCount;
			if (count == 0)
			{
				return;
			}
			Transform[] children = new Transform[count];
			Vector3 min = parent.GetChild(0).position;
			Vector3 max = min;
			for (int i = 0; i < count; i++)
			{
				children[i] = parent.GetChild(i);
				Vector3 p = children[i].position;
				min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
				max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
			}
			foreach (Transform child in children)
			{
				child.parent = null;
			}
			parent.position = (min + max) / 2;
			foreach (Transform child in children)
			{
				child.parent = parent;
			}
		}

		static float Aspect(Transform t)
		{
			Texture texture = t.GetComponent<Renderer>().sharedMaterial.mainTexture;
			return texture == null || texture.height == 0 ? 1 : (float)texture.width / texture.height;
		}
	}
}
