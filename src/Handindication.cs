/*
 * Animates this hand toward the object named IndicationCircle. After 1.5 s it deactivates that
 * circle and the object named handIndication. The coroutine starts before the lookups, but only
 * reads them after its wait.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class Handindication : MonoBehaviour {

	public PRIDALINAnimationCurve curve;

	GameObject indicator;
	GameObject handIndicator;

	// Use this for initialization
	void Start () {

		StartCoroutine ("deactivateIndication");

		indicator = GameObject.Find ("IndicationCircle");
		handIndicator = GameObject.Find ("handIndication");
		Animation2D.DoAnimate (transform, indicator.transform.position, Animation2D.AnimationMode.Position, false, 0.5f, curve, 1, Vector3.one);
		
	}
	
	IEnumerator deactivateIndication(){
		yield return new WaitForSeconds (1.5f);
		indicator.SetActive (false);
		handIndicator.SetActive (false);
	}

	// Update is called once per frame
	void Update () {

	}
}
