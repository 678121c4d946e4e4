using System.Collections.Generic;
using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Drags the registered objects with the pointer. A press over one (a ray through the config's camera)
	/// starts a drag and calls onDragStarted; while the button is held the object follows the pointer plus
	/// the config's offset; the release, or ForceRemoveDragged, lets go of it and calls onDragEnded.
	/// </summary>
	public class PRIDALINDrag2D : PRIDALINSingleton<PRIDALINDrag2D>
	{
		public delegate void OnDragStarted(GameObject o);
		public delegate void OnDragEnded(GameObject o);

		public OnDragStarted onDragStarted;
		public OnDragEnded onDragEnded;

		PRIDALINDrag2DConfig m_config;
		readonly List<GameObject> m_draggables = new List<GameObject>();
		GameObject m_dragged;
		float m_draggedZ;

		public void SetConfig(PRIDALINDrag2DConfig config)
		{
			m_config = config;
		}

		public void ClearDraggableList()
		{
			m_draggables.Clear();
		}

		public void AddToDraggable(GameObject o)
		{
			if (!m_draggables.Contains(o))
			{
				m_draggables.Add(o);
			}
		}

		/// <summary>
		/// Lets go of the dragged object at once, as a release would; the callers rely on onDragEnded
		/// putting their state back (CargoSortingScript: "when the drag ends, CheckOnDragEnded sees...").
		/// </summary>
		public void ForceRemoveDragged()
		{
			GameObject dragged = m_dragged;
			if (dragged == null)
			{
				return;
			}
			m_dragged = null;
			if (onDragEnded != null)
			{
				onDragEnded(dragged);
			}
		}

		void Update()
		{
			Ray ray = m_config.camera.ScreenPointToRay(InputX.mousePosition);
			if (m_dragged == null)
			{
				RaycastHit hit;
				if (InputX.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit) && m_draggables.Contains(hit.collider.gameObject))
				{
					m_dragged = hit.collider.gameObject;
					m_draggedZ = m_dragged.transform.position.z + m_config.offset.z;
					if (onDragStarted != null)
					{
						onDragStarted(m_dragged);
					}
				}
				return;
			}
			if (InputX.GetMouseButtonUp(0))
			{
				ForceRemoveDragged();
				return;
			}
			Transform t = m_dragged.transform;
			Vector3 target = new Vector3(ray.origin.x + m_config.offset.x, ray.origin.y + m_config.offset.y, m_draggedZ);
			t.position = m_config.smoothLerp ? Vector3.Lerp(t.position, target, Time.deltaTime * m_config.lerpSpeed) : target;
		}
	}

	/// <summary>How PRIDALINDrag2D drags: through which camera, at what offset from the pointer, how smoothly.</summary>
	public class PRIDALINDrag2DConfig
	{
		public Camera camera;
		public Vector3 offset;
		public bool smoothLerp;
		public float lerpSpeed = 10;

		public static PRIDALINDrag2DConfig GetDefaultConfig()
		{
			PRIDALINDrag2DConfig config = new PRIDALINDrag2DConfig();
			config.camera = Camera.main;
			return config;
		}
	}
}
