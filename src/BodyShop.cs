/*
 * Lets the player retexture five parts of a plane model: they pick a part from the left menu, then
 * one of five designs from the right submenu. A part button stores the part in MainIndex and
 * clears the chosen design. It also slides the five submenu buttons out and back in, and 0.88
 * seconds later swaps their textures to that part's designs and unlocks the part buttons. A design
 * button stores its number in SubButtonIndex, locks further design presses and flies a sticker
 * copy of the texture onto the part; one second later SubMenuClicked applies the texture with
 * particles and sounds. Once all five parts have been opened, the next SubMenuClicked plays a
 * completion effect, resets the progress flags, moves two settings panels and records progress in
 * PlayerPrefsX.
 */
#region Using Directives

using System;

using UnityEngine;

using PRIDALIN;

#endregion

/// <summary>
/// Every per-part texture array and SubMenu, Sub_Button, menuIndex and subMenuIndex are read at
/// indices 0 through 4, so each needs at least five entries. MainIndex 1 to 5 selects eyes, upper
/// body, window, lower body and wheel in that order, and 0 means no part chosen yet.
/// </summary>
public class BodyShop : MonoBehaviour
{
	//Sound Button
	public Transform sound;

	// Sub Parts of Plane.
	public GameObject	A_Eyes;
	public GameObject	A_UperBody;
	public GameObject	A_LowerBody;
	public GameObject	A_Window;
	public GameObject	A_Wheel;
	/// <summary>
	/// Picks the direction of the next settings toggle: true sends the three panels to y 4.11,
	/// false sends them to y 6. Both Action_SettingBtn and the completion branch of SubMenuClicked
	/// write it.
	/// </summary>
	bool				settingPanelOn = true;
	// Textures.
	public Texture2D[]	EyesTexture;
	public Texture2D[]	UperBodyTexture;
	public Texture2D[]	WindowTexture;
	public Texture2D[]	LowerBodyTexture;
	public Texture2D[]	WheelTexture;
	
	// Buttons at Right Side, Which is showning to user.
	public GameObject	_eyesMainMenu;
	public GameObject	_uperBodyMainMenu;
	public GameObject	_windowMainMenu;
	public GameObject	_wheelMainMenu;
	public GameObject	_lowerBodyMainMenu;
	
	/// <summary>
	/// Cleared by MoveLeft and set again by ChangeTextures 0.88 seconds later, so part buttons
	/// ignore presses while the submenu is being swapped.
	/// </summary>
	public bool			MainMenuButtonEnable = true;
	
	/// <summary>
	/// The five submenu containers that MoveRight sends to RightStartPos and MoveLeft brings back
	/// to RightEndPos on each part change.
	/// </summary>
	public GameObject[]	SubMenu;

	public GameObject PlaneWithCenterDoor;   // Using  animations on it
	int levelPlayed;
	// some variables for animations
	public float timer ;
	// variables for Animations
	public Vector3 LeftStartPos;
	public Vector3 LeftEndPos;
	public Vector3 Left2ndPos;  
	public Vector3 PlaneDownPos;
	public Vector3 PlaneCenterPos;
	public Vector3 RightStartPos;  
	public Vector3 RightEndPos; 
	public Vector3 SettingsEndPos;
	public Vector3 SettingsStartPos; 

	/// <summary>
	/// Curve passed to every Animation2D.DoAnimate call in this class.
	/// </summary>
	public PRIDALINAnimationCurve ac;

	//Submenus Texture
	public Texture2D[]	SubMenu_EyesTexture;
	public Texture2D[]	SubMenu_UperBodyTexture;
	public Texture2D[]	SubMenu_WindowTexture;
	public Texture2D[]	SubMenu_LowerBodyTexture;
	public Texture2D[]	SubMenu_WheelTexture;

	// Buttons on Submenu.
	public GameObject[] Sub_Button;

	/// <summary>
	/// Each design press resets it to scale 0.8 at the pressed design button, then animates its
	/// position and scale to match the selected part.
	/// </summary>
	public GameObject SticketAnimation;  // Animation on plane when it is changed

	// Index Of All Menu's and Sub Menus 
	public int	MainIndex ;
	/// <summary>
	/// One-based design number, so design 3 reads texture index 2. Every part press sets it back to
	/// 0.
	/// </summary>
	public	int	SubButtonIndex ;
	
	/// <summary>
	/// Set by the design buttons. SubMenuClicked clears it after applying a design, and
	/// ResetSubMenuFlag clears it after a part press.
	/// </summary>
	public bool SubMenuButtonClicked  ; // this boolean active when one sub submenu has clicked and on this time lock all the sunmenues

