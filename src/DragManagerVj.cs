using UnityEngine;
using PRIDALIN;

/// <summary>
/// Drags a tool of the mechanic scene. A press sends "Drag_" plus this object's name to the scene's
/// MechanicScript; while held the object follows the pointer plus the config's offset; on release it goes
/// back to where it was picked up, as the game's other drags do, and sends "Action_Up".
/// </summary>
public class DragManagerVj : MonoBehaviour
{
	public DragConfig config;

	Vector3 m_startPos;
	bool m_dragging;

	void OnMouseDown()
	{
		if (!InputX.enabled)
		{
			return;
		}
		m_dragging = true;
		m_startPos = transform.position;
		MechanicScript.Instance.SendMessage("Drag_" + name);
	}

	void OnMouseDrag()
	{
		if (!m_dragging)
		{
			return;
		}
		Ray ray = Camera.main.ScreenPointToRay(InputX.mousePosition);
		transform.position = new Vector3(ray.origin.x + config.Offset.x, ray.origin.y + config.Offset.y, m_startPos.z + config.Offset.z);
	}

	void OnMouseUp()
	{
		if (!m_dragging)
		{
			return;
		}
		m_dragging = false;
		transform.position = m_startPos;
		MechanicScript.Instance.SendMessage("Action_Up");
	}
}
