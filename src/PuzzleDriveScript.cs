/*
 * Handles a puzzle screen's buttons. Start publishes the static Instance and shows the sound
 * material that matches SoundManager.SoundON. The setting button moves three panels between local
 * y 4.11 and 6, staggered by 0, 0.3 and 0.6 s. The level button, also reached by Escape, sets
 * LevelScreenScript.ScrollId from the saved LevelPlayed value, stops the effects audio and loads
 * LevelSelection.
 */
using UnityEngine;
using PRIDALIN;

public class PuzzleDriveScript : MonoBehaviour
{
	public static PuzzleDriveScript  Instance;

	public Material SoundOnMat;
	public Material SoundOffMat;
	public Transform sound;
	public PRIDALINAnimationCurve  animCurve;
	public Transform[] settingPanel;
	public GameObject settingBtns;
	public ParticleSystem[] particleCompletion;

	private int levelPlayed;
	/// <summary>
	/// True means the next setting press moves the panels down to 4.11; each press flips it.
	/// </summary>
	bool settingPanelOn = true;
	
	
	void Start () 
	{
		Instance=this;

		if (!SoundManager._Instance.SoundON)
		{
			sound.GetComponent<Renderer>().material = SoundOffMat;
		}
		else
			sound.GetComponent<Renderer>().material = SoundOnMat;
			
			
	}
	
	void Update ()
	{
		if (InputX.GetKeyUp(KeyCode.Escape))
		{
			
			Action_LevelBtn();
			
		}
	}

	/// <summary>
	/// index must lie within particleCompletion or the array access throws.
	/// </summary>
	public void particlePlay(int index,Vector3 pos)
		{
			particleCompletion[index].Play();
			particleCompletion[index].transform.position=pos;
		
		}
	
	
	
	
	void Action_SettingBtn()
	{

		SoundManager._Instance.Button_AudioSource.Play();
		print("Call this Func");
		
		if(settingPanelOn)
		{
			Animation2D.DoAnimate(settingPanel[0],new Vector3(settingPanel[0].localPosition.x,4.11f,settingPanel[0].localPosition.z),Animation2D.AnimationMode.LocalPosition, false, 0,animCurve,0.5f,Vector3.one);
			Animation2D.DoAnimate(settingPanel[1],new Vector3(settingPanel[1].localPosition.x,4.11f,settingPanel[1].localPosition.z),Animation2D.AnimationMode.LocalPosition, false, 0.3f,animCurve,0.5f,Vector3.one);
			Animation2D.DoAnimate(settingPanel[2],new Vector3(settingPanel[2].localPosition.x,4.11f,settingPanel[2].localPosition.z),Animation2D.AnimationMode.LocalPosition, false, 0.6f,animCurve,0.5f,Vector3.one);
			settingPanelOn = false;
		}
		else
		{ Animation2D.DoAnimate(settingPanel[0],new Vector3(settingPanel[0].localPosition.x,6,settingPanel[0].localPosition.z),Animation2D.AnimationMode.LocalPosition, false, 0,animCurve,0.5f,Vector3.one);
			Animation2D.DoAnimate(settingPanel[1],new Vector3(settingPanel[1].localPosition.x,6,settingPanel[1].localPosition.z),Animation2D.AnimationMode.LocalPosition, false, 0.3f,animCurve,0.5f,Vector3.one);
			Animation2D.DoAnimate(settingPanel[2],new Vector3(settingPanel[2].localPosition.x,6,settingPanel[2].localPosition.z),Animation2D.AnimationMode.LocalPosition, false, 0.6f,animCurve,0.5f,Vector3.one);
			settingPanelOn = true;
		}
		
	}
	
	void Action_LevelBtn()
	{


		// ScrollId changes only when GetInt returns true; otherwise it keeps its earlier value.
		// For example, levelPlayed 3 gives 7, while levelPlayed 9 gives 6.
		if(PlayerPrefsX.GetInt("LevelPlayed",out levelPlayed))
			{
				
				if (levelPlayed < 7) 
					{
						LevelScreenScript.ScrollId =7;
					} 
				else 
					{
						LevelScreenScript.ScrollId =6;
					}
			}
		
		// Looping effects audio is stopped and its loop flag cleared before the click plays and
		// the scene changes.
		SoundManager._Instance.Fx_AudioSource.Stop();
		SoundManager._Instance.Fx_AudioSource.loop = false;
		SoundManager._Instance.Button_AudioSource.Play();
		Application.LoadLevel("LevelSelection");
	}
	
	
	
	void Action_SoundBtn()
	{
		// The material is set for the opposite of the current SoundON before
		// SoundManager.Action_Sound_btn runs, and the click sound plays only in the branch where
		// SoundON was false.
		if (SoundManager._Instance.SoundON)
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
		SoundManager._Instance.Button_AudioSource.Play ();

	}
	
}
