/*
 * Reacts to a press on this object. While it is held, the object shrinks to a fixed scale,
 * inner_plane shows pinkmaterial and a change sound plays. On release, the scale saved in Start
 * comes back, panel slides to a local position, a voice clip plays, task 2 is flagged done and the
 * dark background is hidden 1.5 s later.
 */
using UnityEngine;
using PRIDALIN;

public class Change_Plane_Inner : MonoBehaviour {

	public PRIDALINAnimationCurve curve;
	public GameObject inner_plane;
	public GameObject panel;
	public Texture2D pinkmaterial;
	Transform _transform;
	Vector3 oldscale;


	public  AudioClip ClotheChangeClip;
	public AudioClip beautifulClip;

	// Use this for initialization
	void Start () {
		_transform = transform;
		oldscale = _transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() 
	{
		transform.localScale = new Vector3 (0.2f, 0.15f, 0.1f);
		inner_plane.GetComponent<Renderer>().material.mainTexture = pinkmaterial;
		SoundManager._Instance.PlayingFxSoundsWithForce (ClotheChangeClip);
		SoundManager._Instance.Button_AudioSource.Play ();

	}

	void OnMouseUp() 
	{
		_transform.localScale = oldscale;
	// Invoke finds darkBGUp by its string name, so renaming that method breaks the delayed hide
	// without any compile error.
	Invoke ("darkBGUp", 1.5f);
		Animation2D.DoAnimate(panel.transform, new Vector3(0,1,0), Animation2D.AnimationMode.LocalPosition,false,0.8f,curve,0.8f, Vector3.one);
		SoundManager._Instance.PlayVocalForceWithForce (beautifulClip);

		_PlaneSimulatorHandlerScript.TaskCompletedFlag2 = true;
		Debug.Log("Task2 Completed");

	}



	void darkBGUp(){
		_PlaneSimulatorHandlerScript.Instance.darkBG.SetActive (false);
		
	}




}
