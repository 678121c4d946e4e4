/*
 * Runs a drag-and-drop screw-removal step: the object this component sits on is pressed, dragged
 * with the pointer, then released back to a rest point. Pressing shows indicator circles for
 * screws still in place. Dragging near a screw hides that screw and its indicator, animates a
 * replacement object, plays a drill sound and, 0.8 seconds later via Invoke, a particle burst.
 * Five counters record which screws are done, and release checks them to reveal the next panel.
 */
using UnityEngine;
using PRIDALIN;
using PRIDALIN.Components;

public class Activity2Script : MonoBehaviour
{
	public PRIDALINAnimationCurve curve; 
	private Transform _transform; 
	/// <summary>
	/// Done flags for the five screws: each stays 0 until its screw is removed, then holds its own
	/// number (count1 = 1 through count5 = 5), and every check compares against that exact value.
	/// </summary>
	int count1 = 0; 
	int count2 = 0; 
	int count3 = 0; 
	int count4 = 0; 
	int count5 = 0; 
	Vector3 oldpos; 
	/// <summary>
	/// Captured in Start and put back on release, undoing the 2x scale applied while dragging.
	/// </summary>
	Vector3 oldscale; 
	public GameObject originaltoprightscrue; 
	public GameObject originaltopleftscrue; 
	public GameObject originalcenterscrue; 
	public GameObject originalbottomrightscrue; 
	public GameObject originalbottomleftscru; 
	public GameObject panel; 
	public GameObject bottomrightscrue1; 
	public GameObject bottomrightscrue; 
	public GameObject toprightscrue1; 
	public GameObject toprightscrue; 
	public GameObject centerscreu; 
	public GameObject centerscrue1; 
	public GameObject IndicationCirclecenter; 
	public GameObject indicationCircletopright; 
	public GameObject indicationcirclebottomright; 
	public GameObject toprightbigscrue; 
	public GameObject bottomrightbigscrue; 
	public GameObject centerbigscrue;
	public GameObject indicationLeftTop;
	public GameObject indicationLeftBottom;
	public GameObject LeftTopScrew;
	public GameObject LeftBottomScrew;
	public GameObject LeftTopBolt;
	public GameObject LeftBottomBolt;
	public GameObject BodyChange;
	public bool DragState; 
	/// <summary>
	/// Only element 0 is played here, moved to each screw in turn, so the array needs at least one
	/// entry.
	/// </summary>
	public ParticleSystem[] particleCompletion; 
	public Transform oldPosActual;
	public AudioClip DrillClip;
	public AudioClip OpenScrew;
	public GameObject darkBG;

	void  particlePlay (int index, Vector3 pos)
	{
		particleCompletion [index].Play ();
		particleCompletion [index].transform.position = pos;
	}

	void OpenScrewClipPlay()
	{
		SoundManager._Instance.PlayVocalForceWithForce(OpenScrew);
	}