	/// <summary>
	/// Counts accepted part presses since Start reset it to 0.
	/// </summary>
	public int mainMenuClickCount ;

	public GameObject Front_Background;

	/// <summary>
	/// Index 0 is the burst for a single part change, and index 1 is the completion burst.
	/// </summary>
	public ParticleSystem[] particleCompletion;

	// Checks Boolean for condition checking.
	public bool[]	menuIndex;
	/// <summary>
	/// One flag per design number, set on each accepted design press. The completion branch only
	/// ORs these flags together and then clears them.
	/// </summary>
	public bool[]	subMenuIndex;

	public GameObject settingBtns;
	
	/// <summary>
	/// The three panels moved by Action_SettingBtn. The completion branch of SubMenuClicked moves
	/// only the first two.
	/// </summary>
	public Transform[] settingPanel;

	public AudioClip[] FxSoundClip;

	public AudioClip[] VocalClip;

	public AudioClip choseFavPlane;
	public AudioClip changeRoofOfPlane;
	public Material SoundOnMat;
	
	public Material SoundOffMat;

	public GameObject Indicator_SettingMenu;

	public GameObject levelBtnScalingObj;

	/// <summary>
	/// Moved to the x of EyeButtonTrnsform at z -6.02 and a fixed y per part: 2.2, 0.9, -0.39,
	/// -1.69 and -2.98 for parts 1 to 5.
	/// </summary>
	public Transform buttonHighlighter;

	public GameObject[] mainPanel;

	public Transform EyeButtonTrnsform;

	/// <summary>
	/// Starts the chosen particle system and moves it to pos in the same call, so the burst appears
	/// at the new spot.
	/// </summary>
	void particlePlay(int index, Vector3 pos)
	{
		particleCompletion[index].Play();
		particleCompletion[index].transform.position = pos;
	}

	// Use this for initialization
	void Start ()
	{
		// Start runs the setup in this order: hide the settings indicator, set the submenu and
		// plane target positions in code, then dress the plane with texture 0 of each part. After
		// that it resets the indices, shows the front cover, starts the intro animation and syncs
		// the sound icon.
		Indicator_SettingMenu.SetActive(false);

		// These assignments replace any inspector values for these four fields. MoveRight uses
		// RightStartPos (2.25, 0, 0) and MoveLeft uses RightEndPos at the origin.
		RightStartPos = new Vector3(2.25f,0,0);
		
		RightEndPos = new Vector3(0, 0, 0);

		SettingsEndPos = new Vector3(0,0,0);

		PlaneCenterPos = new Vector3(0,0,0);

		PlaneDownPos = new Vector3(0,-5,0);

		//Dressup Model With Default Textures.
		DefaultDressUp();

		//Default values.
		MainIndex = 0;

		SubButtonIndex = 0;
		mainMenuClickCount = 0 ;
		// Stays visible until FrontOff hides it, 1.3 seconds after StartingAnimations begins.
		Front_Background.SetActive(true);

		//Starting Animations
		StartingAnimations();


		// Shows the off material when SoundON is false and the on material otherwise, then plays
		// the opening vocal.
		if (!SoundManager._Instance.SoundON) {
			sound.GetComponent<Renderer>().material = SoundOffMat;
		} else {
			sound.GetComponent<Renderer>().material = SoundOnMat;
		}
		SoundManager._Instance.PlayVocalForceWithForce (choseFavPlane);
	}

	// Update is called once per frame
	void Update ()
	{
		// Escape takes the same path as the level button, including the scene load.
		if(InputX.GetKeyUp(KeyCode.Escape)){
			Action_LevelBtn();
		}
	}

	/// <summary>
	/// Only prints a message.
	/// </summary>
	void Action__Button_Settings()
	{
		print ("Button Setting Clicked");
	}
	
