/*
 * Runs the door-opening escape scene. Start sets the sound icon and hides the character parts,
 * then plays a looping fire sound and two vocals and enables dooropen about 5.5 seconds in.
 * Action_doorOpen hides dooropen, sends the camera down and brings the boy, belt and parasut into
 * place. It also starts particlePlay, which finishes the effects, raises the saved LevelPlayed to
 * at least 11 and loads LevelSelection. SoundManager._Instance's Fx_AudioSource loop is set in
 * Start and must be cleared before leaving, as particlePlay and Action_LevelBtn both do.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class OpenDoor : MonoBehaviour
{
	public PRIDALINAnimationCurve curve;
	public PRIDALINAnimationCurve btncurve;
	
	public ParticleSystem completionparticle;
	public GameObject boy;
	public GameObject belt;
	public GameObject parasut;
	public GameObject boywithparasute;
	public GameObject cution;
	public GameObject settingpanel;
	public GameObject sharebtngroup;
	public GameObject soundbtngroup;
	public GameObject levelbtngroup;
	public GameObject settingButton;
	
	public Material[] mat;
	
	
	public Camera cam;
	
	public bool isSetting;
	
	int i;
	
	public Material SoundOnMat;
	public Material SoundOffMat;
	public Transform sound;
	
	
	public GameObject dooropen;
	int levelPlayed;
	public AudioClip DoorOpen_sound;
	public AudioClip ParachuteOpen_sound;
	public AudioClip Fire_sound;
	public AudioClip PlaneOnFire_vocal; //You are on fire ... Open the door and jump out with the parachute
	public AudioClip OpenDoorandComeOut_vocal; //Open the door and jump out with the parachute
	public AudioClip[] urSavedNow_vocal;
	
	// Use this for initialization
	IEnumerator Start ()
	{
		// The icon shows SoundManager's current SoundON state on entry, using the same two
		// materials that Action_SoundBtn swaps.
		if(!SoundManager._Instance.SoundON)
		{
			sound.GetComponent<Renderer>().material = SoundOffMat;
		}
		else
		{
			sound.GetComponent<Renderer>().material = SoundOnMat;
		}
		
		
		print("Start Background Sound If Sound Is On Line No 17 Script Name OpenDoor");
		// Everything shown after the door opens starts hidden, and dooropen stays off so the door
		// cannot be used before the vocals finish.
		completionparticle.Stop();
		boy.SetActive(false);
		belt.SetActive(false);
		parasut.SetActive(false);
		isSetting = false;	
		
		dooropen.SetActive(false);
		
		yield return new WaitForSeconds(2);
		
		SoundManager._Instance.PlayingFxSoundsWithForce(Fire_sound);
		// Looping keeps the fire sound running until particlePlay or Action_LevelBtn turns the
		// loop off.
		SoundManager._Instance.Fx_AudioSource.loop = true;
		SoundManager._Instance.PlayVocalForceWithoutForce(PlaneOnFire_vocal);
		yield return new WaitForSeconds(3.5f);
		SoundManager._Instance.PlayVocalForceWithoutForce(OpenDoorandComeOut_vocal);
		
		
		ColliderOn();
				
	}
	void ColliderOn()
	{
		dooropen.SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			Action_LevelBtn();
		}
		
		// The camera descends to y -29 in Action_doorOpen, so once it passes y -10 the plane is
		// hidden; this check runs every frame.
		if(cam.transform.position.y <= -10)
		{
			CloudManager.Instance.plane.SetActive(false);
		}
	}
	
	
	
	
	void Action_doorOpen()
	{
		print("Play Sound For Open Door and Air Sound if available Line No 38");
		dooropen.SetActive(false);
		SoundManager._Instance.PlayingFxSoundsWithoutForce(DoorOpen_sound);
		CloudManager.Instance.indicationcircle.SetActive(false);
		// Parenting to the camera makes boywithparasute follow the camera through its 5-second
		// descent.
		boywithparasute.transform.parent = cam.transform;
		Animation2D.DoAnimate(cam.transform,new Vector3(0.2f,-29,-10),Animation2D.AnimationMode.Position,false,0,curve,5,Vector3.one);
		StartCoroutine("particlePlay");
		boy.SetActive(true);
		belt.SetActive(true);
		parasut.SetActive(true);
		if(boy.gameObject.activeInHierarchy && belt.gameObject.activeInHierarchy && parasut.gameObject.activeInHierarchy)
		{
		}
		// The three parts move in local space over the same 5 seconds and curve as the camera, so
		// they assemble during the fall.
		Animation2D.DoAnimate(boy.transform,new Vector3(1.4f,-1.2f,2.6f),Animation2D.AnimationMode.LocalPosition,false,0,curve,5,Vector3.one);
		Animation2D.DoAnimate(parasut.transform,new Vector3(1.1f,6.9f,-15.8f),Animation2D.AnimationMode.LocalPosition,false,0,curve,5,Vector3.one);
		Animation2D.DoAnimate(belt.transform,new Vector3(1.41f,-3,0) ,Animation2D.AnimationMode.LocalPosition,false,0,curve,5,Vector3.one);
		// The integer Random.Range excludes its upper bound, so i is 1 to 5 and each case uses
		// mat[i-1]; mat needs at least five entries, and case 2 also scales the belt to 1.61.
		i = Random.Range(1,6);
		switch(i)
		{
		case 1:
			boy.GetComponent<Renderer>().material = mat[0];
			break;
		case 2:
			boy.GetComponent<Renderer>().material = mat[1];
			belt.transform.localScale = new Vector3(1.61f,1.61f,1.61f);
			break;
		case 3:
			boy.GetComponent<Renderer>().material = mat[2];
			break;
		case 4:
			boy.GetComponent<Renderer>().material = mat[3];
			break;
		case 5:
			boy.GetComponent<Renderer>().material = mat[4];
			break;
		}
		
		
	}
	
	/// <summary>
	/// Timeline after the door opens: parachute sound at 2 s, particles and vocal at 5.1 s, fire
	/// loop cleared at 6.1 s, scene load at 7.1 s.
	/// </summary>
	IEnumerator particlePlay()
	{
        yield return new WaitForSeconds(2);
		
		SoundManager._Instance.PlayingFxSoundsWithForce(ParachuteOpen_sound);
		
		print("play Completion Particle Sound And Character Sound for relaxing Line No 73");
		print("Play Sound of cution. Line No 74");
		yield return new WaitForSeconds(3.1f);
		
		completionparticle.Play();
		// Random.Range(0,3) gives index 0, 1 or 2, so urSavedNow_vocal needs at least three clips.
		SoundManager._Instance.PlayVocalForceWithoutForce(urSavedNow_vocal[Random.Range(0,3)]);
		// Progress only rises: a stored value below 11 becomes 11 and is saved, a higher one is
		// kept, and nothing is written when GetInt returns false.
		if(PlayerPrefsX.GetInt("LevelPlayed",out levelPlayed))
		{
			if(levelPlayed < 11)
			{
				PlayerPrefsX.SetInt("LevelPlayed",11);
				LevelScreenScript.ScrollId = 11;
				PlayerPrefsX.Save();
			}
		}
		yield return new WaitForSeconds(1);
		// Clearing the loop and the clip stops the fire sound from Start carrying into the next
		// scene.
		SoundManager._Instance.Fx_AudioSource.loop = false;
		SoundManager._Instance.Fx_AudioSource.clip = null;
		yield return new WaitForSeconds(1);
		Application.LoadLevel("LevelSelection");
	}
	
	/// <summary>
	/// Re-enables the settings button 0.5 s after a toggle, the length of the btncurve slide, so
	/// taps cannot start a new slide mid-animation.
	/// </summary>
	IEnumerator SetBoxCollider()
	{
		yield return new WaitForSeconds(0.5f);
		settingButton.GetComponent<BoxCollider>().enabled = true;
	}
		
	IEnumerator SetBoxColliderImmediate()
	{
		yield return new WaitForSeconds(0.5f);
		settingButton.GetComponent<BoxCollider>().enabled = true;
	}
		
	/// <summary>
	/// Opening slides both groups to local y 4.11, with the sound group 0.3 s later; closing
	/// returns both to y 6 together. x and z are kept.
	/// </summary>
	void Action_SettingBtn()
	{
		SoundManager._Instance.Button_AudioSource.Play();
		print("Play Button Tap Sound");
		print("SettingBtnPressed");
		if(!isSetting)
		{
			settingButton.GetComponent<BoxCollider>().enabled = false;
			Animation2D.DoAnimate(levelbtngroup.transform, new Vector3(levelbtngroup.transform.localPosition.x,4.11f,levelbtngroup.transform.localPosition.z),Animation2D.AnimationMode.LocalPosition,false,0,btncurve,0.5f,Vector3.one);
			Animation2D.DoAnimate(soundbtngroup.transform,new Vector3(soundbtngroup.transform.localPosition.x,4.11f,soundbtngroup.transform.localPosition.z),Animation2D.AnimationMode.LocalPosition,false,0.3f,btncurve,0.5f,Vector3.one);
			isSetting = true;
			StartCoroutine("SetBoxCollider");
		}
		else if(isSetting)
		{
			settingButton.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine("SetBoxColliderImmediate");
			Animation2D.DoAnimate(levelbtngroup.transform, new Vector3(levelbtngroup.transform.localPosition.x, 6, levelbtngroup.transform.localPosition.z),Animation2D.AnimationMode.LocalPosition,false,0,btncurve,0.5f,Vector3.one);
			Animation2D.DoAnimate(soundbtngroup.transform,new Vector3(soundbtngroup.transform.localPosition.x,6,soundbtngroup.transform.localPosition.z),Animation2D.AnimationMode.LocalPosition,false,0,btncurve,0.5f,Vector3.one);
			isSetting = false;
		}
	}
	
	/// <summary>
	/// The material is chosen from the state before Action_Sound_btn toggles it, and the tap sound
	/// plays only when sound was off.
	/// </summary>
	void Action_SoundBtn()
	{
		if(SoundManager._Instance.SoundON)
		{
			sound.GetComponent<Renderer>().material = SoundOffMat;
		}
		else
		{
			SoundManager._Instance.Button_AudioSource.Play();
			
			sound.GetComponent<Renderer>().material = SoundOnMat;
		}
		SoundManager._Instance.Action_Sound_btn();
	}
	void Action_ShareBtn()
	{
		SoundManager._Instance.Button_AudioSource.Play();
	}
	/// <summary>
	/// Shared by Escape and the level button; it stops the fire loop so it does not play on in
	/// LevelSelection.
	/// </summary>
	void Action_LevelBtn()
	{
		if(PlayerPrefsX.GetInt("LevelPlayed",out levelPlayed))
		{
			if(levelPlayed < 11)
			{
				LevelScreenScript.ScrollId = 11;
			}
			else
			{
				LevelScreenScript.ScrollId = 11;
			}
		}
		SoundManager._Instance.Fx_AudioSource.Stop();
		SoundManager._Instance.Fx_AudioSource.loop = false;
		SoundManager._Instance.Button_AudioSource.Play();
		Application.LoadLevel("LevelSelection");
	}
}
