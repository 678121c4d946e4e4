/*
 * Runs a cockpit-repair minigame as a per-frame state machine built from static and instance
 * flags. Drag events from PRIDALINDrag2D record which tool is held and set Drag. While Drag is
 * set, Update calls CheckFunctionalityOnDrag, which fades window alpha or removes screws by
 * proximity, and then Update checks whether the windows are done. When Drag is clear, Update
 * reacts to this class's task flags and to static flags and counters set by other scripts
 * (UperButtonClick, CheckUperButtonClickScript, PlaneSwitches, PlaneSwitchOnButtonScript,
 * _GameScript) to open panels, play effects and advance the progress bar. Map-piece snapping runs
 * every frame until all five slots are filled, and the final switch task saves progress and loads
 * LevelSelection.
 */
using System;
using System.Collections;
using PRIDALIN;
using UnityEngine;

/// <summary>
/// Main game logic behavior for plane simulator scene.
/// </summary>
public class _PlaneSimulatorHandlerScript : MonoBehaviour {
	#region Game Objects
	[Space(10)]
	[Header("##....Task1 ")]
	[Space(10)]
	public GameObject[] ButtonPanel;
	/// <summary>
	/// The four tool buttons that can be dragged; they are told apart only by comparing their names
	/// with SelectedGameObject.
	/// </summary>
	public GameObject ButtonClean, ButtonScrewTool, ButtonMapScan, ButtonScrewDriver;
	/// <summary>
	/// Objects whose positions are the home slots the matching tool buttons snap back to in
	/// ResetScalePos.
	/// </summary>
	public GameObject ButtonCleanTransform, ButtonScrewToolTransForm, ButtonMapScanTransForm, ButtonScrewDriverTransForm;
	public Vector3 ButtonPanelStartPos, ButtonPanelEndPos;
	public PRIDALINAnimationCurve ac;
	/// <summary>
	/// Indices 3 to 7 are the map pieces that Update matches with darkObjs[0] to darkObjs[4], so
	/// the array needs at least eight entries.
	/// </summary>
	public GameObject[] draggables;
	public GameObject CenterLeftWindow, CenterRightWindow,RightWindow,IndicatorWindow,IndicatorWindow2,IndicatorWindow3;
	public GameObject PopUpWindow;
	public Camera fromCamera;
	/// <summary>
	/// Static and true from drag start to drag end; Update uses it to choose between the drag
	/// branch and the task-reaction branch.
	/// </summary>
	public static bool Drag;
	/// <summary>
	/// When set, drag start and drag end leave the dragged object's scale and home-slot position
	/// alone.
	/// </summary>
	public bool WireDrag;

	[Space(10)]
	[Header("##.....Task4 ")]
	[Space(10)]
	public GameObject NewHandle, BrokenHandle;
	/// <summary>
	/// Indexed 0 to 4 by Action__ButtonGear1 to Action__ButtonGear5, so it needs five textures.
	/// </summary>
	public Texture2D[] newHandleTexture;

	[Space(10)]
	[Header("##......Task2 ")]
	[Space(10)]
	public GameObject ScrewBottomLeft, ScrewBottomRight, ScrewTopLeft, ScrewTopRight;
	/// <summary>
	/// Raised by one for each screw removed in CheckFunctionalityOnDrag; when Update sees 4 it
	/// opens the gear panel and resets the count to 0.
	/// </summary>
	public int ScrewCount;

	public GameObject panel, panelBodyChange, PanelGearChange, panelMapClick, PanelWireJoint, PopUpWire2Panel;
	public Vector3 panelStartPos, PanelStopPosition;
	/// <summary>
	/// The upper switch panel opens only while this is 0, and Update raises it right after opening,
	/// so the panel opens at most once per scene start.
	/// </summary>
	public int count;
	[Space(10)]
	[Header("##......Task7 ")]
	[Space(10)]
	public GameObject UperEngineButtonPanel;
	public GameObject PlaneSwitchesPanel;
	/// <summary>
	/// Makes the button panel slide out only once after MenuButtonsEnabled turns false.
	/// </summary>
	public bool Once;
	public GameObject MapButton;
	/// <summary>
	/// gearClicked stops a second gear choice; clean1 to clean3 mark the three windows as cleaned
	/// so their particle effect fires once.
	/// </summary>
	public bool gearClicked, clean1, clean2, clean3;
	/// <summary>
	/// Last 2D distance from the cleaning tool to RightWindow, kept as a field by
	/// CheckFunctionalityOnDrag.
	/// </summary>
	public float dist;
	[Space(10)]
	[Header("##......Task5 ")]
	[Space(10)]
	public bool mapOn;
	/// <summary>
	/// Target slots of the map task; slot i pairs with draggables[i + 3], so both this and
	/// darkFilled need at least five entries.
	/// </summary>
	public Transform[] darkObjs;
	public bool[] darkFilled;
	public GameObject whiteLine;

	[Space(10)]
	[Header("############## Buttons ")]
	[Space(10)]
	public GameObject ButtonUperSwitch;
	public GameObject ButtonEngineSwitch;

	[Space(10)]
	[Header("############## Indications ")]
	[Space(10)]
	public GameObject IndicationScrew1;
	public GameObject IndicationScrew2, IndicationScrew3, IndicationScrew4;
	public GameObject IndicationMapClick, IndicationUperSwitches, IndicationEngineSwitches;
	/// <summary>
	/// Name of the object from the last drag event; every tool comparison uses names, so two
	/// objects with the same name would match the same branch.
	/// </summary>
	public string SelectedGameObject = string.Empty;

	[Space(10)]
	[Header("##....Task3")]
	[Space(10)]
	public GameObject SkyBackGround;
	/// <summary>
	/// Target for the sky slide that plays after task 7; Start keeps the sky's x and z and sets y
	/// to 0.
	/// </summary>
	public Vector3 SkyUpPos;
	