	/// <summary>
	/// Scheduled one second after each accepted design press. The completion check runs first and
	/// does not depend on SubButtonIndex, so it fires even if a part press has since cleared the
	/// design.
	/// </summary>
	void SubMenuClicked()
	{
		// True only once each of the five part buttons has been accepted since the last
		// completion. For example, pressing Eyes, Wheels, Window, LowerBody and UperBody in any
		// order and then a design triggers this branch one second later.
		if (menuIndex [0] && menuIndex [1] && menuIndex [2] && menuIndex [3] && menuIndex [4]) {
			// Plays the completion burst at the fixed point (0, 0, -5) when any design flag is
			// set.
			if (subMenuIndex [0] || subMenuIndex [1] || subMenuIndex [2] || subMenuIndex [3] || subMenuIndex [4]) {
				particlePlay (1, new Vector3(0,0,-5));		
			}

			// Integer Random.Range excludes its upper bound, so this picks entries 0 to 3 and
			// particles needs at least four clips.
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);

			// Sets the level button material's _Effect to 0.2. Action_SettingBtn and
			// Action_LevelBtn set it back to 0.
			levelBtnScalingObj.GetComponent<Renderer> ().material.SetFloat ("_Effect", 0.2f);

			// Clearing both flag arrays means the player must open all five parts again to reach
			// the next completion.
			for (int i = 0; i < 5; i++) {
				menuIndex [i] = false;
				subMenuIndex [i] = false;
			}

			// Raises settings panels 0 and 1 to y 4.11, keeping their x and z. The second panel is
			// passed 0.3 where the first gets 0.
			Animation2D.DoAnimate (
				settingPanel [0],
				new Vector3 (settingPanel [0].position.x, 4.11f, settingPanel [0].position.z),
				Animation2D.AnimationMode.Position,
				false,
				0f,
				ac,
				0.5f,
				Vector3.one);

			Animation2D.DoAnimate (
				settingPanel [1],
				new Vector3 (settingPanel [1].position.x, 4.11f, settingPanel [1].position.z),
				Animation2D.AnimationMode.Position,
				false,
				0.3f,
				ac,
				0.5f,
				Vector3.one);

			// With the flag true, the next settings press also takes the branch that sends the
			// panels to y 4.11.
			settingPanelOn = true;

			// When GetInt returns true and the stored value is below 2, stores 2, sets ScrollId to
			// 2 and saves. A stored 2 or more is left as it is.
			if (PlayerPrefsX.GetInt ("LevelPlayed", out levelPlayed)) {
				if (levelPlayed < 2) {
					PlayerPrefsX.SetInt ("LevelPlayed", 2);
					LevelScreenScript.ScrollId = 2;

					PlayerPrefsX.Save ();
				}
			}
		}

