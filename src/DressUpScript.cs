/*
 * Drives a dress-up screen. A category button picks a clothing type, and five option buttons apply
 * one of that type's materials to the character. Each category handler sets mainIndex to 1–5,
 * moves buttonHighlighter, voices a clip and reskins the five skirtmenu thumbnails. Each option
 * handler then uses mainIndex to pick the body part, plays commonparticle there and assigns the
 * matching material. mainPanel and subPanel flags feed CheckIfDone, which saves level progress.
 * Other handlers slide the settings panels, toggle sound and return to LevelSelection; the level
 * button's action also runs on Escape.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using PRIDALIN;


public class DressUpScript : MonoBehaviour {


	public PRIDALINAnimationCurve curve;
	public PRIDALINAnimationCurve btncurve;

	/// <summary>
	/// These are the five renderers that option handlers retexture. cappos is the only one that is
	/// also moved and rescaled.
	/// </summary>
	public GameObject skirtpos;
	public GameObject shoespos;
	public GameObject toppos;
	public GameObject cappos;
	public GameObject tiepos;

	public GameObject levelbtngroup;
	public GameObject soundbtngroup;
	public GameObject sharebtngroup;
	public GameObject settingButton;
	public ParticleSystem commonparticle;

	/// <summary>
	/// Holds the five option thumbnails for whichever category is active, not only skirts. Every
	/// category handler reskins all five. So this array and every material array need at least five
	/// entries, with index i matching option i+1.
	/// </summary>
	public GameObject[] skirtmenu;

	public Material[] skirtmaterial;
	public Material[] topmaterial;
	public Material[] capmaterial;
	public Material[] tiematerial;
	public Material[] shoesmaterial;


	public bool isSetting;

	public GameObject FirstSubOption;
	public GameObject SecondSubOption;
	public GameObject ThirdSubOption;
	public GameObject ForthSubOption;
	public GameObject FifthSubOption;


	/// <summary>
	/// The active category: 1 skirt, 2 top, 3 cap, 4 tie, 5 shoes. Start sets 1, so options act on
	/// the skirt before any category is chosen.
	/// </summary>
	int mainIndex;
	int subIndex;


	void Update()
	{
		// On Android, Unity maps the back key to Escape, so back also leaves to level selection.
		if(InputX.GetKeyUp(KeyCode.Escape)) {
			Action_LevelBtn ();
		}


	}

	// Use this for initialization
	void Start () {
		isSetting = false;
		mainIndex = 1;

		// The shared particle system is stopped here. It plays only when an option handler moves
		// it to a changed part.
		commonparticle.Stop ();

		SoundManager._Instance.PlayVocalForceWithForce (needToDressUp);
		// This sets the sound icon to match the current SoundON state when the scene opens.
		if (!SoundManager._Instance.SoundON) {
			sound.GetComponent<Renderer>().material = SoundOffMat;

		} else {
			sound.GetComponent<Renderer>().material = SoundOnMat;
		}
			
	}

	//*************************************

	public AudioClip Skirtchange_sound;
	public AudioClip Topchange_sound;
	public AudioClip Capchange_sound;
	public AudioClip Scarfchange_sound;
	public AudioClip Shoeschange_sound;

	/// <summary>
	/// needToDressUp plays in Start. The next five clips play when their category button is
	/// pressed.
	/// </summary>
	public AudioClip needToDressUp;
	public AudioClip beautifulSkirt;
	public AudioClip goodShirt;
	public AudioClip capIsSoSmart;
	public AudioClip needToHaveAScarf;
	public AudioClip putOnMyUniform;

	//***********************************

	public bool[] mainPanel;
	/// <summary>
	/// mainPanel[i] marks that category i+1 was opened, and subPanel[i] that option i+1 was tapped.
	/// Both need five entries. Nothing in this class clears them, so they hold for the whole scene.
	/// </summary>
	public bool[] subPanel;

	public Material SoundOnMat;
	public Material SoundOffMat;
	public Transform sound;

	/// <summary>
	/// The three transforms slid by Action_SettingBtn, so this array needs at least three entries.
	/// </summary>
	public Transform[] settingPanel;
	public GameObject settingBtns;
	public Transform[] mainPanelBtns;
	/// <summary>
	/// Placed beside the pressed category button with a separate xy offset for each button and z
	/// shifted by -1.
	/// </summary>
	public Transform buttonHighlighter;

	/// <summary>
	/// Every category handler follows the same order: highlighter, mainPanel flag, voice clip,
	/// click sound, mainIndex, then all five thumbnails. They differ only in button index, offset,
	/// clip and material array, so a new category needs all of these.
	/// </summary>
	void Action_skirtbutton(){

		buttonHighlighter.position = mainPanelBtns [0].transform.position + new Vector3 (-0.065f, -0.043f, -1f);

		mainPanel [0] = true;


		SoundManager._Instance.PlayVocalForceWithForce (beautifulSkirt);
		SoundManager._Instance.Button_AudioSource.Play();
		mainIndex = 1;
		skirtmenu [0].GetComponent<Renderer> ().material = skirtmaterial [0];
		skirtmenu [1].GetComponent<Renderer> ().material = skirtmaterial [1];
		skirtmenu [2].GetComponent<Renderer> ().material = skirtmaterial [2];
		skirtmenu [3].GetComponent<Renderer> ().material = skirtmaterial [3];
		skirtmenu [4].GetComponent<Renderer> ().material = skirtmaterial [4];
	}

	void Action_topbutton(){

		buttonHighlighter.position = mainPanelBtns [1].transform.position + new Vector3 (-0.058f, -0.024f, -1f);

		mainPanel [1] = true;


		SoundManager._Instance.PlayVocalForceWithForce (goodShirt);
		SoundManager._Instance.Button_AudioSource.Play();
		mainIndex = 2;
		skirtmenu [0].GetComponent<Renderer> ().material = topmaterial [0];
		skirtmenu [1].GetComponent<Renderer> ().material = topmaterial [1];
		skirtmenu [2].GetComponent<Renderer> ().material = topmaterial [2];
		skirtmenu [3].GetComponent<Renderer> ().material = topmaterial [3];
		skirtmenu [4].GetComponent<Renderer> ().material = topmaterial [4];
	}

	void Action_capbutton(){

		buttonHighlighter.position = mainPanelBtns [2].transform.position + new Vector3 (-0.09f, -0.128f, -1f);

		mainPanel [2] = true;


		SoundManager._Instance.PlayVocalForceWithForce (capIsSoSmart);
		SoundManager._Instance.Button_AudioSource.Play();
		mainIndex = 3;
		skirtmenu [0].GetComponent<Renderer> ().material = capmaterial [0];
		skirtmenu [1].GetComponent<Renderer> ().material = capmaterial [1];
		skirtmenu [2].GetComponent<Renderer> ().material = capmaterial [2];
		skirtmenu [3].GetComponent<Renderer> ().material = capmaterial [3];
		skirtmenu [4].GetComponent<Renderer> ().material = capmaterial [4];
	}

	void Action_tiebutton(){

		buttonHighlighter.position = mainPanelBtns [3].transform.position + new Vector3 (-0.1f, -0.01f, -1f);

		mainPanel [3] = true;


		SoundManager._Instance.PlayVocalForceWithForce (needToHaveAScarf);
		SoundManager._Instance.Button_AudioSource.Play();
		mainIndex = 4;
		skirtmenu [0].GetComponent<Renderer> ().material = tiematerial [0];
		skirtmenu [1].GetComponent<Renderer> ().material = tiematerial [1];
		skirtmenu [2].GetComponent<Renderer> ().material = tiematerial [2];
		skirtmenu [3].GetComponent<Renderer> ().material = tiematerial [3];
		skirtmenu [4].GetComponent<Renderer> ().material = tiematerial [4];

	}

	void Action_shoesbutton(){

		buttonHighlighter.position = mainPanelBtns [4].transform.position + new Vector3 (-0.1f, -0.05f, -1f);

		mainPanel [4] = true;


		SoundManager._Instance.PlayVocalForceWithForce (putOnMyUniform);
		SoundManager._Instance.Button_AudioSource.Play();
		mainIndex = 5;
		skirtmenu [0].GetComponent<Renderer> ().material = shoesmaterial [0];
		skirtmenu [1].GetComponent<Renderer> ().material = shoesmaterial [1];
		skirtmenu [2].GetComponent<Renderer> ().material = shoesmaterial [2];
		skirtmenu [3].GetComponent<Renderer> ().material = shoesmaterial [3];
		skirtmenu [4].GetComponent<Renderer> ().material = shoesmaterial [4];
	}

	/// <summary>
	/// Option handlers set their subPanel flag before calling CheckIfDone, so the tap that meets
	/// the conditions saves progress at once, before the material is applied.
	/// </summary>
	void Action_FirstSubOption(){

		subPanel [0] = true;
		CheckIfDone ();



		// The int overload of Random.Range excludes its maximum, giving 0 to 16.
		// appreciationSounds therefore needs at least 17 entries.
		SoundManager._Instance.PlayVocalForceWithForce (SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
		SoundManager._Instance.Button_AudioSource.Play();
		subIndex = 1;

		// mainIndex chooses the part that gets option 1's material. For example, with mainIndex 3,
		// cappos gets capmaterial[0]. The particle is placed at that part, offset by -3 in z.
		if (mainIndex == 1) {

			commonparticle.transform.position = skirtpos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play ();
			SoundManager._Instance.PlayingFxSoundsWithForce (Skirtchange_sound);
			skirtpos.GetComponent<Renderer> ().material = skirtmaterial [0];

		} else if (mainIndex == 2) {

			commonparticle.transform.position = toppos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Topchange_sound);
			toppos.GetComponent<Renderer> ().material = topmaterial [0];

		} else if (mainIndex == 3) {


			commonparticle.transform.position = cappos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Capchange_sound);
			// Unlike the other parts, the cap gets its own scale and position for each option.
			// Editing cap placement means touching the cap branch in all five option handlers.
			cappos.transform.localScale = new Vector3 (2.52f, 1.66f, 1.66f);
			cappos.transform.position = new Vector3 (2.12f, 4.19f, -5.13f);
			cappos.GetComponent<Renderer> ().material = capmaterial [0];

		} else if (mainIndex == 4) {


			commonparticle.transform.position = tiepos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Scarfchange_sound);
			tiepos.GetComponent<Renderer> ().material = tiematerial [0];

		} else if (mainIndex == 5) {


			commonparticle.transform.position = shoespos.transform.position +  new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Shoeschange_sound);
			shoespos.GetComponent<Renderer> ().material = shoesmaterial [0];
		}
	}


	void Action_SecondSubOption(){
		
		subPanel [1] = true;
		CheckIfDone ();

		SoundManager._Instance.PlayVocalForceWithForce (SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
		SoundManager._Instance.Button_AudioSource.Play();
		if (mainIndex == 1) {

			commonparticle.transform.position = skirtpos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Skirtchange_sound);
			skirtpos.GetComponent<Renderer> ().material = skirtmaterial [1];

		} else if (mainIndex == 2) {

			commonparticle.transform.position = toppos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Topchange_sound);
			toppos.GetComponent<Renderer> ().material = topmaterial [1];

		} else if (mainIndex == 3) {


			commonparticle.transform.position = cappos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Capchange_sound);
			cappos.transform.localScale = new Vector3 (2.52f, 1.66f, 1.66f);
			cappos.transform.position = new Vector3 (2.16f, 4.31f, -5.13f);
			cappos.GetComponent<Renderer> ().material = capmaterial [1];

		} else if (mainIndex == 4) {


			commonparticle.transform.position = tiepos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Scarfchange_sound);
			tiepos.GetComponent<Renderer> ().material = tiematerial [1];

		} else if (mainIndex == 5) {


			commonparticle.transform.position = shoespos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Shoeschange_sound);
			shoespos.GetComponent<Renderer> ().material = shoesmaterial [1];
		}
	}


	void Action_ThirdSubOption(){
		subPanel [2] = true;
		CheckIfDone ();


		SoundManager._Instance.PlayVocalForceWithForce (SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
		SoundManager._Instance.Button_AudioSource.Play();
		if (mainIndex == 1) {

			commonparticle.transform.position = skirtpos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Skirtchange_sound);
			skirtpos.GetComponent<Renderer> ().material = skirtmaterial [2];

		} else if (mainIndex == 2) {

			commonparticle.transform.position = toppos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Topchange_sound);
			toppos.GetComponent<Renderer> ().material = topmaterial [2];

		} else if (mainIndex == 3) {


			commonparticle.transform.position = cappos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Capchange_sound);
			cappos.transform.localScale = new Vector3 (2.52f, 1.66f, 1.66f);
			cappos.transform.position = new Vector3 (2.12f, 4.23f, -5.13f);
			cappos.GetComponent<Renderer> ().material = capmaterial [2];
			
		} else if (mainIndex == 4) {


			commonparticle.transform.position = tiepos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Scarfchange_sound);
			tiepos.GetComponent<Renderer> ().material = tiematerial [2];

		} else if (mainIndex == 5) {


			commonparticle.transform.position = shoespos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Shoeschange_sound);
			shoespos.GetComponent<Renderer> ().material = shoesmaterial [2];
		}


	}
	
	void Action_ForthSuboption(){
		subPanel [3] = true;
		CheckIfDone ();



		SoundManager._Instance.PlayVocalForceWithForce (SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
		SoundManager._Instance.Button_AudioSource.Play();
		if (mainIndex == 1) {

			commonparticle.transform.position = skirtpos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Skirtchange_sound);
			skirtpos.GetComponent<Renderer> ().material = skirtmaterial [3];

		} else if (mainIndex == 2) {

			commonparticle.transform.position = toppos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Topchange_sound);
			toppos.GetComponent<Renderer> ().material = topmaterial [3];

		} else if (mainIndex == 3) {


			commonparticle.transform.position = cappos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Capchange_sound);
			cappos.transform.position = new Vector3 (2.16f, 4.3f, -5.13f);
			// Option 4 uses a smaller cap scale (2.172, 1.431, 1.431) than the 2.52, 1.66, 1.66
			// used by the other options.
			cappos.transform.localScale = new Vector3 (2.172f, 1.431f, 1.431f);
			cappos.GetComponent<Renderer> ().material = capmaterial [3];

		} else if (mainIndex == 4) {


			commonparticle.transform.position = tiepos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Scarfchange_sound);
			tiepos.GetComponent<Renderer> ().material = tiematerial [3];

		} else if (mainIndex == 5) {


			commonparticle.transform.position = shoespos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Shoeschange_sound);
			shoespos.GetComponent<Renderer> ().material = shoesmaterial [3];
		}

	}

	void Action_FifthSubOption(){
		subPanel [4] = true;
		CheckIfDone ();



		SoundManager._Instance.PlayVocalForceWithForce (SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
		SoundManager._Instance.Button_AudioSource.Play();
		if (mainIndex == 1) {

			commonparticle.transform.position = skirtpos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Skirtchange_sound);
			skirtpos.GetComponent<Renderer> ().material = skirtmaterial [4];

		} else if (mainIndex == 2) {

			commonparticle.transform.position = toppos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Topchange_sound);
			toppos.GetComponent<Renderer> ().material = topmaterial [4];

		} else if (mainIndex == 3) {


			commonparticle.transform.position = cappos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Capchange_sound);
			cappos.transform.localScale = new Vector3 (2.52f, 1.66f, 1.66f);
			// This branch writes localPosition, so the values are relative to cappos's parent. The
			// other four cap branches write world position.
			cappos.transform.localPosition = new Vector3 (2.31f, 4.31f, -5.13f);
			cappos.GetComponent<Renderer> ().material = capmaterial [4];

		} else if (mainIndex == 4) {


			commonparticle.transform.position = tiepos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Scarfchange_sound);
			tiepos.GetComponent<Renderer> ().material = tiematerial [4];

		} else if (mainIndex == 5) {


			commonparticle.transform.position = shoespos.transform.position + new Vector3 (0, 0, -3);
			commonparticle.Play();
			SoundManager._Instance.PlayingFxSoundsWithForce (Shoeschange_sound);
			shoespos.GetComponent<Renderer> ().material = shoesmaterial [4];
		}
			
	}

	/// <summary>
	/// Turns the settings button's collider back on 0.5 s after Action_SettingBtn turns it off.
	/// While the collider is off, the button gets no mouse events during the slide.
	/// </summary>
	IEnumerator SetBoxCollider(){
	
		yield return new WaitForSeconds (0.5f);
		settingButton.GetComponent<BoxCollider> ().enabled = true;

	}

	/// <summary>
	/// Waits the same 0.5 s as SetBoxCollider. The closing branch of Action_SettingBtn starts this
	/// one.
	/// </summary>
	IEnumerator SetBoxColliderImmediate(){

		yield return new WaitForSeconds (0.5f);
		settingButton.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// When true, the next press drops the three panels to y 4.11. When false, it returns them to y
	/// 6. It starts true.
	/// </summary>
	bool settingPanelOn = true;

	void Action_SettingBtn(){

		SoundManager._Instance.Button_AudioSource.Play ();

		if (settingPanelOn) {

			settingButton.GetComponent<BoxCollider> ().enabled = false;
			// StartCoroutine takes the method name as a string here, so renaming the coroutine
			// breaks this call silently. The three panel calls differ only in the fifth argument:
			// 0, 0.3 and 0.6.
			StartCoroutine ("SetBoxCollider");
			Animation2D.DoAnimate (settingPanel [0], new Vector3 (settingPanel [0].position.x, 4.11f, settingPanel [0].position.z), Animation2D.AnimationMode.Position, false, 0, btncurve, 0.5f, Vector3.one);
			Animation2D.DoAnimate (settingPanel [1], new Vector3 (settingPanel [1].position.x, 4.11f, settingPanel [1].position.z), Animation2D.AnimationMode.Position, false, 0.3f, btncurve, 0.5f, Vector3.one);
			Animation2D.DoAnimate (settingPanel [2], new Vector3 (settingPanel [2].position.x, 4.11f, settingPanel [2].position.z), Animation2D.AnimationMode.Position, false, 0.6f, btncurve, 0.5f, Vector3.one);
			settingPanelOn = false;

		} else {

			settingButton.GetComponent<BoxCollider> ().enabled = false;
			StartCoroutine ("SetBoxColliderImmediate");
			Animation2D.DoAnimate (settingPanel [0], new Vector3 (settingPanel [0].position.x, 6f, settingPanel [0].position.z), Animation2D.AnimationMode.Position, false, 0, btncurve, 0.5f, Vector3.one);
			Animation2D.DoAnimate (settingPanel [1], new Vector3 (settingPanel [1].position.x, 6f, settingPanel [1].position.z), Animation2D.AnimationMode.Position, false, 0.3f, btncurve, 0.5f, Vector3.one);
			Animation2D.DoAnimate (settingPanel [2], new Vector3 (settingPanel [2].position.x, 6f, settingPanel [2].position.z), Animation2D.AnimationMode.Position, false, 0.6f, btncurve, 0.5f, Vector3.one);
			settingPanelOn = true;
		}
			
		
	}

	/// <summary>
	/// Picks the list scroll from the saved LevelPlayed: below 11 gives 11, and 11 or more gives
	/// 10. If GetInt reports no saved value, ScrollId is left unchanged before LevelSelection
	/// loads.
	/// </summary>
	void Action_LevelBtn(){

		if (PRIDALIN.PlayerPrefsX.GetInt ("LevelPlayed", out levelPlayed)) {
			if (levelPlayed < 11) {
				LevelScreenScript.ScrollId = 11;
			}else{
				LevelScreenScript.ScrollId = 10;

			}
		}
		
		SoundManager._Instance.Button_AudioSource.Play();

		Application.LoadLevel ("LevelSelection");
	}
	/// <summary>
	/// Sets the icon to the opposite of the current SoundON before calling Action_Sound_btn. The
	/// click only plays in the branch where sound was off.
	/// </summary>
	void Action_SoundBtn(){

		if (SoundManager._Instance.SoundON) {
			sound.GetComponent<Renderer>().material = SoundOffMat;
		}else{
			SoundManager._Instance.Button_AudioSource.Play();
			sound.GetComponent<Renderer>().material = SoundOnMat;
		}
			

		SoundManager._Instance.Action_Sound_btn();
	}


	/// <summary>
	/// Only plays the click sound.
	/// </summary>
	void Action_ShareBtn(){
		
		SoundManager._Instance.Button_AudioSource.Play();
	}

	/// <summary>
	/// Receives the out value of PlayerPrefsX.GetInt in both Action_LevelBtn and LevelComplete.
	/// </summary>
	int levelPlayed;
	/// <summary>
	/// Raises the saved LevelPlayed to 11 only when the read succeeds and the value is below 11,
	/// then sets ScrollId and saves. For example, a saved 7 becomes 11, while a saved 12, or no
	/// saved value, writes nothing.
	/// </summary>
	void LevelComplete(){
		if (PRIDALIN.PlayerPrefsX.GetInt ("LevelPlayed", out levelPlayed)) {

			if (levelPlayed < 11) {
				PRIDALIN.PlayerPrefsX.SetInt ("LevelPlayed", 11);

                LevelScreenScript.ScrollId = 11;
				PRIDALIN.PlayerPrefsX.Save ();
			}
		}

	}

	/// <summary>
	/// Needs all five categories opened and at least one option tapped. Since every caller sets a
	/// subPanel flag first, the OR is always true here and completion depends on mainPanel. For
	/// example, opening four categories and tapping an option saves nothing; after shoes is opened,
	/// any option saves.
	/// </summary>
	void CheckIfDone (){

		if (mainPanel[0] && mainPanel[1] && mainPanel[2] && mainPanel[3] && mainPanel[4]) {
			if (subPanel [0] || subPanel [1] || subPanel [2] || subPanel [3] || subPanel [4])
				LevelComplete ();	
		}

	}

}