	//Game Logic objects
	public static bool TaskCompletedFlag1, TaskCompletedFlag2, TaskCompletedFlag3, TaskCompletedFlag4, TaskCompletedFlag5, TaskCompletedFlag6, TaskCompletedFlag7, TaskCompletedFlag8, MenuButtonsEnabled;
	public static bool SubTask1Flag1, SubTask1Flag2, SubTask1Flag3;
	public static bool SubTask4Flag1, SubTask4Flag2, SubTask4Flag3, SubTask4Flag4;
	/// <summary>
	/// One-shot guards so Update handles each completed task only once instead of every frame.
	/// </summary>
	public bool ParticalPlay2,ParticalPlay3,ScanTask1Partical;
	/// <summary>
	/// Chooses which way the settings buttons slide on the next press; true means they slide down
	/// to y 5.2.
	/// </summary>
	private bool settingPanelOn = true;
	//Partical System
	public ParticleSystem[] particleCompletion;
	//audio clips
	public AudioClip SwitchSound, ScrewSound, PlaneTakeOfSound, CleanGlassesSound, OpenAllTheScrews, FixTheGear,putItInCorrectPlace,switchOnAllButtons,ReadyForTakeOff, ClenSound,letsRepairCockpit,tapOnTheScreenMap,tapOnSwitchBoard;
	//setting btns
	public GameObject settingBtns;
	public Transform[] settingPanel;
	/// <summary>
	/// Set in Awake to the instance that woke most recently.
	/// </summary>
	public static _PlaneSimulatorHandlerScript Instance;
	//sound mats
	public Material SoundOnMat, SoundOffMat;
	public Transform sound;
	public GameObject darkBG;

	#endregion
	#region Game Variables
	/// <summary>
	/// Position of the dragged object at drag start; OnDragEnded puts it back there.
	/// </summary>
	private Vector3 startPos;
	private int levelPlayed;
	[Header("#########Body colors ")]
	[Space(10)]
	public GameObject[] bodyColorChangeButtons;
	#endregion
	#region Progress bar
	public GameObject ProgressBar;
	public Transform MainProgressBar;
	/// <summary>
	/// Counts finished tasks; each raise comes right before ShowProgressBar, which fills the bar to
	/// a quarter per step.
	/// </summary>
	public int ProgressID;
	private static float Progress;
	#endregion



	/// <summary>
	/// Sets Instance before any Start runs, so other scripts can reach this handler from their own
	/// Start.
	/// </summary>
	void Awake() {
		Instance = this;
	}
	#region Material functions