		// Runs one second after a design button. SubButtonIndex counts from 1, so design 3 gives
		// SubButtonIndex 3 and texture index 2. A part button pressed in between sets it back to
		// 0, and then no design is applied.
		if (SubButtonIndex == 0)
			return;
		if (MainIndex == 1) {
			// Plays burst 0 one unit in front of the part in z, then sets the part's texture to
			// the same entry the sticker showed: SubButtonIndex - 1.
			particlePlay (0, A_Eyes.transform.position + new Vector3 (0, 0, -1));
			A_Eyes.gameObject.GetComponent<Renderer> ().material.mainTexture = EyesTexture [SubButtonIndex - 1];
			// Random.Range(0, 17) picks entries 0 to 16, so appreciationSounds needs at least 17
			// clips. The same holds for the other four part branches.
			SoundManager._Instance.PlayingFxSoundsWithForce (SoundManager._Instance.appreciationSounds [UnityEngine.Random.Range (0, 17)]);
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);	
		}

		if (MainIndex == 2) {
			particlePlay (0, A_UperBody.transform.position + new Vector3 (0, 0, -1));
			A_UperBody.gameObject.GetComponent<Renderer> ().material.mainTexture = UperBodyTexture [SubButtonIndex - 1];
			SoundManager._Instance.PlayingFxSoundsWithForce (SoundManager._Instance.appreciationSounds [UnityEngine.Random.Range (0, 17)]);
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);	
		}

		if (MainIndex == 3) {
			particlePlay (0, A_Window.transform.position + new Vector3 (0, 0, -1));
			A_Window.gameObject.GetComponent<Renderer> ().material.mainTexture = WindowTexture [SubButtonIndex - 1];
			SoundManager._Instance.PlayingFxSoundsWithForce (SoundManager._Instance.appreciationSounds [UnityEngine.Random.Range (0, 17)]);
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);	
		}

		if (MainIndex == 4) {
			particlePlay (0, A_LowerBody.transform.position + new Vector3 (0, 0, -1)); 
			A_LowerBody.gameObject.GetComponent<Renderer> ().material.mainTexture = LowerBodyTexture [SubButtonIndex - 1];
			SoundManager._Instance.PlayingFxSoundsWithForce (SoundManager._Instance.appreciationSounds [UnityEngine.Random.Range (0, 17)]);
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);	
		}

		if (MainIndex == 5) {
			particlePlay (0, A_Wheel.transform.position + new Vector3 (0, 0, -1));
			A_Wheel.gameObject.GetComponent<Renderer> ().material.mainTexture = WheelTexture [SubButtonIndex - 1];
			SoundManager._Instance.PlayingFxSoundsWithForce (SoundManager._Instance.appreciationSounds [UnityEngine.Random.Range (0, 17)]);
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);	
		}

		// Releases the design lock so design buttons respond again. If a part press zeroed
		// SubButtonIndex, this line is skipped, because ResetSubMenuFlag has already cleared the
		// lock.
		SubMenuButtonClicked = false;
	}

	/// <summary>
	/// Design 1 handler; designs 2 to 5 have the same shape with their own index. It is ignored
	/// when design 1 is already the current design or another design is still waiting for
	/// SubMenuClicked. SubButtonIndex is read again when SubMenuClicked fires, so a part press
	/// within that second changes what is applied.
	/// </summary>
	void Action__Button_SubMenu1()
	{
		if (SubButtonIndex != 1 && !SubMenuButtonClicked)
		{
			subMenuIndex [0] = true;
			SubButtonIndex = 1;
			SoundManager._Instance.Button_AudioSource.Play();
			SubMenuButtonClicked = true;
			Invoke ("SubMenuClicked", 1.0f);
			// Reactivates all five parts before the sticker flies to one of them.
			A_Eyes.SetActive(true);
			A_UperBody.SetActive(true);
			A_LowerBody.SetActive(true);
			A_Window.SetActive(true);
			A_Wheel.SetActive(true);
			
			// Resets the sticker to scale 0.8 and places it 3 units in front of the pressed button
			// in z, so each press starts the flight from that button.
			SticketAnimation.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
			SticketAnimation.transform.position = Sub_Button[0].transform.position+new Vector3(0,0,-3);
			
			// The sticker shows texture 0 of the selected part, which is the entry SubMenuClicked
			// applies for SubButtonIndex 1.
			if (MainIndex == 1)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = EyesTexture [0];
				// Two animations on the same transform: one moves it to the part's position and
				// the other scales it to the part's localScale.
				Animation2D.DoAnimate(SticketAnimation.transform,A_Eyes.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Eyes.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 2)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = UperBodyTexture [0];
				Animation2D.DoAnimate(SticketAnimation.transform,A_UperBody.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_UperBody.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 3)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = WindowTexture [0];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Window.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Window.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 4)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = LowerBodyTexture [0];
				Animation2D.DoAnimate(SticketAnimation.transform,A_LowerBody.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_LowerBody.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 5)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = WheelTexture [0];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Wheel.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Wheel.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
		}
	}
	
	/// <summary>
	/// Same as design 1, but with flag 1, SubButtonIndex 2, Sub_Button 1 and texture index 1.
	/// </summary>
	void Action__Button_SubMenu2()
	{
		if (SubButtonIndex != 2 && !SubMenuButtonClicked)
		{	
			subMenuIndex [1] = true;
			SubButtonIndex = 2;
			SoundManager._Instance.Button_AudioSource.Play();
			SubMenuButtonClicked = true;
			Invoke ("SubMenuClicked", 1.0f);
			A_Eyes.SetActive(true);
			A_UperBody.SetActive(true);
			A_LowerBody.SetActive(true);
			A_Window.SetActive(true);
			A_Wheel.SetActive(true);

			SticketAnimation.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
			SticketAnimation.transform.position = Sub_Button[1].transform.position+new Vector3(0,0,-3);
			
			if (MainIndex == 1)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = EyesTexture [1];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Eyes.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Eyes.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 2)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = UperBodyTexture [1];
				Animation2D.DoAnimate(SticketAnimation.transform,A_UperBody.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_UperBody.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 3)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = WindowTexture [1];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Window.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Window.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 4)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = LowerBodyTexture [1];
				Animation2D.DoAnimate(SticketAnimation.transform,A_LowerBody.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_LowerBody.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 5)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = WheelTexture [1];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Wheel.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Wheel.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
		}
	}

	/// <summary>
	/// Same as design 1, but with flag 2, SubButtonIndex 3, Sub_Button 2 and texture index 2.
	/// </summary>
	void Action__Button_SubMenu3()
	{
		if (SubButtonIndex != 3 && !SubMenuButtonClicked)
		{
			subMenuIndex [2] = true;
			SubButtonIndex = 3;
			SoundManager._Instance.Button_AudioSource.Play();
			SubMenuButtonClicked = true;
			Invoke ("SubMenuClicked", 1.0f);
			SubMenuButtonClicked = true;
			A_Eyes.SetActive(true);
			A_UperBody.SetActive(true);
			A_LowerBody.SetActive(true);
			A_Window.SetActive(true);
			A_Wheel.SetActive(true);

			SticketAnimation.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
			SticketAnimation.transform.position = Sub_Button[2].transform.position+new Vector3(0,0,-3);

			if (MainIndex == 1)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = EyesTexture [2];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Eyes.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Eyes.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 2)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = UperBodyTexture [2];
				Animation2D.DoAnimate(SticketAnimation.transform,A_UperBody.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_UperBody.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 3)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = WindowTexture [2];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Window.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Window.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 4)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = LowerBodyTexture [2];
				Animation2D.DoAnimate(SticketAnimation.transform,A_LowerBody.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_LowerBody.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 5)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = WheelTexture [2];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Wheel.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Wheel.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
		}
	}
	
	/// <summary>
	/// Same as design 1, but with flag 3, SubButtonIndex 4, Sub_Button 3 and texture index 3.
	/// </summary>
	void Action__Button_SubMenu4()
	{
		if (SubButtonIndex != 4 && !SubMenuButtonClicked)
		{
			subMenuIndex [3] = true;
			SubButtonIndex = 4;
			SoundManager._Instance.Button_AudioSource.Play();
			SubMenuButtonClicked = true;
			Invoke ("SubMenuClicked", 1.0f);
			SubMenuButtonClicked = true;
			A_Eyes.SetActive(true);
			A_UperBody.SetActive(true);
			A_LowerBody.SetActive(true);
			A_Window.SetActive(true);
			A_Wheel.SetActive(true);

			SticketAnimation.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
			SticketAnimation.transform.position = Sub_Button[3].transform.position+new Vector3(0,0,-3);
			
			if (MainIndex == 1)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = EyesTexture [3];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Eyes.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Eyes.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 2)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = UperBodyTexture [3];
				Animation2D.DoAnimate(SticketAnimation.transform,A_UperBody.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_UperBody.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 3)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = WindowTexture [3];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Window.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Window.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 4)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = LowerBodyTexture [3];
				Animation2D.DoAnimate(SticketAnimation.transform,A_LowerBody.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_LowerBody.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 5)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = WheelTexture [3];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Wheel.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Wheel.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
		}
	}
	
	/// <summary>
	/// Same as design 1, but with flag 4, SubButtonIndex 5, Sub_Button 4 and texture index 4, plus
	/// a debug log.
	/// </summary>
	void Action__Button_SubMenu5()
	{
		if (SubButtonIndex != 5 && !SubMenuButtonClicked)
		{
			
			subMenuIndex [4] = true;
			SubButtonIndex = 5;
			SoundManager._Instance.Button_AudioSource.Play();
			SubMenuButtonClicked = true;
			Invoke  ("SubMenuClicked", 1.0f);
			SubMenuButtonClicked = true;
			A_Eyes.SetActive(true);
			A_UperBody.SetActive(true);
			A_LowerBody.SetActive(true);
			A_Window.SetActive(true);
			A_Wheel.SetActive(true);
			UnityEngine.Debug.Log("SubMenuClicked");

			SticketAnimation.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
			SticketAnimation.transform.position = Sub_Button[4].transform.position+new Vector3(0,0,-3);
			
			if (MainIndex == 1)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = EyesTexture [4];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Eyes.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Eyes.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 2)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = UperBodyTexture [4];
				Animation2D.DoAnimate(SticketAnimation.transform,A_UperBody.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_UperBody.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 3)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = WindowTexture [4];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Window.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Window.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 4)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = LowerBodyTexture [4];
				Animation2D.DoAnimate(SticketAnimation.transform,A_LowerBody.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_LowerBody.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
			else if (MainIndex == 5)
			{
				SticketAnimation.gameObject.GetComponent<Renderer> ().material.mainTexture = WheelTexture [4];
				Animation2D.DoAnimate(SticketAnimation.transform,A_Wheel.transform.position,Animation2D.AnimationMode.Position,false,0.01f,ac,1,Vector3.one);
				Animation2D.DoAnimate(SticketAnimation.transform,A_Wheel.transform.localScale,Animation2D.AnimationMode.LocalScale,false,0.01f,ac,1,Vector3.one);
			}
		}
	}

	/// <summary>
	/// Eyes part handler, ignored when eyes are already selected or while MainMenuButtonEnable is
	/// false. MainIndex must be set before MoveRight, because the ChangeTextures call it schedules
	/// reads MainIndex when it fires.
	/// </summary>
	void Action__Button_Eyes()
	{
		if (MainIndex != 1 && MainMenuButtonEnable)
		{
			MainIndex = 1;
			// Zeroing the design makes any pending SubMenuClicked skip the retexture. It also lets
			// the same design number be picked for the new part.
			ResetSubButtonIndex ();
			SoundManager._Instance.Button_AudioSource.Play();
			SoundManager._Instance.PlayVocalForceWithForce (VocalClip [0]);

			// Moves the highlighter to y 2.2, the eyes row.
			buttonHighlighter.position = new Vector3(EyeButtonTrnsform.position.x,2.2f,-6.02f);

			menuIndex [0] = true;

			// MoveRight schedules ChangeTextures, which unlocks the part buttons, and MoveLeft
			// locks them at once, so the lock holds for 0.88 seconds.
			mainMenuClickCount += 1;

			MoveRight();
			MoveLeft();
			
			// Clears the design lock so a design can be chosen for the new part even while an
			// earlier SubMenuClicked is still pending.
			Invoke ("ResetSubMenuFlag", 0f);
		}
	}
	
	/// <summary>
	/// Upper body part handler; the same flow as Action__Button_Eyes with MainIndex 2 and menuIndex
	/// 1.
	/// </summary>
	void Action__Button_UperBody()
	{
		if (MainIndex != 2 && MainMenuButtonEnable)
		{
			MainIndex = 2;
			buttonHighlighter.position = new Vector3(EyeButtonTrnsform.position.x,0.9f,-6.02f);

			ResetSubButtonIndex ();
			SoundManager._Instance.Button_AudioSource.Play();
			// Plays changeRoofOfPlane instead of VocalClip entry 1.
			SoundManager._Instance.PlayVocalForceWithForce (changeRoofOfPlane );

			menuIndex [1] = true;
		
			mainMenuClickCount += 1;

			MoveRight();
			MoveLeft()	;

			Invoke ("ResetSubMenuFlag", 0f);
		}
	}
	
	/// <summary>
	/// Window part handler; the same flow as Action__Button_Eyes with MainIndex 3, menuIndex 2 and
	/// VocalClip entry 2.
	/// </summary>
	void Action__Button_Window()
	{
		if (MainIndex != 3 && MainMenuButtonEnable)
		{
			MainIndex = 3;
			buttonHighlighter.position = new Vector3(EyeButtonTrnsform.position.x,-0.39f,-6.02f);

			ResetSubButtonIndex ();
			SoundManager._Instance.Button_AudioSource.Play();
			SoundManager._Instance.PlayVocalForceWithForce (VocalClip [2]);

			menuIndex [2] = true;

			mainMenuClickCount += 1;

	        MoveRight();
	        MoveLeft()	;

			Invoke ("ResetSubMenuFlag", 0f);
		}
	}
	
	/// <summary>
	/// Lower body part handler; the same flow as Action__Button_Eyes with MainIndex 4, menuIndex 3
	/// and VocalClip entry 3.
	/// </summary>
	void Action__Button_LowerBody()
	{
		if (MainIndex != 4 && MainMenuButtonEnable)
		{
			MainIndex = 4;
			buttonHighlighter.position = new Vector3(EyeButtonTrnsform.position.x,-1.69f,-6.02f);
			ResetSubButtonIndex();
			SoundManager._Instance.Button_AudioSource.Play();
			SoundManager._Instance.PlayVocalForceWithForce (VocalClip [3]);

			menuIndex [3] = true;

			mainMenuClickCount += 1;

			MoveRight();
			MoveLeft()	;

			Invoke ("ResetSubMenuFlag", 0f);
		}
	}
	
	/// <summary>
	/// Wheels part handler; the same flow as Action__Button_Eyes with MainIndex 5, menuIndex 4 and
	/// VocalClip entry 4.
	/// </summary>
	void Action__Button_Wheels()
	{
		if (MainIndex != 5 && MainMenuButtonEnable)
		{
			MainIndex = 5;

			buttonHighlighter.position = new Vector3(EyeButtonTrnsform.position.x,-2.98f,-6.02f);

			ResetSubButtonIndex();

			SoundManager._Instance.Button_AudioSource.Play();
			SoundManager._Instance.PlayVocalForceWithForce (VocalClip [4]);

			menuIndex [4] = true;

			mainMenuClickCount += 1;

			MoveRight();
			MoveLeft()	;

			Invoke ("ResetSubMenuFlag", 0f);
		}
	}
	
	/// <summary>
	/// Applies texture 0 of each part, which is the texture design 1 applies, so the starting plane
	/// looks as if design 1 were chosen everywhere.
	/// </summary>
	void DefaultDressUp()
	{
		A_Eyes.gameObject.GetComponent<Renderer> ().material.mainTexture = EyesTexture [0];
		A_UperBody.gameObject.GetComponent<Renderer> ().material.mainTexture = UperBodyTexture [0];
		A_Window.gameObject.GetComponent<Renderer> ().material.mainTexture = WindowTexture [0];
		A_LowerBody.gameObject.GetComponent<Renderer> ().material.mainTexture = LowerBodyTexture [0];
		A_Wheel.gameObject.GetComponent<Renderer> ().material.mainTexture = WheelTexture [0];
	}
	
	/// <summary>
	/// Sends the five submenus toward RightStartPos. The fifth argument steps by 0.2 per submenu,
	/// from 0.01 up to 0.8.
	/// </summary>
	void MoveRight()
	{
		timer += Time.deltaTime;
		Animation2D.DoAnimate(SubMenu [0].transform,RightStartPos,Animation2D.AnimationMode.Position,false,0.01f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(SubMenu [1].transform,RightStartPos,Animation2D.AnimationMode.Position,false,0.2f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(SubMenu [2].transform,RightStartPos,Animation2D.AnimationMode.Position,false,0.4f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(SubMenu [3].transform,RightStartPos,Animation2D.AnimationMode.Position,false,0.6f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(SubMenu [4].transform,RightStartPos,Animation2D.AnimationMode.Position,false,0.8f,ac,.08f,Vector3.one);
		
		// 880f / 1000f is float division and gives 0.88 seconds.
		Invoke("ChangeTextures",880f/1000f);
	}
	
	/// <summary>
	/// Unlocks the part buttons and gives design button i the i-th submenu texture of the part in
	/// MainIndex at the time it runs. With MainIndex 0, no branch matches and the button textures
	/// stay as they were.
	/// </summary>
	void ChangeTextures()
	{
		MainMenuButtonEnable = true;
		for (int i = 0; i < 5; i++) {
			
			if (MainIndex == 1)
			{
				Sub_Button [i].GetComponent<Renderer> ().material.mainTexture = SubMenu_EyesTexture [i];
			}
			
			if (MainIndex == 2)
			{
				Sub_Button [i].GetComponent<Renderer> ().material.mainTexture = SubMenu_UperBodyTexture [i];
			}
			
			if (MainIndex == 3)
			{
				Sub_Button [i].GetComponent<Renderer> ().material.mainTexture = SubMenu_WindowTexture [i];
			}
			
			if (MainIndex == 4)
			{
				Sub_Button [i].GetComponent<Renderer> ().material.mainTexture = SubMenu_LowerBodyTexture [i];
			}
			
			if (MainIndex == 5)
			{
				Sub_Button [i].GetComponent<Renderer> ().material.mainTexture = SubMenu_WheelTexture [i];
			}
		}
	}
	
	/// <summary>
	/// Locks the part buttons, then sends the submenus back to RightEndPos. The fifth argument runs
	/// from 0.8 to 1.6, continuing past the last value MoveRight used.
	/// </summary>
	void MoveLeft()
	{

		MainMenuButtonEnable = false;
		Animation2D.DoAnimate(SubMenu [0].transform,RightEndPos,Animation2D.AnimationMode.Position,false,0.8f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(SubMenu [1].transform,RightEndPos,Animation2D.AnimationMode.Position,false,1f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(SubMenu [2].transform,RightEndPos,Animation2D.AnimationMode.Position,false,1.2f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(SubMenu [3].transform,RightEndPos,Animation2D.AnimationMode.Position,false,1.4f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(SubMenu [4].transform,RightEndPos,Animation2D.AnimationMode.Position,false,1.6f,ac,.08f,Vector3.one);
	}
	
	/// <summary>
	/// Start does not set LeftEndPos, so it comes from the inspector. The five part buttons get
	/// values stepping by 0.3, and the plane moves to PlaneCenterPos.
	/// </summary>
	void StartingAnimations()
	{
		Animation2D.DoAnimate(_eyesMainMenu.transform,LeftEndPos,Animation2D.AnimationMode.Position,false,0.01f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(_uperBodyMainMenu.transform,LeftEndPos,Animation2D.AnimationMode.Position,false,0.3f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(_windowMainMenu.transform,LeftEndPos,Animation2D.AnimationMode.Position,false,0.6f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(_lowerBodyMainMenu.transform,LeftEndPos,Animation2D.AnimationMode.Position,false,0.9f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(_wheelMainMenu.transform,LeftEndPos,Animation2D.AnimationMode.Position,false,1.2f,ac,.08f,Vector3.one);
		Animation2D.DoAnimate(PlaneWithCenterDoor.transform,PlaneCenterPos,Animation2D.AnimationMode.Position,false,0.3f,ac,0.5f,Vector3.one);

		// Hides the front cover 1.3 seconds after the intro starts.
		Invoke ("FrontOff", 1.3f);
	}

	void FrontOff()
	{
		Front_Background.SetActive (false);
	}

	/// <summary>
	/// Only shows the settings indicator that Start and Action_LevelBtn hide.
	/// </summary>
	void SetIndicationOnSettings()
	{
		Indicator_SettingMenu.SetActive (true);
	}

	/// <summary>
	/// Toggles the three settings panels between y 4.11 and y 6, keeping their x and z, with values
	/// 0, 0.3 and 0.6 for panels 0 to 2. It also resets the level button material's _Effect to 0.
	/// </summary>
	void Action_SettingBtn()
	{
			levelBtnScalingObj.GetComponent<Renderer>().material.SetFloat("_Effect",0f);

			SoundManager._Instance.Button_AudioSource.Play();

			if(settingPanelOn){
				Animation2D.DoAnimate(
					settingPanel[0],
					new Vector3(settingPanel[0].position.x,4.11f,settingPanel[0].position.z),
					Animation2D.AnimationMode.Position,
					false,
					0f,
					ac,
					0.5f,
					Vector3.one);
				
				Animation2D.DoAnimate(
					settingPanel[1],
					new Vector3(settingPanel[1].position.x,4.11f,settingPanel[1].position.z),
					Animation2D.AnimationMode.Position,
					false,
					0.3f,
					ac,
					0.5f,
					Vector3.one);

				Animation2D.DoAnimate(
					settingPanel[2],
					new Vector3(settingPanel[2].position.x,4.11f,settingPanel[2].position.z),
					Animation2D.AnimationMode.Position,
					false,
					0.6f,
					ac,
					0.5f,
					Vector3.one);

				settingPanelOn = false;
			}else{
				Animation2D.DoAnimate(
					settingPanel[0],
					new Vector3(settingPanel[0].position.x,6,settingPanel[0].position.z),
					Animation2D.AnimationMode.Position,
					false,
					0f,
					ac,
					0.5f,
					Vector3.one);
				
				Animation2D.DoAnimate(
					settingPanel[1],
					new Vector3(settingPanel[1].position.x,6,settingPanel[1].position.z),
					Animation2D.AnimationMode.Position,
					false,
					0.3f,
					ac,
					0.5f,
					Vector3.one);

				Animation2D.DoAnimate(
					settingPanel[2],
					new Vector3(settingPanel[2].position.x,6,settingPanel[2].position.z),
					Animation2D.AnimationMode.Position,
					false,
					0.6f,
					ac,
					0.5f,
					Vector3.one);
				settingPanelOn = true;
			}
	}

	/// <summary>
	/// Sets the scroll target for the level selection scene, then loads it by name.
	/// </summary>
	void Action_LevelBtn()
	{
		// Sets ScrollId to 2 when the stored value is below 2 and to 1 otherwise. If GetInt
		// returns false, ScrollId is left unchanged.
		if(PlayerPrefsX.GetInt("LevelPlayed",out levelPlayed)){
			if(levelPlayed < 2)
			{
				LevelScreenScript.ScrollId = 2;
			}else{
				LevelScreenScript.ScrollId = 1;
			}
		}

		levelBtnScalingObj.GetComponent<Renderer>().material.SetFloat("_Effect",0f);

		SoundManager._Instance.Button_AudioSource.Play();
		Indicator_SettingMenu.SetActive(false);

		Application.LoadLevel("LevelSelection");
	}

	/// <summary>
	/// Shows the material for the state opposite to SoundON as it was before Action_Sound_btn runs.
	/// </summary>
	void Action_SoundBtn()
	{
		if(SoundManager._Instance.SoundON){
			sound.GetComponent<Renderer>().material = SoundOffMat;
		}else{
			// The click plays only when sound is currently off, before the toggle call.
			SoundManager._Instance.Button_AudioSource.Play();
			sound.GetComponent<Renderer>().material = SoundOnMat;
		}
		SoundManager._Instance.Action_Sound_btn();
	}

	/// <summary>
	/// Only plays the click sound.
	/// </summary>
	void Action_ShareBtn()
	{
		SoundManager._Instance.Button_AudioSource.Play();
	}

	/// <summary>
	/// Invoked with zero delay by each part handler.
	/// </summary>
	void ResetSubMenuFlag()
	{
		SubMenuButtonClicked = false;
	}

	/// <summary>
	/// Called by each part handler so that a pending SubMenuClicked applies nothing.
	/// </summary>
	void ResetSubButtonIndex()
	{
		SubButtonIndex = 0;
	}
}
