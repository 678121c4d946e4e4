/*
 * Lets the player drag this object. A press shifts it by 0.7 on x and y and by -1 on z. Dragging
 * doubles its scale, makes it follow the pointer and fades two window objects once it passes their
 * x. Release restores the position and scale saved in Awake.
 */
using UnityEngine;
using PRIDALIN;

public class DragManagerJalrolix : MonoBehaviour {

	Vector3 Default_Pos;
	Vector3 defaultScale;

	private Transform _transform;
	public GameObject centerleftwindow;
	public GameObject centerrightwindow;




	void Awake() 
	{
		_transform = transform;
		Default_Pos = _transform.position;
		defaultScale = _transform.localScale;
	}

	void OnMouseDown()
	{
		_transform.position = _transform.position + new Vector3 (0.7f, 0.7f, -1); 

	}


	void OnMouseDrag() {


		_transform.localScale = new Vector3 (2, 2, 2);
		Ray ray = Camera.main.ScreenPointToRay(InputX.mousePosition);
		_transform.position = new Vector3(ray.origin.x, ray.origin.y, _transform.position.z);

		// This compares the world x of the dragged object with the windows' local x. Every drag
		// frame past that mark lowers RGB by 1 and alpha by 0.1, so an alpha of 1 reaches 0 after
		// ten frames.
		if (_transform.position.x >= centerleftwindow.transform.localPosition.x) {
			centerleftwindow.GetComponent<Renderer> ().material.color -= new Color (1, 1, 1, 0.1f);
		}

		if (_transform.position.x >= centerrightwindow.transform.localPosition.x) {
			centerrightwindow.GetComponent<Renderer> ().material.color -= new Color (1, 1, 1, 0.1f);
		}

	}

	void OnMouseUp()
	{
		_transform.position = Default_Pos; 
		_transform.localScale = defaultScale;
	}
}