	void FixTheGearSound() {
		SoundManager._Instance.PlayVocalForceWithForce(FixTheGear);
	}
	void AeroplaneReady() {
		SoundManager._Instance.PlayVocalForceWithoutForce(ReadyForTakeOff);
	}
	void TakeOffSoundPlay() {
		SoundManager._Instance.PlayingFxSoundsWithForce(PlaneTakeOfSound);
	}
	#endregion
	#region Particals
	//play Particle
	public void particlePlay(int index, Vector3 pos) {
		// The index must exist in particleCompletion; the effect is played and then moved to pos.
		particleCompletion[index].Play();
		particleCompletion[index].transform.position = pos;
		// The int form of Random.Range leaves out the upper bound, so this picks particles[0] to
		// particles[3] and needs at least four clips.
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0, 4)]);
	}
	void PlayPartical2() {
		particlePlay(1, new Vector3(0, 0, -6));
		// particlePlay already starts a random particle sound, so two of them start here together.
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0, 4)]);
		// PlayPartical2 is invoked after most panel-closing tasks, and it is the one shown place
		// that hides the dim background the panels turn on.
		darkBG.SetActive(false);
	}
	void PlayPartical3() {
		particlePlay(1, new Vector3(0,0, -6));
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0, 4)]);
	}

	void SwitchesDownVocal() {
		SoundManager._Instance.PlayExtraSounds(switchOnAllButtons);
	}
	#endregion
	#region Basic Awake Start Enable Disable Functions
	// Use this for initialization
	void Start () {

		// The sound icon's material follows SoundManager.SoundON, so the icon is right from the
		// first frame.
		SoundManager._Instance.PlayVocalForceWithForce(letsRepairCockpit);
		if (!SoundManager._Instance.SoundON)
			sound.GetComponent<Renderer>().material = SoundOffMat;
		else
			sound.GetComponent<Renderer>().material = SoundOnMat;

		//================
		TaskCompletedFlag1 = false;
		TaskCompletedFlag2 = false;
		TaskCompletedFlag3 = false;
		TaskCompletedFlag4 = false;
		TaskCompletedFlag5 = false;
		TaskCompletedFlag6 = false;
		TaskCompletedFlag7 = false;
		TaskCompletedFlag8 = false;

		SubTask1Flag1 = false;
		SubTask1Flag2 = false;
		SubTask1Flag3 = false;

		SubTask4Flag1 = false;
		SubTask4Flag2 = false;
		SubTask4Flag3 = false;
		SubTask4Flag4 = false;
		ParticalPlay2 = false;
		ParticalPlay3 = false;
		ScanTask1Partical = false;
		MenuButtonsEnabled = true;
		Once = false;
		//================
		SkyUpPos = new Vector3(SkyBackGround.transform.position.x, 0, SkyBackGround.transform.position.z);
		ButtonPanelStartPos = new Vector3(-10, 0, 0);
		ButtonPanelEndPos = new Vector3(0, 0, 0);
		PanelStopPosition = new Vector3(0, -11.5f, 0);
		panelStartPos = new Vector3(0, 0, 0);
		// The hint objects start hidden; Update and the drag handlers turn them on as tasks
		// unlock.
		IndicatorWindow.SetActive(false);
		IndicationUperSwitches.SetActive(false);
		IndicationEngineSwitches.SetActive(false);
		//================
		WireDrag = false;
		Drag = false;
		//================
		WireDrag = false;
		ScrewCount = 0;
		count = 0;
		// Map, engine and upper switch buttons can't be clicked until Update turns on their
		// colliders, which happens after the earlier tasks are done.
		MapButton.GetComponent<Collider>().enabled = false;
		ButtonEngineSwitch.GetComponent<Collider>().enabled = false;
		ButtonUperSwitch.GetComponent<Collider>().enabled = false;
		// The panels must be placed at ButtonPanelStartPos before the animation that slides them
		// to ButtonPanelEndPos, so these two calls keep this order.
		SetButtonPanelPosition();
		ButtonPanelAnimation();
		
		
		PRIDALINDrag2DConfig tmpConfig = new PRIDALINDrag2DConfig();
		tmpConfig.camera = fromCamera;
		// MenuButtonsEnabled was set true a few lines above, so the drag offset here is always the
		// one with z at -4.
		if (!MenuButtonsEnabled)
			tmpConfig.offset = Vector3.zero + new Vector3(0.5f, 0.5f, -1);
		else
			tmpConfig.offset = Vector3.zero + new Vector3(0.5f, 0.5f, -4);
		tmpConfig.smoothLerp = true;
		tmpConfig.lerpSpeed = 10f;
		
		// The config is applied first, then the draggable list is cleared and refilled, so objects
		// left over from a previous scene aren't kept.
		PRIDALINDrag2D.Instance.SetConfig(tmpConfig);
		//=================
		PRIDALINDrag2D.Instance.ClearDraggableList();
		//=================
		for (int i = 0; i < draggables.Length; i++)
		{
			
			PRIDALINDrag2D.Instance.AddToDraggable(draggables[i]);
		}
	}

	void OnEnable()
	{
		// The drag events are subscribed to here and unsubscribed in OnDisable, so a disabled
		// handler gets no drag callbacks.
		PRIDALINDrag2D.Instance.onDragStarted += OnDragStarted;
		PRIDALINDrag2D.Instance.onDragEnded += OnDragEnded;
	}

	void OnDisable()
	{
		PRIDALINDrag2D.Instance.onDragStarted -= OnDragStarted;
		PRIDALINDrag2D.Instance.onDragEnded -= OnDragEnded;
	}

	/// <summary>
	/// Drag start hides the settings buttons, records the tool name, plays that tool's spoken hint
	/// once, enlarges the tool to scale 2 unless WireDrag is set, and saves where the drag began.
	/// </summary>
	void OnDragStarted(GameObject o) {
		settingBtns.SetActive(false);
		SoundManager._Instance.Button_AudioSource.Play();
		SelectedGameObject = o.name;
		CheckForVocalSound();
		Drag = true;
		if (!WireDrag) {
			SetScale(o);
			Debug.Log("SetScale");
		}
		startPos = o.transform.position;

	}

	/// <summary>
	/// Drag end restores the settings buttons, shrinks the tool back into its home slot, hides
	/// every hint and then moves the object back to startPos, so startPos decides where it finally
	/// rests.
	/// </summary>
	void OnDragEnded(GameObject o) {
		settingBtns.SetActive(true);
		SoundManager._Instance.Button_AudioSource.Play();
		SelectedGameObject = o.name;
		Drag = false;
		if (!WireDrag) {
			ResetScalePos(o);
		}
		IndicationsOff();
		o.transform.position = startPos;
	}
	#endregion
	#region DragObject

	/// <summary>
	/// Escape leaves the scene through the same path as the level button.
	/// </summary>
	void Update () {
		// Input up event
		if (InputX.GetKeyUp(KeyCode.Escape))
		{
			Action_LevelBtn();
		}
		//Drag logic
		if (Drag) {
			// Runs every frame of a drag, so the window fading and screw checks repeat while the
			// tool is held.
			CheckFunctionalityOnDrag();
			//Clean glass Task
			if (!clean2 && !SubTask1Flag2)
			{
				if (CenterRightWindow.GetComponent<Renderer>().material.color.a <= 0)
				{
					clean2 = true;IndicatorWindow2.SetActive(false);
					particlePlay(0, new Vector3(CenterRightWindow.transform.position.x, CenterRightWindow.transform.position.y, CenterRightWindow.transform.position.z - 1));
					SubTask1Flag2 = true;
				}
					
			}
			if ( !clean1 && !SubTask1Flag1)
			{
				if (CenterLeftWindow.GetComponent<Renderer>().material.color.a <= 0)
				{
					clean1 = true;IndicatorWindow.SetActive(false);
					particlePlay(0, new Vector3(CenterLeftWindow.transform.position.x, CenterLeftWindow.transform.position.y, CenterLeftWindow.transform.position.z - 1));
					SubTask1Flag1 = true;
				}
					
			}
			if (!clean3 && !SubTask1Flag3)
			{
				if (RightWindow.GetComponent<Renderer>().material.color.a <= 0)
				{
					clean3 = true;IndicatorWindow3.SetActive(false);
					particlePlay(0, new Vector3(RightWindow.transform.position.x, RightWindow.transform.position.y, RightWindow.transform.position.z - 1));
					SubTask1Flag3 = true;
				}
					
			}

			// Task 1 finishes once all three windows are fully transparent. Each frame the tool is
			// over a window, its alpha drops by 0.01, so a window at alpha 1 needs about 100 such
			// frames.
			if (CenterRightWindow.GetComponent<Renderer>().material.color.a <= 0)
			{
				if (CenterLeftWindow.GetComponent<Renderer>().material.color.a <= 0)
				{
					if (RightWindow.GetComponent<Renderer>().material.color.a <= 0)
					{
						if (!TaskCompletedFlag1)
						{
							// Forcing the drop ends the drag, so the next frames run the non-drag
							// branch.
							PRIDALINDrag2D.Instance.ForceRemoveDragged();
							IndicatorWindow.SetActive(false);IndicatorWindow2.SetActive(false);IndicatorWindow3.SetActive(false);
							TaskCompletedFlag1 = true;
							PRIDALINDrag2D.Instance.ForceRemoveDragged();
							ProgressID++;
							StartCoroutine(ShowProgressBar());
							Debug.Log("Task1 Completed");
							particlePlay(1, new Vector3(0, 0, CenterRightWindow.transform.position.z) + new Vector3(0, 0, -3));  //play effect
						}	
					}
				}
			}
		}
		else
		{
			// With tasks 1 to 4 done, the map button becomes clickable; setting MenuButtonsEnabled
			// false also starts the slide-out just below.
			if (MenuButtonsEnabled && TaskCompletedFlag1 && TaskCompletedFlag2 && TaskCompletedFlag3 && TaskCompletedFlag4)
			{
				MapButton.GetComponent<Collider>().enabled = true;
				MenuButtonsEnabled = false;
				SoundManager._Instance.PlayVocalForceWithForce(tapOnTheScreenMap);
				

			}
			//Menu Buttons Animation
			if (!MenuButtonsEnabled && !Once)
			{
				// All four panels slide back to ButtonPanelStartPos at x -10; the calls differ
				// only in their fifth argument (0.1, 0.3, 0.6, 0.9).
				Animation2D.DoAnimate(ButtonPanel[0].transform, ButtonPanelStartPos, Animation2D.AnimationMode.Position, false, 0.1f, ac, 0.08f, Vector3.one); 
				Animation2D.DoAnimate(ButtonPanel[1].transform, ButtonPanelStartPos, Animation2D.AnimationMode.Position, false, 0.3f, ac, 0.08f, Vector3.one);
				Animation2D.DoAnimate(ButtonPanel[2].transform, ButtonPanelStartPos, Animation2D.AnimationMode.Position, false, 0.6f, ac, 0.08f, Vector3.one);
				Animation2D.DoAnimate(ButtonPanel[3].transform, ButtonPanelStartPos, Animation2D.AnimationMode.Position, false, 0.9f, ac, 0.08f, Vector3.one);
				Once = true;

				

			}
			//Task 2 screwing platform
			
			if (TaskCompletedFlag2 && !ParticalPlay2) {
				PRIDALINDrag2D.Instance.ForceRemoveDragged();
				ProgressID++;
				StartCoroutine(ShowProgressBar());
				Invoke("PlayPartical2", 1f);
				for (int i = 0; i < 5; i++)
                {
					// Indices 0 to 4 are used, so bodyColorChangeButtons needs at least five
					// entries.
					bodyColorChangeButtons[i].GetComponent<Collider>().enabled = false;
				}
				ParticalPlay2 = true;
			}
			// Reacts once to _GameScript.Scan1Task with the same delayed effect.
			if (_GameScript.Scan1Task && !ScanTask1Partical)
			{
				Invoke("PlayPartical2", 1f);
				ScanTask1Partical = true;
			}
			//Map Button click
			if (TaskCompletedFlag3 && !ParticalPlay3) {
				if (IndicationMapClick.activeSelf) {
					IndicationMapClick.SetActive(false);
				}
				PRIDALINDrag2D.Instance.ForceRemoveDragged();
				ProgressID++;
				StartCoroutine(ShowProgressBar());
				Invoke("PlayPartical2", 1f);
				ParticalPlay3 = true;
			}
			//Screw task
			if (ScrewCount == 4) {
				panelBodyChange.SetActive(false);
				PlaneSwitchesPanel.SetActive(false);
				UperEngineButtonPanel.SetActive(false);
				PopUpWire2Panel.SetActive(false);
				panelMapClick.SetActive(false);
				PanelWireJoint.SetActive(false);
				PanelGearChange.SetActive(true);
				darkBG.SetActive(true);
				Animation2D.DoAnimate(panel.transform, PanelStopPosition, Animation2D.AnimationMode.Position, false, 0.1f, ac, 0.8f, Vector3.one);
				Invoke("FixTheGearSound", 0.8f);
				ScrewCount = 0;
			}
			// Map CHeck
			if (TaskCompletedFlag4 && TaskCompletedFlag3 && TaskCompletedFlag2 && TaskCompletedFlag1 && !TaskCompletedFlag5) {
				if (!IndicationMapClick.activeSelf) {
				IndicationMapClick.SetActive(true);
				}
			}
			// While task 5 is done and task 6 is not, the upper switch stays clickable. Its hint
			// stays on until UperButtonclickFlag is raised and, once the panel opened, stays off.
			if (TaskCompletedFlag5 && !TaskCompletedFlag6) {
				if(!ButtonUperSwitch.GetComponent<Collider>().enabled)
					ButtonUperSwitch.GetComponent<Collider>().enabled = true;
				if (IndicationMapClick.activeSelf) {
					IndicationMapClick.SetActive(false);
				}
				if (!UperButtonClick.UperButtonclickFlag && count == 0) {
					if (!IndicationUperSwitches.activeSelf) {
						IndicationUperSwitches.SetActive(true);
					}
				}
			}
			// Task 6 hands input from the upper switch to the engine switch. The vocal plays only
			// when the hint is first turned on, not every frame, and not once the switch panel is
			// open.
			if (TaskCompletedFlag6 && !TaskCompletedFlag7) {
				// These collider and hint changes repeat every frame while task 6 is done and task
				// 7 is not.
				ButtonUperSwitch.GetComponent<Collider>().enabled = false;
				ButtonEngineSwitch.GetComponent<Collider>().enabled = true;
				if (IndicationUperSwitches.activeSelf) {
					IndicationUperSwitches.SetActive(false);
				}
				if (!PlaneSwitches.PlaneSwitchFlag && !PlaneSwitchesPanel.activeSelf) {
					if (!IndicationEngineSwitches.activeSelf) {
						IndicationEngineSwitches.SetActive(true);
						SoundManager._Instance.PlayVocalForceWithForce(tapOnSwitchBoard);
					}
				}
			}
			// While this flag is set, the sky slide and the engine button changes are issued again
			// every frame.
			if (TaskCompletedFlag7) {
				ButtonEngineSwitch.GetComponent<Collider>().enabled = false;
				IndicationEngineSwitches.SetActive(false);
				//sky to up transtion
				Animation2D.DoAnimate(SkyBackGround.transform, SkyUpPos, Animation2D.AnimationMode.Position, false, 3.5f, ac, 0.8f, Vector3.one); 
			}
			// Consumes the upper switch click: the upper switch panel is shown over the dim
			// background, the spoken hint is queued, count is raised and the flag is cleared so
			// this block runs once.
			if (UperButtonClick.UperButtonclickFlag && count == 0) {
				IndicationUperSwitches.SetActive(false);
				panelBodyChange.SetActive(false);
				PlaneSwitchesPanel.SetActive(false);
				panelMapClick.SetActive(false);
				PopUpWire2Panel.SetActive(false);
				PanelWireJoint.SetActive(false);
				Invoke("SwitchesDownVocal", .8f);
				UperEngineButtonPanel.SetActive(true);
				darkBG.SetActive(true);
				Animation2D.DoAnimate(panel.transform, PanelStopPosition, Animation2D.AnimationMode.Position, false, 0.1f, ac, 0.8f, Vector3.one);
				count = count + 1;
				UperButtonClick.UperButtonclickFlag = false;
			}
			// When eight upper switches are on, the panel slides back, task 6 is marked and the
			// counter is reset so this fires once.
			if (CheckUperButtonClickScript.ButtonOnCount == 8) {
				Animation2D.DoAnimate(panel.transform, panelStartPos, Animation2D.AnimationMode.Position, false, 0.1f, ac, 0.8f, Vector3.one);
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
				TaskCompletedFlag6 = true;
				Debug.Log("Task6 Completed");
				Invoke("PlayPartical2", 1f);
				CheckUperButtonClickScript.ButtonOnCount = 0;
			}
			//ready fro take off
			if (PlaneSwitches.PlaneSwitchFlag) {
				IndicationEngineSwitches.SetActive(false);
				panelBodyChange.SetActive(false);
				UperEngineButtonPanel.SetActive(false);
				panelMapClick.SetActive(false);
				PopUpWire2Panel.SetActive(false);
				PanelWireJoint.SetActive(false);
				PlaneSwitchesPanel.SetActive(true);
				darkBG.SetActive(true);
				Animation2D.DoAnimate(panel.transform, PanelStopPosition, Animation2D.AnimationMode.Position, false, 0.1f, ac, 1f, Vector3.one);
				SoundManager._Instance.PlayExtraSounds(switchOnAllButtons);

				PlaneSwitches.PlaneSwitchFlag = false;
			}
			// Four switches on ends the scene on a timeline: an effect at 1 s, a second effect and
			// the ready vocal at 2 s, the take-off sound at 4 s and the level selection at 5 s.
			if (PlaneSwitchOnButtonScript.SwitchOnCount == 4) {
				Animation2D.DoAnimate(panel.transform, panelStartPos, Animation2D.AnimationMode.Position, false, 1f,  ac, 0.8f, Vector3.one);
				Invoke("PlayPartical2", 1f);
				Invoke("PlayPartical3", 2f);
				Invoke("AeroplaneReady", 2f);
				Invoke("TakeOffSoundPlay", 4f);

				// The stored LevelPlayed is only raised to 9, never lowered; when GetInt reports
				// false, nothing is written.
				if (PlayerPrefsX.GetInt("LevelPlayed", out levelPlayed))
				{
					if (levelPlayed < 9)
					{
						PlayerPrefsX.SetInt("LevelPlayed", 9);
						LevelScreenScript.ScrollId = 9;
						PlayerPrefsX.Save();

					}
				}

				TaskCompletedFlag7 = true;
				PlaneSwitchOnButtonScript.SwitchOnCount = 0;
				Debug.Log("Task7 Completed");
				Debug.Log("Scene Over");
				Invoke("GoToLevelSelection",5f);
			}
		}
		//Map logic
		if (!mapOn) {
			//window1
			if (!darkFilled[0]) {

				// Each slot is checked every frame, dragging or not. Once its piece comes within
				// 0.3 of the slot, the drag is forced to end, the piece's collider is turned off
				// so it can't be picked up again, the piece is set 1 unit nearer the camera on z
				// and the slot is filled.
				if (DragChecking.IsReach(draggables[3].transform.position, darkObjs[0].position, .3f)) {
					PRIDALINDrag2D.Instance.ForceRemoveDragged();
					draggables[3].GetComponent<Collider>().enabled = false;
					draggables[3].transform.position = darkObjs[0].position + new Vector3(0, 0, -1);
					darkObjs[0].gameObject.SetActive(false);
					particlePlay(0, darkObjs[0].transform.position + new Vector3(0, 0, -8));
					darkFilled[0] = true;
				}
			}

			//window2
			if (!darkFilled[1]) {

				if (DragChecking.IsReach(draggables[4].transform.position, darkObjs[1].position, .3f)) {
					PRIDALINDrag2D.Instance.ForceRemoveDragged();
					draggables[4].GetComponent<Collider>().enabled = false;
					draggables[4].transform.position = darkObjs[1].position + new Vector3(0, 0, -1);
					darkObjs[1].gameObject.SetActive(false);
					particlePlay(0, darkObjs[1].transform.position + new Vector3(0, 0, -8));
					darkFilled[1] = true;
				}
			}

			//window3
			if (!darkFilled[2]) {
				// Unlike the first two, this slot object stays active after its piece lands.
				if (DragChecking.IsReach(draggables[5].transform.position, darkObjs[2].position, .3f)) {
					PRIDALINDrag2D.Instance.ForceRemoveDragged();
					draggables[5].GetComponent<Collider>().enabled = false;
					draggables[5].transform.position = darkObjs[2].position + new Vector3(0, 0, -1);
					particlePlay(0, darkObjs[2].transform.position + new Vector3(0, 0, -8));
					darkFilled[2] = true;
				}
			}

			//center
			if (!darkFilled[3]) {
				if (DragChecking.IsReach(draggables[6].transform.position, darkObjs[3].position, .3f)) {
					PRIDALINDrag2D.Instance.ForceRemoveDragged();
					draggables[6].GetComponent<Collider>().enabled = false;
					draggables[6].transform.position = darkObjs[3].position + new Vector3(0, 0, -1);
					particlePlay(0, darkObjs[3].transform.position + new Vector3(0, 0, -8));

					darkFilled[3] = true;
				}
			}

			//wire
			if (!darkFilled[4]) {
				// The wire uses a wider radius of 0.7; once placed, its own renderer is hidden and
				// whiteLine is shown in its place.
				if (DragChecking.IsReach(draggables[7].transform.position, darkObjs[4].position, .7f)) {
					PRIDALINDrag2D.Instance.ForceRemoveDragged();
					draggables[7].GetComponent<Collider>().enabled = false;
					draggables[7].transform.position = darkObjs[4].position + new Vector3(0, 0, -1);
					draggables[7].GetComponent<Renderer>().enabled = false;
					whiteLine.SetActive(true);
					particlePlay(0, darkObjs[4].transform.position + new Vector3(0, 0, -8));

					darkFilled[4] = true;
				}
			}

			// With all five slots filled, the panel slides back, task 5 is marked and mapOn stops
			// this whole block from running again.
			if (darkFilled[0] && darkFilled[1] && darkFilled[2] && darkFilled[3] && darkFilled[4]) {
				mapOn = true;
				Animation2D.DoAnimate(panel.transform, panelStartPos, Animation2D.AnimationMode.Position, false, 1f, ac, 0.8f, Vector3.one);
				TaskCompletedFlag5 = true;
				Debug.Log("Task5 Completed");
				Invoke("PlayPartical2", 1f);
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
			}
		}
	}

	/// <summary>
	/// Slides the four button panels from their start position to ButtonPanelEndPos; the calls
	/// differ only in their fifth argument, which runs from 0.01 to 0.9.
	/// </summary>
	void ButtonPanelAnimation() {
		Animation2D.DoAnimate(ButtonPanel[0].transform, ButtonPanelEndPos, Animation2D.AnimationMode.Position, false, 0.01f, ac, 0.08f, Vector3.one);
		Animation2D.DoAnimate(ButtonPanel[1].transform, ButtonPanelEndPos, Animation2D.AnimationMode.Position, false, 0.3f, ac, 0.08f, Vector3.one);
		Animation2D.DoAnimate(ButtonPanel[2].transform, ButtonPanelEndPos, Animation2D.AnimationMode.Position, false, 0.6f, ac, 0.08f, Vector3.one);
		Animation2D.DoAnimate(ButtonPanel[3].transform, ButtonPanelEndPos, Animation2D.AnimationMode.Position, false, 0.9f, ac, 0.08f, Vector3.one);
	}
	/// <summary>
	/// Snaps all four panels to ButtonPanelStartPos, so ButtonPanel needs at least four entries.
	/// </summary>
	void SetButtonPanelPosition() {
		ButtonPanel[0].transform.position = ButtonPanelStartPos;
		ButtonPanel[1].transform.position = ButtonPanelStartPos;
		ButtonPanel[2].transform.position = ButtonPanelStartPos;
		ButtonPanel[3].transform.position = ButtonPanelStartPos;
	}
	//Drag obj scale
	void SetScale(GameObject o) {
		SelectedGameObject = o.name;
		if (SelectedGameObject == ButtonClean.name) {
			ButtonClean.transform.localScale = new Vector3(2, 2, 2);
		} else if (SelectedGameObject == ButtonScrewTool.name) {
			ButtonScrewTool.transform.localScale = new Vector3(2, 2, 2);
		} else if (SelectedGameObject == ButtonMapScan.name) {
			ButtonMapScan.transform.localScale = new Vector3(2, 2, 2);
		} else if (SelectedGameObject == ButtonScrewDriver.name) {
			ButtonScrewDriver.transform.localScale = new Vector3(2, 2, 2);
		}
	}
	
	/// <summary>
	/// Sets the matched tool back to scale 0.8 at its home slot; the choice uses the
	/// SelectedGameObject set by the drag event.
	/// </summary>
	void ResetScalePos(GameObject o) {
		if (SelectedGameObject == ButtonClean.name) {
			ButtonClean.transform.position = ButtonCleanTransform.transform.position;
			ButtonClean.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		} else if (SelectedGameObject == ButtonScrewTool.name) {
			ButtonScrewTool.transform.position = ButtonScrewToolTransForm.transform.position;
			ButtonScrewTool.transform.localScale = new Vector3(0.8f, .8f, .8f);
		} else if (SelectedGameObject == ButtonMapScan.name) {
			ButtonMapScan.transform.position = ButtonMapScanTransForm.transform.position;
			ButtonMapScan.transform.localScale = new Vector3(.8f, 0.8f, 0.8f);
		} else if (SelectedGameObject == ButtonScrewDriver.name) {
			ButtonScrewDriver.transform.position = ButtonScrewDriverTransForm.transform.position;
			ButtonScrewDriver.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
	}
	
	
	//Indications hide zero
	void IndicationsOff() {
		IndicatorWindow.SetActive(false); IndicatorWindow2.SetActive(false); IndicatorWindow3.SetActive(false);
		IndicationScrew1.SetActive(false);
		IndicationScrew2.SetActive(false);
		IndicationScrew3.SetActive(false);
		IndicationScrew4.SetActive(false);
		IndicationMapClick.SetActive(false);
		IndicationUperSwitches.SetActive(false);
		IndicationEngineSwitches.SetActive(false);
		
	}
	#endregion
	#region Functionality On Drag
	/// <summary>
	/// Checks the held tool against its targets each drag frame. For the cleaning tool, the left
	/// window fades while the tool is within x -4 to -0.5 and y 1.5 to 3.5, the center right window
	/// within x 0.5 to 4 on the same y band, and the right window within 2 units of its center. For
	/// example, the tool at (-2, 2.5) fades only the left window.
	/// </summary>
	void CheckFunctionalityOnDrag() {

		if (SelectedGameObject == ButtonClean.name) {
			//=======
			if (!clean1) {
				IndicatorWindow.SetActive(true);
			}
			if (!clean2) {
				IndicatorWindow2.SetActive(true);
			}
			if(!clean3) {
				IndicatorWindow3.SetActive(true);
			}
			
			//============
			if (CenterLeftWindow.GetComponent<Renderer>().material.color.a > 0) {
				if (ButtonClean.transform.position.x >= -4f) {
					if (ButtonClean.transform.position.x <= -0.5f) {
						if (ButtonClean.transform.position.y >= 1.5f) {
							if (ButtonClean.transform.position.y <= 3.5f) {
								IndicatorWindow.SetActive(false);
								//cleaning 
								CenterLeftWindow.GetComponent<Renderer>().material.color -= new Color(0, 0, 0, 0.01f);
								SoundManager._Instance.PlayingFxSoundsWithoutForce(ClenSound);
								// Returning here fades at most one window per frame; Update still
								// runs its completion checks after this method returns.
								return;
							}
						}
					}
				}
			}
			//============
			if (CenterRightWindow.GetComponent<Renderer>().material.color.a > 0) {
				//cleaning
				if (ButtonClean.transform.position.x >= .5f) {
					if (ButtonClean.transform.position.x <= 4f) {
						if (ButtonClean.transform.position.y >= 1.5f) {
							if (ButtonClean.transform.position.y <= 3.5f) {
								//cleaning 
								CenterRightWindow.GetComponent<Renderer>().material.color -= new Color(0, 0, 0, 0.01f);
								IndicatorWindow2.SetActive(false);
								SoundManager._Instance.PlayingFxSoundsWithoutForce(ClenSound);
								return;
							}
						}
					}
				}
			}
			//=================
			if (RightWindow.GetComponent<Renderer>().material.color.a > 0) {
				//cleaning
				dist = Vector2.Distance(ButtonClean.transform.position, RightWindow.transform.position);
				if (dist <= 2) {
					RightWindow.GetComponent<Renderer>().material.color -= new Color(0, 0, 0, 0.01f);
					IndicatorWindow3.SetActive(false);
					SoundManager._Instance.PlayingFxSoundsWithoutForce(ClenSound);
				}
			}
		}
		//=================
		else if (SelectedGameObject == ButtonScrewTool.name) {
			

		} else if (SelectedGameObject == ButtonMapScan.name) {
		//=================
		} else if (SelectedGameObject == ButtonScrewDriver.name) {
			//=================
			if (ScrewTopLeft.gameObject.activeSelf) {
				IndicationScrew1.SetActive(true);
			}
			if (ScrewTopRight.gameObject.activeSelf) {
				IndicationScrew2.SetActive(true);
			}
			if (ScrewBottomLeft.gameObject.activeSelf) {
				IndicationScrew3.SetActive(true);
			}
			if (ScrewBottomRight.gameObject.activeSelf) {
				IndicationScrew4.SetActive(true);
			}

			// Each screw is removed once, when the screwdriver comes within 0.3 of it; its flag
			// stops a second count even though the screw object is already hidden.
			if (!SubTask4Flag1) {
				
				if (DragChecking.IsReach(ButtonScrewDriver.transform.position, ScrewBottomLeft.transform.position, .3f)) {
					SoundManager._Instance.PlayingFxSoundsWithForce(ScrewSound);
					IndicationScrew3.SetActive(false);
					ScrewBottomLeft.gameObject.SetActive(false);
					ScrewCount += 1;
					particlePlay(0, ScrewBottomLeft.transform.position + new Vector3(0, 0, -3));
					SubTask4Flag1 = true;
				}
			}
			if (!SubTask4Flag2){
				
				if (DragChecking.IsReach(ButtonScrewDriver.transform.position, ScrewBottomRight.transform.position, .3f)) {
					SoundManager._Instance.PlayingFxSoundsWithForce(ScrewSound);
					IndicationScrew4.SetActive(false);
					ScrewBottomRight.gameObject.SetActive(false);
					ScrewCount += 1;
					particlePlay(0, ScrewBottomRight.transform.position + new Vector3(0, 0, -3));
					SubTask4Flag2 = true;
				}
			}
			if (!SubTask4Flag3){
				
				if (DragChecking.IsReach(ButtonScrewDriver.transform.position, ScrewTopLeft.transform.position, .3f)) {
					SoundManager._Instance.PlayingFxSoundsWithForce(ScrewSound);
					IndicationScrew1.SetActive(false);
					ScrewTopLeft.gameObject.SetActive(false);
					ScrewCount += 1;
					particlePlay(0, ScrewTopLeft.transform.position + new Vector3(0, 0, -3));
					SubTask4Flag3 = true;
				}
			}
			if (!SubTask4Flag4){
				
				if (DragChecking.IsReach(ButtonScrewDriver.transform.position, ScrewTopRight.transform.position, .3f)) {
					SoundManager._Instance.PlayingFxSoundsWithForce(ScrewSound);
					IndicationScrew2.SetActive(false);
					ScrewTopRight.gameObject.SetActive(false);
					ScrewCount += 1;
					particlePlay(0, ScrewTopRight.transform.position + new Vector3(0, 0, -3));
					SubTask4Flag4 = true;
				}
			}
		}
	}
	#endregion
	#region Request Button Clicks
	/// <summary>
	/// Each of the five gear buttons closes the panel, swaps the broken handle for the new one with
	/// its own texture and completes task 4; gearClicked stops a second choice from counting again.
	/// </summary>
	void Action__ButtonGear1() {
		if (!gearClicked) {
			SoundManager._Instance.Button_AudioSource.Play();

			
			Animation2D.DoAnimate(panel.transform, panelStartPos, Animation2D.AnimationMode.Position, false, 0.01f, ac, 0.8f, Vector3.one);
			BrokenHandle.SetActive(false);
			NewHandle.GetComponent<Renderer>().material.mainTexture = newHandleTexture[0];
			NewHandle.SetActive(true);
			gearClicked = true;
			TaskCompletedFlag4 = true;
			Debug.Log("Task4 Completed");
			Invoke("PlayPartical2", 1f);
			ProgressID++;
			StartCoroutine(ShowProgressBar());
		}
	}
	void Action__ButtonGear2() {
		if (!gearClicked) {
			SoundManager._Instance.Button_AudioSource.Play();

			Animation2D.DoAnimate(panel.transform, panelStartPos, Animation2D.AnimationMode.Position, false, 0.01f, ac, 0.8f, Vector3.one);
			BrokenHandle.SetActive(false);
			NewHandle.GetComponent<Renderer>().material.mainTexture = newHandleTexture[1];
			NewHandle.SetActive(true);
			gearClicked = true;
			TaskCompletedFlag4 = true;
			Debug.Log("Task4 Completed");
			Invoke("PlayPartical2", 1f);
			ProgressID++;
			StartCoroutine(ShowProgressBar());
		}
	}
	void Action__ButtonGear3() {

		if (!gearClicked) {
			SoundManager._Instance.Button_AudioSource.Play();
			
			Animation2D.DoAnimate(panel.transform, panelStartPos, Animation2D.AnimationMode.Position, false, 0.01f, ac, 0.8f, Vector3.one);
			BrokenHandle.SetActive(false);
			NewHandle.GetComponent<Renderer>().material.mainTexture = newHandleTexture[2];
			NewHandle.SetActive(true);
			gearClicked = true;
			TaskCompletedFlag4 = true;
			Debug.Log("Task4 Completed");
			Invoke("PlayPartical2", 1f);
			ProgressID++;
			StartCoroutine(ShowProgressBar());
		}
	
	}
	void Action__ButtonGear4() {

		if (!gearClicked) {
			SoundManager._Instance.Button_AudioSource.Play();
			
			Animation2D.DoAnimate(panel.transform, panelStartPos, Animation2D.AnimationMode.Position, false, 0.01f, ac, 0.8f, Vector3.one);
			BrokenHandle.SetActive(false);
			NewHandle.GetComponent<Renderer>().material.mainTexture = newHandleTexture[3];
			NewHandle.SetActive(true);
			TaskCompletedFlag4 = true;
			Debug.Log("Task4 Completed");
			ProgressID++;
			StartCoroutine(ShowProgressBar());
			Invoke("PlayPartical2", 1f);
			gearClicked = true;
		}
	}
	void Action__ButtonGear5() {

		if (!gearClicked) {
			SoundManager._Instance.Button_AudioSource.Play();

			Animation2D.DoAnimate(panel.transform, panelStartPos, Animation2D.AnimationMode.Position, false, 0.01f, ac, 0.8f, Vector3.one);
			BrokenHandle.SetActive(false);
			NewHandle.GetComponent<Renderer>().material.mainTexture = newHandleTexture[4];
			NewHandle.SetActive(true);
			TaskCompletedFlag4 = true;
			Debug.Log("Task4 Completed");
			ProgressID++;
			StartCoroutine(ShowProgressBar());
			Invoke("PlayPartical2", 1f);
			gearClicked = true;
		}
	}
	/// <summary>
	/// Works only before task 5: it hides the other popups, shows the map panel over the dim
	/// background and slides the panel down so the pieces can be placed.
	/// </summary>
	void Action_map() {
		if (!TaskCompletedFlag5) {
			SoundManager._Instance.Button_AudioSource.Play();
			SoundManager._Instance.PlayVocalForceWithForce(putItInCorrectPlace);
			IndicationMapClick.SetActive(false);
			panelBodyChange.SetActive(false);
			PanelGearChange.SetActive(false);
			PanelWireJoint.SetActive(false);
			PopUpWire2Panel.SetActive(false);
			darkBG.SetActive(true);
			panelMapClick.SetActive(true);
			Animation2D.DoAnimate(panel.transform, PanelStopPosition, Animation2D.AnimationMode.Position, false, 0.01f, ac, 0.8f, Vector3.one);

		}
	}
	#endregion


	//go to back
	void GoToLevelSelection() {
		//=================
		PRIDALINDrag2D.Instance.ClearDraggableList();
		//================
		Application.LoadLevel("LevelSelection");
	}

	/// <summary>
	/// Blocks InputX and hides the settings buttons, waits 1.5 s, then raises the _CutOff value of
	/// the bar's material by 0.005 per frame up to ProgressID times 0.25 and sets the exact target
	/// at the end. Going from 0.25 to 0.5 takes about 50 frames. After 2.5 s more, everything is
	/// shown again and input is back on.
	/// </summary>
	IEnumerator ShowProgressBar() {
		StopCoroutine(ShowProgressBar());
		InputX.enabled = false;
		settingBtns.SetActive(false);

		ProgressBar.SetActive(true);
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
		yield return new WaitForSeconds(1.5f);
		if (ProgressID == 1)
		{
			float value = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			// The loop starts from the material's current value, so the fill carries on from the
			// previous step instead of starting again from zero.
			while (value <= 0.25f)
			{
				yield return new WaitForEndOfFrame();
				MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", value);
				value += 0.005f;

			}
			SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
			MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.25f);
		}
		else if(ProgressID == 2)
		{
			float value = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			while (value <= 0.50f)
			{
				yield return new WaitForEndOfFrame();
				MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", value);
				value += 0.005f;

			}
			SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
			MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.5f);
		}
		else if(ProgressID == 3)
		{
			float value = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			while (value <= 0.75f)
			{
				yield return new WaitForEndOfFrame();
				MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", value);
				value += 0.005f;

			}
			SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
			MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.75f);
		}
		else if(ProgressID == 4)
		{
			float value = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			while (value <= 1f)
			{
				yield return new WaitForEndOfFrame();
				MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", value);
				value += 0.005f;

			}
			SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
			MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 1f);
		}
		else if (ProgressID == 5)
		{
			// A fifth step keeps the bar full, plays the final effect and queues the level
			// selection after 3 s.
			float value = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			while (value <= 1f)
			{
				yield return new WaitForEndOfFrame();
				MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", value);
				value = value + 0.005f;

			}
			SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
			Invoke("GoToLevelSelection", 3f);
			particleCompletion[2].Play();
			MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 1f);

		}
		yield return new WaitForSeconds(1.5f);
		yield return new WaitForSeconds(1f);
		settingBtns.SetActive(true);
		ProgressBar.SetActive(false);
		InputX.enabled = true;
	}

	//check vocal sound
	void CheckForVocalSound() {
		

		// Each spoken hint plays only while its task is still open: cleaning before task 1,
		// screwdriver before task 4.
		if (SelectedGameObject == ButtonClean.name &&!TaskCompletedFlag1) {
			SoundManager._Instance.PlayVocalForceWithForce(CleanGlassesSound);
		} else if (SelectedGameObject == ButtonScrewTool.name) {
			


		} else if (SelectedGameObject == ButtonMapScan.name) {
		//=================
		} else if (SelectedGameObject == ButtonScrewDriver.name) {
			if (!TaskCompletedFlag4) {
				SoundManager._Instance.PlayVocalForceWithForce(OpenAllTheScrews);
			}
		}

	}
	//Setting UI
	private void Action_SettingBtn()
	{
		
		SoundManager._Instance.Button_AudioSource.Play();
		// The three settings buttons slide to y 5.2 or back to y 7, keeping their x and z, in the
		// order of their array index.
		if (settingPanelOn)
		{
			Animation2D.DoAnimate(settingPanel[0], new Vector3(settingPanel[0].position.x,5.2f, settingPanel[0].position.z), Animation2D.AnimationMode.Position, false, 0, ac, 0.5f, Vector3.one);
			Animation2D.DoAnimate(settingPanel[1], new Vector3(settingPanel[1].position.x,5.2f, settingPanel[1].position.z), Animation2D.AnimationMode.Position, false, 0.3f, ac, 0.5f, Vector3.one);
			Animation2D.DoAnimate(settingPanel[2], new Vector3(settingPanel[2].position.x,5.2f, settingPanel[2].position.z), Animation2D.AnimationMode.Position, false, 0.6f, ac, 0.5f, Vector3.one);
            
			settingPanelOn = false;
		}
		else
		{
			Animation2D.DoAnimate(settingPanel[0], new Vector3(settingPanel[0].position.x,7, settingPanel[0].position.z), Animation2D.AnimationMode.Position, false, 0.0f, ac, 0.5f, Vector3.one);
			Animation2D.DoAnimate(settingPanel[1], new Vector3(settingPanel[1].position.x,7, settingPanel[1].position.z), Animation2D.AnimationMode.Position, false, 0.3f, ac, 0.5f, Vector3.one);
			Animation2D.DoAnimate(settingPanel[2], new Vector3(settingPanel[2].position.x,7, settingPanel[2].position.z), Animation2D.AnimationMode.Position, false, 0.6f, ac, 0.5f, Vector3.one);
			settingPanelOn = true;
		}

			
	}
	//Level btn
	private void Action_LevelBtn()
	{
		// Chooses which level the selection screen scrolls to: 9 while the stored level is below
		// 9, otherwise 8; when GetInt reports false, ScrollId is left unchanged.
		if (PlayerPrefsX.GetInt("LevelPlayed", out levelPlayed))
		{
			if (levelPlayed < 9)
			{
				LevelScreenScript.ScrollId = 9;
			}
			else
			{

				LevelScreenScript.ScrollId = 8;
			}
		}
		SoundManager._Instance.Button_AudioSource.Play();
		Application.LoadLevel("LevelSelection");
	}
	//Sound Btn
	private void Action_SoundBtn()
	{

		// The icon is chosen from the state before the toggle, so it shows the state after it; the
		// click plays only when sound is being turned back on.
		if (SoundManager._Instance.SoundON)
			sound.GetComponent<Renderer>().material = SoundOffMat;
		else
		{
			SoundManager._Instance.Button_AudioSource.Play();
			sound.GetComponent<Renderer>().material = SoundOnMat;
		}
		SoundManager._Instance.Action_Sound_btn();
		

	}
	//Share Btn
	private void Action_ShareBtn()
	{

		// Plays only the click sound.
		SoundManager._Instance.Button_AudioSource.Play();



	}

}