	/// <summary>
	/// ParticalPlay1 to 5 are reached only through Invoke by name, so renaming one silently drops
	/// its delayed effect; each places the burst one unit toward negative z from its screw and
	/// picks particles[0..3], as integer Random.Range excludes the upper bound.
	/// </summary>
	void  ParticalPlay1 ()
	{
		particlePlay (0, centerscreu.transform.position + new Vector3 (0, 0, -1));
		SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [Random.Range (0, 4)]);
	}

	void  ParticalPlay2 ()
	{
		particlePlay (0, originalbottomrightscrue.transform.position + new Vector3 (0, 0, -1));
		SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [Random.Range (0, 4)]);
	}

	void  ParticalPlay3 ()
	{
		particlePlay (0, originaltoprightscrue.transform.position + new Vector3 (0, 0, -1));
		SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [Random.Range (0, 4)]);
	}

	void ParticalPlay4()
	{
		particlePlay (0, LeftTopScrew.transform.position + new Vector3 (0, 0, -1));
		SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [Random.Range (0, 4)]);
	}

	void ParticalPlay5()
	{
		particlePlay (0, LeftBottomScrew.transform.position + new Vector3 (0, 0, -1));
		SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [Random.Range (0, 4)]);
	}

	void Awake()
	{
	}

	/// <summary>
	/// Hides the three big-screw objects and all five indicators, so only the original screws show
	/// at start.
	/// </summary>
	void  Start ()
	{
		_transform = transform; 
		oldpos = oldPosActual.position; 
		oldscale = _transform.localScale; 
		DragState = false; 
		toprightbigscrue.SetActive (false); 
		bottomrightbigscrue.SetActive (false); 
		centerbigscrue.SetActive (false); 
		IndicationCirclecenter.SetActive (false); 
		indicationcirclebottomright.SetActive (false); 
		indicationCircletopright.SetActive (false);
		indicationLeftTop.SetActive (false);
		indicationLeftBottom.SetActive (false);
	}

	void  Update ()
	{
	}

	void  OnMouseDown ()
	{
		// Settings buttons stay hidden for the whole press; OnMouseUp shows them again.
		_PlaneSimulatorHandlerScript.Instance.settingBtns.SetActive (false); 
		if (!_PlaneSimulatorHandlerScript.TaskCompletedFlag2) {
			SoundManager._Instance.Button_AudioSource.Play (); 
			SoundManager._Instance.PlayVocalForceWithForce(OpenScrew);
			// Shifts the tool one unit on x and y and one toward negative z; dragging replaces x
			// and y with the pointer but keeps this z.
			_transform.position = _transform.position + new Vector3 (1, 1, -1); 
			// Indicators appear only for screws whose flag is not yet set.
			if (count1 != 1)
				IndicationCirclecenter.SetActive (true); 
			if (count2 != 2)
				indicationcirclebottomright.SetActive (true); 
			if (count3 != 3)
				indicationCircletopright.SetActive (true); 
			if (count4 != 4)
				indicationLeftTop.SetActive (true);
			if (count5 != 5)
				indicationLeftBottom.SetActive (true);
		}
	}

	void  OnMouseDrag ()
	{
		DragState = true; 
		// Vector2 drops z, and these distances are taken from where the tool stood before this
		// call moves it to the pointer.
		float dist1 = Vector2.Distance (_transform.position, originaltoprightscrue.transform.position); 
		float dist3 = Vector2.Distance (_transform.position, originalbottomrightscrue.transform.position); 
		float dist4 = Vector2.Distance (_transform.position, LeftTopScrew.transform.position);
		float dist5 = Vector2.Distance (_transform.position, LeftBottomScrew.transform.position);
		_transform.localScale = new Vector3 (2f, 2f, 2f); 
		Ray ray1 = Camera.main.ScreenPointToRay (InputX.mousePosition); 
		// The ray's origin gives the pointer's world x and y.
		_transform.position = new Vector3 (ray1.origin.x, ray1.origin.y, _transform.position.z); 
		
		// Following the pointer happens even once the task is flagged complete; only screw removal
		// is gated.
		if (!_PlaneSimulatorHandlerScript.TaskCompletedFlag2) {
			//Center Screw
			if (_transform.position.x >= centerscreu.transform.position.x) {
				if (_transform.position.x <= centerscrue1.transform.position.x && count1 != 1) {
					centerbigscrue.SetActive (true); 
					IndicationCirclecenter.SetActive (false); 
					SoundManager._Instance.PlayingFxSoundsWithForce(DrillClip);
					originalcenterscrue.SetActive (false); 
					// The replacement is sent to local y -20, with the tool's world x and z used
					// as its local x and z.
					Animation2D.DoAnimate (centerbigscrue.transform, new Vector3 (transform.position.x, -20, transform.position.z), Animation2D.AnimationMode.LocalPosition, false, 0.5f, curve, 0.8f, Vector3.one); 
					Invoke ("ParticalPlay1", 0.8f); 
					// OnMouseDrag fires every frame of a drag, so setting the flag makes this
					// block run once per screw.
					count1 = 1; 
				}
			}
			
			//Bottom Right Screw
			if (dist3 <= 1f * 1.4f && count2 != 2) {
				bottomrightbigscrue.SetActive (true); 
				indicationcirclebottomright.SetActive (false); 
				Animation2D.DoAnimate (bottomrightbigscrue.transform, new Vector3 (transform.position.x, -20, transform.position.z), Animation2D.AnimationMode.LocalPosition, false, 0.5f, curve, 0.8f, Vector3.one); 
				originalbottomrightscrue.SetActive (false); 
				SoundManager._Instance.PlayingFxSoundsWithForce(DrillClip);
				Invoke ("ParticalPlay2", 0.8f); 
				count2 = 2; 
			}
			
			//Top Right Screw
			if (dist1 <= 1f * 1.4f && count3 != 3) {
				toprightbigscrue.SetActive (true); 
				indicationCircletopright.SetActive (false); 
				Animation2D.DoAnimate (toprightbigscrue.transform, new Vector3 (transform.position.x, -20, transform.position.z), Animation2D.AnimationMode.LocalPosition, false, 0.5f, curve, 0.8f, Vector3.one); 
				originaltoprightscrue.SetActive (false); 
				SoundManager._Instance.PlayingFxSoundsWithForce(DrillClip);
				Invoke ("ParticalPlay3", 0.8f); 
				count3 = 3; 
			}

			//left top Screw
			if (dist4 <= 1f * 1.4f && count4 != 4) {
				LeftTopBolt.SetActive (true);
				indicationLeftTop.SetActive (false); 
				Animation2D.DoAnimate (LeftTopBolt.transform, new Vector3 (transform.position.x, -20, transform.position.z), Animation2D.AnimationMode.LocalPosition, false, 0.5f, curve, 0.8f, Vector3.one); 
				LeftTopScrew.SetActive (false); 
				SoundManager._Instance.PlayingFxSoundsWithForce(DrillClip);
				Invoke ("ParticalPlay4", 0.8f); 
				count4 = 4; 
			}

			//left bottom Screw
			if (dist5 <= 1f * 1.4f && count5 != 5) {
				LeftBottomBolt.SetActive (true);
				indicationLeftBottom.SetActive (false); 
				Animation2D.DoAnimate (LeftBottomBolt.transform, new Vector3 (transform.position.x, -20, transform.position.z), Animation2D.AnimationMode.LocalPosition, false, 0.5f, curve, 1.5f, Vector3.one); 
				LeftBottomScrew.SetActive (false); 
				SoundManager._Instance.PlayingFxSoundsWithForce(DrillClip);
				Invoke ("ParticalPlay5", 0.8f); 
				count5 = 5; 
			}
		}
	}

	void  OnMouseUp ()
	{
		_PlaneSimulatorHandlerScript.Instance.settingBtns.SetActive (true); 
		SoundManager._Instance.Button_AudioSource.Play ();
		// Always snaps back to the rest point and original scale, whether or not anything was
		// removed.
		_transform.position = oldPosActual.position; 
		_transform.localScale = oldscale; 
		DragState = false; 
		// Completion needs all five flags at their set values and TaskCompletedFlag2 still false.
		if (count1 == 1 && count2 == 2 && count3 == 3 && count4 == 4 && count5 == 5 && !DragState && !_PlaneSimulatorHandlerScript.TaskCompletedFlag2) {
			BodyChange.SetActive(true);
			// Slides the panel to local (0, -11.5, 0) and darkens the background behind it.
			Animation2D.DoAnimate (panel.transform, new Vector3 (0, -11.5f, 0), Animation2D.AnimationMode.LocalPosition, false, 0.5f, curve, 0.8f, Vector3.one);
			darkBG.SetActive (true);
			// Moving count1 off 1 keeps this completion branch from running again on a later
			// release.
			count1 = 4; 
		}
		// Every indicator is hidden on release; the next press shows only those still pending.
		IndicationCirclecenter.SetActive (false); 
		indicationcirclebottomright.SetActive (false); 
		indicationCircletopright.SetActive (false); 
		indicationLeftTop.SetActive (false);
		indicationLeftBottom.SetActive (false);
	}
}
