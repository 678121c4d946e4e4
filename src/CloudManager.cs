/*
 * Runs the sky scene. Start hides indicationcircle, begins animating plane toward a fixed point
 * and shows the circle after 5 seconds. Update scrolls six clouds to the right and wraps each one
 * back to the left.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;
public class CloudManager : MonoBehaviour {

	public static CloudManager Instance;

	public PRIDALINAnimationCurve curve;

	public GameObject cloud1,cloud2,cloud3,cloud4,cloud5,cloud6,plane,indicationcircle;

	// Use this for initialization
	void Start () {

		// Instance is assigned in Start, not Awake, so code that reads CloudManager.Instance
		// before this Start has run gets null.
		Instance = this;
		indicationcircle.SetActive (false);

		Animation2D.DoAnimate (plane.transform, new Vector3 (0.44f, 0.56f, -1.03f), Animation2D.AnimationMode.Position, false, 0, curve, 5, Vector3.one);
		StartCoroutine ("ManageIndication");
	}
	
	// Update is called once per frame
	void Update () {

		// Each cloud moves a fixed 0.05 units per frame, not scaled by Time.deltaTime, so speed
		// depends on frame rate. At 60 fps, crossing from -10 to 10 takes 400 frames, about 6.7 s.
		cloud1.transform.position += new Vector3 (0.05f, 0, 0);

		if (cloud1.transform.position.x >= 10) {
			cloud1.transform.position = new Vector3( -10 ,cloud1.transform.position.y,cloud1.transform.position.z);
		}
	
		cloud2.transform.position += new Vector3 (0.05f, 0, 0);

		if (cloud2.transform.position.x >= 10) {
			cloud2.transform.position = new Vector3( -10 ,cloud2.transform.position.y,cloud2.transform.position.z);
		}

		cloud3.transform.position += new Vector3 (0.05f, 0, 0);

		if (cloud3.transform.position.x >= 10) {
			cloud3.transform.position = new Vector3( -10 ,cloud3.transform.position.y,cloud3.transform.position.z);
		}



		cloud4.transform.position += new Vector3 (0.05f, 0, 0);

		if (cloud4.transform.position.x >= 10) {
			cloud4.transform.position = new Vector3( -10 ,cloud4.transform.position.y,cloud4.transform.position.z);
		}



		cloud5.transform.position += new Vector3 (0.05f, 0, 0);

		// cloud5 and cloud6 wrap at 12, back to -15 and -14. That gives them loops of 27 and 26
		// units, against 20 for the first four clouds.
		if (cloud5.transform.position.x >= 12) {
			cloud5.transform.position = new Vector3( -15 ,cloud5.transform.position.y,cloud5.transform.position.z);
		}




		cloud6.transform.position += new Vector3 (0.05f, 0, 0);

		if (cloud6.transform.position.x >= 12) {
			cloud6.transform.position = new Vector3( -14 ,cloud6.transform.position.y,cloud6.transform.position.z);
		}

	}

	IEnumerator ManageIndication(){
		// This wait uses the same 5 that Start passes to the plane animation call, so change both
		// together to keep them aligned.
		yield return new WaitForSeconds (5);
		indicationcircle.SetActive (true);
	}
}
