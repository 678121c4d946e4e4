/*
 * Receives a press-and-release click on this object's collider through OnMouseUpAsButton and
 * checks InputX.enabled.
 */
using UnityEngine;
using PRIDALIN;


public class MoreBtnEvent : MonoBehaviour {

	void OnMouseUpAsButton () {
		if (InputX.enabled) {
			
		}
	}
}
