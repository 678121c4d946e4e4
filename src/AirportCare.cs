/*
 * Runs an airport clean-up scene in which tools are dragged onto targets in the scene, and Update
 * polls every frame with DragChecking.IsReach to see whether a dragged object has reached its
 * goal. The drag-start callback reads the object's name to set panelObjs and one mainGamePanel
 * slot, which choose the chore Update checks; the drag-end callback clears them again. Dirt,
 * paint, clock, sign and speaker each add one to ProgressID when finished and start
 * ShowProgressBar. At ProgressID 5 the bar invokes CharactersCome, which opens a ticket activity
 * of material, colour and webcam choices. Once all four panelsUsed flags are set, closing that
 * view goes back to the LevelSelection scene.
 */
using System.Collections;
using UnityEngine;
using PRIDALIN;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class AirportCare : MonoBehaviour
{
	/// <summary>
	/// Easing curve passed to every Animation2D.DoAnimate call in this class.
	/// </summary>
	public PRIDALIN.PRIDALINAnimationCurve animCurve;

	/// <summary>
	/// Indices carry fixed roles: 0–4 are the tools matched to mainGamePanel slots 0–4, 5 has nine
	/// rendered children and goes onto the open dustbin, 6–10 are clock wheels for wheelDest 0–4,
	/// and 11–14 are sign parts for objsLEDDest 0–3. The array must hold at least 15 entries.
	/// </summary>
	public GameObject[] draggables;
	public Camera fromCamera;
	public GameObject darkBG;
	/// <summary>
	/// World position of the object when its drag began; OnDragEndedAirport puts the object back
	/// here whether or not it reached a target.
	/// </summary>
	Vector3 startPos;
	/// <summary>
	/// panelObjs is true only between a drag start and a drag end, and it gates the tool checks in
	/// Update. dirtCleaned, dirtToDustbin, paintCleaned, clockDone, LEDObjsDone and speakersDone
	/// mark the chores as they finish.
	/// </summary>
	public bool panelObjs,dirtCleaned,paintCleaned,clockDone,dirtToDustbin,LEDActivityBool,LEDObjsDone,nearSpeaker,speakersDone,charactersCame,ticketActivityOver,speakerDoneCompletely;
	public Transform[] dirtObjs,paintDirts;
	public Transform dirtCollectionPos,dustbinTopOpen,dustbinTopClose,brokenGlassLED;
	public int dirtCollected;
	public Transform clockObj;
	public GameObject commonPanel,timeWheel,LEDActivity,brokenGlassWheel;
	public Transform[] wheelDest,objsLEDDest;
	/// <summary>
	/// Each bool array runs parallel to a target array: wheelsReached[5] to wheelDest, dirtColl[9]
	/// to dirtObjs, objsLEDReached[4] to objsLEDDest, and paintColl[3] to paintDirts. Update
	/// indexes them with these fixed counts.
	/// </summary>
	public bool[] wheelsReached,dirtColl,objsLEDReached,paintColl;
	public GameObject LEDtop,outerLEDTop,outerbolt;
	public TextMesh objRIV,obj5,outerObjRIV,outerObj5;
	public Transform speakerObj;
	public GameObject songsPanel;
	public Material speakerDone;
	public Transform songSelected,iconForSongs;
	public Transform[] selectedPos;
	public Material[] iconSelected;
	public Transform[] characters,charPos;
	public GameObject ticketActivityGO,ticketObjMainPanel,planeObj;
	/// <summary>
	/// panelSelected (0, 1 or 2) picks the material set that changeMat puts on the five sub-panels
	/// and the object that subPanelCheck changes.
	/// </summary>
	public int panelSelected,subPanelSelected;
	public Transform[] subPanel;
	public Material[] panel1,panel2,panel3,bigPlane;
	public Transform WebCamTrans;
	public Color[] panelColor;
	public GameObject grayScaleImg;
	/// <summary>
	/// panelsUsed[4] is set by the first three panel buttons and by the photo capture; all four
	/// true ends the ticket activity. mainGamePanel[5] marks which tool is being dragged.
	/// </summary>
	public bool[] panelsUsed,mainGamePanel;
	/// <summary>
	/// Hint markers placed in front of targets; OnDragEndedAirport hides indices 0–8, so at least
	/// nine are needed.
	/// </summary>
	public GameObject[] indications;	
	/// <summary>
	/// True while the settings items are at their resting height; Action_SettingBtn flips it on
	/// each press.
	/// </summary>
	bool settingPanelOn = true;
	public Transform[] settingPanel;
	public GameObject settingBtns;
	public GameObject closeBtnTicketActivity;
	public ParticleSystem[] particleCompletion;
	public AudioClip screwDriver,comb,dustbinClose,painBrush,repairingWindow,joinParts,airportIsDirty,cleanWithBroom,putGarbageInDustbin,repairLoudSpeaker,cleanAllMess,clockIsNotWorkingProperly,signBoardNotWorkingProperly,mainBgSound,letsStoreSomeSweetMemories,changeTheBG,changeThePlane,youCanClickPics,youCanPutWonderfulPics;
	public AudioClip[] extraGameBG;
	public Material SoundOnMat;
	public Material SoundOffMat;
	public Transform sound;
	public GameObject closeBtnTicket;
	int levelPlayed;
	public Quaternion baseRotation;
	/// <summary>
	/// Unity calls OnEnable before Start, so the drag callbacks are already set by the time the
	/// drag singleton is configured here.
	/// </summary>
	void Start () {
		PRIDALINDrag2DConfig config = PRIDALINDrag2DConfig.GetDefaultConfig();
		config.camera = fromCamera;
		config.offset = Vector3.zero + new Vector3(1,1,-0.5f);
		config.smoothLerp = true;
		config.lerpSpeed = 30;
		
		PRIDALINSingleton<PRIDALINDrag2D>.Instance.SetConfig(config);
		
		// Clears the shared singleton's list before registering this scene's objects, so only
		// these draggables can be picked up.
		PRIDALINSingleton<PRIDALINDrag2D>.Instance.ClearDraggableList();
		
		for(int i = 0; i < draggables.Length; i++)
		{
			PRIDALINSingleton<PRIDALINDrag2D>.Instance.AddToDraggable(draggables[i]);
		}
		// The closed lid stays hidden until dirtObjsOff swaps it in for the open lid.
		dustbinTopClose.gameObject.SetActive(false);
		SoundManager._Instance.PlayVocalForceWithoutForce(airportIsDirty);
		// Sets the sound icon to match the SoundManager's current on/off state.
		if(!SoundManager._Instance.SoundON)
		{
			sound.GetComponent<Renderer>().material = SoundOffMat;
		}
		else if(SoundManager._Instance.SoundON)
		{
			sound.GetComponent<Renderer>().material = SoundOnMat;
		}
	}
	/// <summary>
	/// Shows the hint at index while its task flag is false and hides it once the flag is true.
	/// </summary>
	void CheckIndication(bool indication1, int index)
	{
		if(indication1)
		{
			indications[index].SetActive(false);
		}
		else if(!indication1)
		{
			indications[index].SetActive(true);
		}
	}
	/// <summary>
	/// Particle system 0 is used for small bursts at a target; 1 is used for the full-screen burst
	/// at (0,0,-5) when a chore finishes.
	/// </summary>
	void particlePlay(int index, Vector3 pos)
	{
		particleCompletion[index].Play();
		particleCompletion[index].transform.position = pos;
	}
	void Update ()
	{
		// Escape is handled in order of precedence: close the finished ticket view if it is open,
		// otherwise close the songs panel if it is open, otherwise leave the level.
		if (PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
			if(ticketActivityOver && ticketActivityGO.activeInHierarchy)
			{
				Action_CloseBtnTicketView();
			}
			else
			{
				if(songsPanel.activeInHierarchy)
				{
					Action_CloseBtn();
				}
				else
					Action_LevelBtn();
			}
		}
		// Only one mainGamePanel slot is set per drag, so this else-if chain runs the single chore
		// that belongs to the dragged tool.
		if(panelObjs)
		{
			if(mainGamePanel[0])
			{
				if(!dirtCleaned)
				{
					// Nine dirt objects, matching dirtColl and indications 0–8.
					for(int i = 0; i < 9; i++)
					{
						CheckIndication(dirtColl[i],i);
						indications[i].transform.position = dirtObjs[i].transform.position + new Vector3(0,0,-1);
						// The broom's test point sits at its pivot plus (-1,-2,0): a broom at
						// (3,4,z) is tested at (2,2,z) against each dirt object with a radius of
						// 0.3.
						if(DragChecking.IsReach(draggables[0].transform.position + new Vector3(-1,-2,0),dirtObjs[i].transform.position, 0.3f))
						{
							// Sound and particles fire only on first contact; the animate and
							// reparent below run on every frame the broom stays in reach.
							if(!dirtColl[i])
							{
								SoundManager._Instance.PlayingFxSoundsWithForce(comb);
								particlePlay(0,dirtObjs[i].position);
							}
							indications[i].SetActive(false);
							dirtColl[i] = true;
							PRIDALIN.Animation2D.DoAnimate(dirtObjs[i],dirtCollectionPos.position, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.5f, Vector3.one);
							dirtObjs[i].parent = dirtCollectionPos;
							// When all nine pieces are gathered, the drag is dropped and panelObjs
							// is cleared, which stops this block; dirtCleaned then switches on the
							// dustbin check further down.
							if(dirtColl[0] && dirtColl[1] && dirtColl[2] && dirtColl[3] && dirtColl[4] && dirtColl[5] && dirtColl[6] && dirtColl[7] && dirtColl[8])
							{
								dirtCollectionPos.GetComponent<Collider>().enabled = true;
								SoundManager._Instance.PlayVocalForceWithoutForce(putGarbageInDustbin);
								PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
								panelObjs = false;
								dirtCleaned = true;
								dirtCollectionPos.GetComponent<Collider>().enabled = true;
							}
						}
					}
				}
			}
			else if(mainGamePanel[1])
			{
				// The speaker uses hint slot 0, shown until nearSpeaker becomes true.
				CheckIndication(nearSpeaker,0);
				indications[0].transform.position = speakerObj.transform.position + new Vector3(0,0,-1);
				if(!nearSpeaker)
				{
					if(DragChecking.IsReach(draggables[1].transform.position,speakerObj.position, 0.3f))
					{
						SoundManager._Instance.PlayingFxSoundsWithForce(screwDriver);
						particlePlay(0,speakerObj.position + new Vector3(0,0,-1));
						indications[0].SetActive(false);
						nearSpeaker = true;
						speakersDone = true;
						darkBG.SetActive(true);
						speakerObj.GetComponent<Renderer>().material = speakerDone;
						PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
						Invoke("SongPanelOn",1);
						speakerDoneCompletely = true;
					}
				}
			}
			else if(mainGamePanel[2])
			{
				if(!paintCleaned)
				{
					for(int i = 0; i < 3; i++)
					{
						// The hint is switched on first, and CheckIndication then hides it again
						// for spots that are already cleaned.
						indications[i].SetActive(true);
						CheckIndication(paintColl[i],i);
						indications[i].transform.position = paintDirts[i].transform.position + new Vector3(0,0,-1);
						if(DragChecking.IsReach(draggables[2].transform.position,paintDirts[i].transform.position, 0.3f))
						{
							// A cleaned spot is deactivated, so the brush sound and particles play
							// only once per spot.
							if(paintDirts[i].gameObject.activeInHierarchy)
							{
								SoundManager._Instance.PlayingFxSoundsWithForce(painBrush);
								particlePlay(0,paintDirts[i].position);
							}
							paintColl[i] = true;
							indications[i].SetActive(false);
							paintDirts[i].gameObject.SetActive(false);
							
						}
					}
					// Completion is judged by the three spots being inactive; setting paintCleaned
					// keeps ProgressID from being raised more than once.
					if(!paintDirts[0].gameObject.activeInHierarchy && !paintDirts[1].gameObject.activeInHierarchy && !paintDirts[2].gameObject.activeInHierarchy)
					{
						PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
						particlePlay(1,new Vector3(0,0,-5));
						paintCleaned = true;
						ProgressID = ProgressID + 1;
						StartCoroutine(ShowProgressBar());
					}
				}
			}
			else if(mainGamePanel[3])
			{
				if(!clockDone)
				{
					CheckIndication(clockDone,0);
					indications[0].transform.position = clockObj.transform.position + new Vector3(0,0,-1);
					// The clock uses a larger reach radius of 0.7. On reach, the shared panel is
					// shown with the time-wheel content and moved to the origin. clockDone is set
					// later, by the wheel checks, only after all five wheels are placed.
					if(DragChecking.IsReach(draggables[3].transform.position,clockObj.position, 0.7f))
					{
						SoundManager._Instance.PlayVocalForceWithForce(clockIsNotWorkingProperly);
						SoundManager._Instance.PlayingFxSoundsWithForce(repairingWindow);
						indications[0].SetActive(false);
						PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
						darkBG.SetActive(true);
						commonPanel.SetActive(true);
						timeWheel.SetActive(true);
						PRIDALIN.Animation2D.DoAnimate(commonPanel.transform, Vector3.zero, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
					}
				}
			}
			else if(mainGamePanel[4])
			{
				// LEDActivityBool is set as soon as the tool reaches the sign, so the sign panel
				// opens only once.
				if(!LEDActivityBool)
				{
					CheckIndication(LEDActivityBool,0);
					indications[0].transform.position = brokenGlassLED.transform.position + new Vector3(0,0,-1);
					if(DragChecking.IsReach(draggables[4].transform.position,brokenGlassLED.position, 0.7f))
					{
						SoundManager._Instance.PlayVocalForceWithForce(signBoardNotWorkingProperly);
						SoundManager._Instance.PlayingFxSoundsWithForce(repairingWindow);
						indications[0].SetActive(false);
						PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
						darkBG.SetActive(true);
						commonPanel.SetActive(true);
						LEDActivity.SetActive(true);
						LEDActivityBool = true;
						PRIDALIN.Animation2D.DoAnimate(commonPanel.transform, Vector3.zero, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
					}
				}
			}
		}
		// Between gathering the dirt and dropping it in the bin, each frame sets the shader float
		// _Effect to 0.2 on nine children of draggables[5].
		if(dirtCleaned && !dirtToDustbin)
		{
			for(int i = 0; i < 9; i++)
			{
				draggables[5].transform.GetChild(i).GetComponent<Renderer>().material.SetFloat("_Effect", 0.2f);
			}
			if(DragChecking.IsReach(draggables[5].transform.position,dustbinTopOpen.position,0.3f))
			{
				SoundManager._Instance.PlayingFxSoundsWithForce(dustbinClose);
				particlePlay(0,dustbinTopOpen.position + new Vector3(0,0,-1));
				PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
				draggables[5].transform.position = dustbinTopClose.position;
				dirtToDustbin = true;
				PRIDALIN.Animation2D.DoAnimate(draggables[5].transform,new Vector3(0.1f,0.1f,0.1f), PRIDALIN.Animation2D.AnimationMode.LocalScale, false, 0f, animCurve, 0.5f, Vector3.one);
				Invoke("dirtObjsOff",1);
				for(int i = 0; i < 5; i++)
						{
							draggables[i].GetComponent<Collider>().enabled = true;
						}
			}
		}
		// The sign parts are checked on every frame, whatever the value of panelObjs. Random.Range
		// with ints excludes its upper bound, so particles needs at least 4 clips and
		// appreciationSounds at least 17.
		if(!LEDObjsDone)
		{
			if(DragChecking.IsReach(draggables[11].transform.position,objsLEDDest[0].position, 0.3f))
			{
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
				SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
				SoundManager._Instance.PlayingFxSoundsWithForce(joinParts);
				particlePlay(0,objsLEDDest[0].position + new Vector3(0,0,-1));
				draggables[11].SetActive(false);
				objRIV.color = new Color(1,1,1);
				PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
				objsLEDReached[0] = true;
			}
			if(DragChecking.IsReach(draggables[12].transform.position,objsLEDDest[1].position, 0.3f))
			{
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
				SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
				SoundManager._Instance.PlayingFxSoundsWithForce(joinParts);
				particlePlay(0,objsLEDDest[1].position + new Vector3(0,0,-1));
				draggables[12].SetActive(false);
				objsLEDDest[1].gameObject.SetActive(false);
				LEDtop.SetActive(true);
				PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
				objsLEDReached[1] = true;
			}
			if(DragChecking.IsReach(draggables[13].transform.position,objsLEDDest[2].position, 0.3f))
			{
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
				SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
				SoundManager._Instance.PlayingFxSoundsWithForce(joinParts);
				particlePlay(0,objsLEDDest[2].position + new Vector3(0,0,-1));
				draggables[13].SetActive(false);
				obj5.color = new Color(1,1,1);
				PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
				objsLEDReached[2] = true;
			}
			if(DragChecking.IsReach(draggables[14].transform.position,objsLEDDest[3].position, 0.3f))
			{
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
				SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
				SoundManager._Instance.PlayingFxSoundsWithForce(joinParts);
				particlePlay(0,objsLEDDest[3].position + new Vector3(0,0,-1));
				objsLEDDest[3].gameObject.SetActive(false);
				draggables[14].SetActive(false);
				PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
				objsLEDReached[3] = true;
			}
			// When all four parts are placed, LEDObjsDone stops this block and LEDActivityComplete
			// runs one second later.
			if(objsLEDReached[0] && objsLEDReached[1] && objsLEDReached[2] && objsLEDReached[3])
			{
				LEDObjsDone = true;
				Invoke("LEDActivityComplete",1);
			}
		}
		// Each wheel is guarded by its wheelsReached flag, so it is handled once. Disabling its
		// collider stops it from being dragged again, and the fixed local position and scale seat
		// it in the clock face.
		if(!clockDone)
		{
			if(!wheelsReached[0])
			{
				if(DragChecking.IsReach(draggables[6].transform.position,wheelDest[0].position, 0.3f))
				{
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
					SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
					SoundManager._Instance.PlayingFxSoundsWithForce(joinParts);
					particlePlay(0,wheelDest[0].position + new Vector3(0,0,-1));
					draggables[6].GetComponent<Collider>().enabled = false;
					PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
					draggables[6].transform.localScale = new Vector3(1.256142f,1.176205f,1.176205f);
					draggables[6].transform.localPosition = new Vector3(-0.095f,1.95f,-4.78f);
					wheelsReached[0] = true;
				}
			}
			if(!wheelsReached[1])
			{
				if(DragChecking.IsReach(draggables[7].transform.position,wheelDest[1].position, 0.3f))
				{
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
					SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
					SoundManager._Instance.PlayingFxSoundsWithForce(joinParts);
					particlePlay(0,wheelDest[1].position + new Vector3(0,0,-1));
					draggables[7].GetComponent<Collider>().enabled = false;
					PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
					draggables[7].transform.localPosition = new Vector3(-0.878f,1.267f,-4.78f);
					draggables[7].transform.localScale = new Vector3(0.7716444f,0.7829921f,0.7829921f);
					wheelsReached[1] = true;
				}
			}
			if(!wheelsReached[2])
			{
				if(DragChecking.IsReach(draggables[8].transform.position,wheelDest[2].position, 0.3f))
				{
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
					SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
					SoundManager._Instance.PlayingFxSoundsWithForce(joinParts);
					particlePlay(0,wheelDest[2].position + new Vector3(0,0,-1));
					draggables[8].GetComponent<Collider>().enabled = false;
					PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
					draggables[8].transform.localPosition = new Vector3(-0.539f,0.434f,-4.78f);
					draggables[8].transform.localScale = new Vector3(0.9499722f,0.9383872f,0.9383872f);
					wheelsReached[2] = true;
				}
			}
			if(!wheelsReached[3])
			{
				if(DragChecking.IsReach(draggables[9].transform.position,wheelDest[3].position, 0.3f))
				{
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
					SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
					SoundManager._Instance.PlayingFxSoundsWithForce(joinParts);
					particlePlay(0,wheelDest[3].position + new Vector3(0,0,-1));
					draggables[9].GetComponent<Collider>().enabled = false;
					PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
					draggables[9].transform.localPosition = new Vector3(0.319f,0.78f,-4.78f);
					draggables[9].transform.localScale = new Vector3(1.276743f,1.195496f,1.195496f);
					wheelsReached[3] = true;
				}
			}
			if(!wheelsReached[4])
			{
				if(DragChecking.IsReach(draggables[10].transform.position,wheelDest[4].position, 0.3f))
				{
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
					SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
					SoundManager._Instance.PlayingFxSoundsWithForce(joinParts);
					particlePlay(0,wheelDest[4].position + new Vector3(0,0,-1));
					draggables[10].GetComponent<Collider>().enabled = false;
					PRIDALINSingleton<PRIDALINDrag2D>.Instance.ForceRemoveDragged();
					draggables[10].transform.localPosition = new Vector3(0.885f,1.66f,-4.78f);
					draggables[10].transform.localScale = new Vector3(0.9317157f,0.9317158f,0.9317158f);
					wheelsReached[4] = true;
				}
			}
			// When all five wheels are placed, clockDone ends these checks and ClockDone closes
			// the panel one second later.
			if(wheelsReached[0] && wheelsReached[1] && wheelsReached[2] && wheelsReached[3] && wheelsReached[4])
			{
				clockDone = true;
				brokenGlassWheel.SetActive(false);
				Invoke("ClockDone",1);
			}
		}
		// Set once, when every one of the five chore flags is true.
		if(!charactersCame && dirtToDustbin && paintCleaned && clockDone && LEDObjsDone && speakersDone)
		{
			charactersCame = true;
		}
		// When all four ticket panels have been used, the close button appears and Escape routes
		// to Action_CloseBtnTicketView.
		if(panelsUsed[0] && panelsUsed[1] && panelsUsed[2] && panelsUsed[3] && !ticketActivityOver)
		{
			ticketActivityOver = true;
			closeBtnTicket.SetActive(true);
		}
	}
	/// <summary>
	/// Moves the ticket panel up to y 9.47 and sends the five characters to one point, with the
	/// fifth argument rising from 1 to 3 in steps of 0.5. LateClose hides the panel after one
	/// second, and the scene changes after four.
	/// </summary>
	void ticketActivityComplete()
	{
		PRIDALIN.Animation2D.DoAnimate(ticketActivityGO.transform, new Vector3(0,9.47f,0), PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(characters[0], new Vector3(-7.63f,1.890f,1.04f), PRIDALIN.Animation2D.AnimationMode.Position, false, 1f, animCurve, 0.5f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(characters[1], new Vector3(-7.63f,1.890f,1.04f), PRIDALIN.Animation2D.AnimationMode.Position, false, 1.5f, animCurve, 0.5f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(characters[2], new Vector3(-7.63f,1.890f,1.04f), PRIDALIN.Animation2D.AnimationMode.Position, false, 2f, animCurve, 0.5f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(characters[3], new Vector3(-7.63f,1.890f,1.04f), PRIDALIN.Animation2D.AnimationMode.Position, false, 2.5f, animCurve, 0.5f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(characters[4], new Vector3(-7.63f,1.890f,1.04f), PRIDALIN.Animation2D.AnimationMode.Position, false, 3f, animCurve, 0.5f, Vector3.one);
		Invoke("LateClose",1);
		Invoke("GoToLevelSelection",4);
		// Only a stored LevelPlayed below 6 is raised to 6 and saved. If the key is missing,
		// GetInt returns false and nothing is written.
		if(PRIDALIN.PlayerPrefsX.GetInt("LevelPlayed",out levelPlayed) && levelPlayed < 6)
		{
			PRIDALIN.PlayerPrefsX.SetInt("LevelPlayed",6);
			LevelScreenScript.ScrollId = 6;
			PRIDALIN.PlayerPrefsX.Save();
		}
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
		particlePlay(1, new Vector3(0,0,-5));
	}
	void LateClose()
	{
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
		particlePlay(1, new Vector3(0,0,-5));
		ticketActivityGO.SetActive(false);
		darkBG.SetActive(false);
	}
	/// <summary>
	/// Destroys the webcam object and empties the singleton's draggable list before the
	/// LevelSelection scene is loaded.
	/// </summary>
	void GoToLevelSelection()
	{
		Destroy(WebCamTrans.gameObject);
		PRIDALINSingleton<PRIDALINDrag2D>.Instance.ClearDraggableList();
		Application.LoadLevel("LevelSelection");
	}
	/// <summary>
	/// Reached through Invoke after the speaker repair, and through Action_BrokenSpeaker once
	/// nearSpeaker is true; it starts extra background track 0.
	/// </summary>
	void SongPanelOn()
	{
		PlayExtraBG(0);
		darkBG.SetActive(true);
		songsPanel.SetActive(true);
		PRIDALIN.Animation2D.DoAnimate(songsPanel.transform, Vector3.zero, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
		
	}
	/// <summary>
	/// Moves the shared panel and timeWheel up off view, and switches the outer sign to its
	/// repaired look. DarkCommonOff, one second later, counts the progress step.
	/// </summary>
	void LEDActivityComplete()
	{
		Invoke("DarkCommonOff",1);
		PRIDALIN.Animation2D.DoAnimate(commonPanel.transform, new Vector3(0,9.47f,0), PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(timeWheel.transform, new Vector3(0,9.47f,0), PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
		Invoke("LEDParticles",1);
		particlePlay(0,brokenGlassLED.position);
		outerbolt.SetActive(false);
		outerLEDTop.SetActive(true);
		outerObj5.color = new Color(1,1,1);
		outerObjRIV.color = new Color(1,1,1);
		brokenGlassLED.gameObject.SetActive(false);
	}
	/// <summary>
	/// Counts the dirt chore's progress step and swaps the open lid for the closed one.
	/// </summary>
	void dirtObjsOff()
	{
		particlePlay(1, new Vector3(0,0,-5));
		ProgressID = ProgressID + 1;
		StartCoroutine(ShowProgressBar());
		dustbinTopOpen.gameObject.SetActive(false);
		dustbinTopClose.gameObject.SetActive(true);
		draggables[5].SetActive(false);
		
	}
	void LEDParticles()
	{
		particlePlay(0,brokenGlassLED.position);
	}
	void ClockParticles()
	{
		particlePlay(0,clockObj.position);
	}
	/// <summary>
	/// Closing path for the clock; its progress step comes from DarkCommonOff.
	/// </summary>
	void ClockDone()
	{
		Invoke("ClockParticles",1);
		Invoke("DarkCommonOff",1);
		PRIDALIN.Animation2D.DoAnimate(commonPanel.transform, new Vector3(0,9.47f,0), PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(timeWheel.transform, new Vector3(0,9.47f,0), PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);  
	}
	
	/// <summary>
	/// Shared by ClockDone and LEDActivityComplete, so each call adds one to ProgressID. It hides
	/// every panel that either activity may have opened.
	/// </summary>
	void DarkCommonOff()
	{
		particlePlay(1, new Vector3(0,0,-5));
		ProgressID = ProgressID + 1;
		StartCoroutine(ShowProgressBar());
		darkBG.SetActive(false);
		commonPanel.SetActive(false);
		timeWheel.SetActive(false);
		commonPanel.SetActive(false);
		LEDActivity.SetActive(false);
	}
	/// <summary>
    /// On adding script component to gameobject
    /// </summary>
	void OnEnable()
	{
		// Assigning with = replaces any handler already on the singleton rather than adding to it.
		PRIDALINSingleton<PRIDALIN.PRIDALINDrag2D>.Instance.onDragStarted = new PRIDALIN.PRIDALINDrag2D.OnDragStarted(OnDragStartedAirport);
		PRIDALINSingleton<PRIDALIN.PRIDALINDrag2D>.Instance.onDragEnded = new PRIDALIN.PRIDALINDrag2D.OnDragEnded(OnDragEndedAirport);
	}
	
	/// <summary>
    /// On removing script component from gameobject
    /// </summary>
	void OnDisable()
	{
		// Delegates built from the same instance and method compare equal, so -= removes the
		// handlers set in OnEnable.
		PRIDALINSingleton<PRIDALIN.PRIDALINDrag2D>.Instance.onDragStarted -= new PRIDALIN.PRIDALINDrag2D.OnDragStarted(OnDragStartedAirport);
		PRIDALINSingleton<PRIDALIN.PRIDALINDrag2D>.Instance.onDragEnded -= new PRIDALIN.PRIDALINDrag2D.OnDragEnded(OnDragEndedAirport);
	}
	
	/// <summary>
    /// When Drag Operation started this function will be called
    /// </summary>
	void OnDragStartedAirport(GameObject o)
	{
		// The name substrings Obj1–Obj5 map the dragged object to mainGamePanel slots 0–4. For
		// Obj1 the renderer is hidden and child 0 is shown in its place. Voice prompts play only
		// while their chore is unfinished.
		SoundManager._Instance.Button_AudioSource.Play();
		settingBtns.SetActive(false);
		panelObjs = true;
		if(o.name.Contains("Obj1"))
		{
			o.GetComponent<Renderer>().enabled = false;
			o.transform.GetChild(0).gameObject.SetActive(true);
			mainGamePanel[0] = true;
			if(!dirtToDustbin)
			{
				SoundManager._Instance.PlayVocalForceWithForce(cleanWithBroom);
			}
		}
		if(o.name.Contains("Obj2"))
		{
			mainGamePanel[1] = true;
			if(!nearSpeaker)
			{
				SoundManager._Instance.PlayVocalForceWithForce(repairLoudSpeaker);
			}
		}
		if(o.name.Contains("Obj3"))
		{
			if(!paintCleaned)
			{
				SoundManager._Instance.PlayVocalForceWithForce(cleanAllMess);
			}
			mainGamePanel[2] = true;
		}
		if(o.name.Contains("Obj4"))
		{
			mainGamePanel[3] = true;
		}
		if(o.name.Contains("Obj5"))
		{
			mainGamePanel[4] = true;
		}
		startPos = o.transform.position;
	}

	/// <summary>
    /// When Drag Operation Ended this function will be called
    /// </summary>
	void OnDragEndedAirport(GameObject o)
	{
		// Puts the object back at startPos and clears all five slots and hints 0–8, so Update
		// stops every tool check until the next drag.
		settingBtns.SetActive(true);
		panelObjs = false;
		if(o.name.Contains("Obj1"))
		{
			o.GetComponent<Renderer>().enabled = true;
			o.transform.GetChild(0).gameObject.SetActive(false);
		}
		
		o.transform.position = startPos;
		for(int i = 0; i < 5; i++)
		{
			mainGamePanel[i] = false;
		}
		for(int i = 0; i < 9; i++)
		{
			indications[i].SetActive(false);
		}
	}
	void Action_CloseBtn()
	{
		// Restores the main background track. speakerDoneCompletely is cleared right after use, so
		// only the first close after a repair counts progress. SpeakerOff hides the panel after
		// its one-second slide up.
		SoundManager._Instance.BG_AudioSource.clip = mainBgSound;
		SoundManager._Instance.BG_AudioSource.Play();
		SoundManager._Instance.Button_AudioSource.Play();
		if(speakerDoneCompletely)
		{
			particlePlay(1, new Vector3(0,0,-5));
			ProgressID = ProgressID + 1;
			StartCoroutine(ShowProgressBar());
		}
		speakerDoneCompletely = false;
		Invoke("SpeakerOff",1);
		PRIDALIN.Animation2D.DoAnimate(songsPanel.transform, new Vector3(0,9.47f,0), PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
	}
	void SpeakerOff()
	{
		darkBG.SetActive(false);
		songsPanel.SetActive(false);
	}
	/// <summary>
	/// index must be within extraGameBG; the six song buttons use 0–5.
	/// </summary>
	void PlayExtraBG(int index)
	{
		SoundManager._Instance.BG_AudioSource.clip = extraGameBG[index];
		SoundManager._Instance.BG_AudioSource.Play();
	}
	/// <summary>
	/// Each song button plays one extra track, moves the selection marker to the matching
	/// selectedPos entry and shows the matching icon material.
	/// </summary>
	void Action_Song1()
	{
		PlayExtraBG(0);
		SoundManager._Instance.Button_AudioSource.Play();
		PRIDALIN.Animation2D.DoAnimate(songSelected, selectedPos[0].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.3f, Vector3.one);
		iconForSongs.GetComponent<Renderer>().material = iconSelected[0];
	}
	void Action_Song2()
	{
		PlayExtraBG(1);
		SoundManager._Instance.Button_AudioSource.Play();
		PRIDALIN.Animation2D.DoAnimate(songSelected, selectedPos[1].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.3f, Vector3.one);
		iconForSongs.GetComponent<Renderer>().material = iconSelected[1];
	}
	void Action_Song3()
	{
		PlayExtraBG(2);
		SoundManager._Instance.Button_AudioSource.Play();
		PRIDALIN.Animation2D.DoAnimate(songSelected, selectedPos[2].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.3f, Vector3.one);
		iconForSongs.GetComponent<Renderer>().material = iconSelected[2];
	}
	void Action_Song4()
	{
		PlayExtraBG(3);
		SoundManager._Instance.Button_AudioSource.Play();
		PRIDALIN.Animation2D.DoAnimate(songSelected, selectedPos[3].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.3f, Vector3.one);
		iconForSongs.GetComponent<Renderer>().material = iconSelected[3];
	}
	void Action_Song5()
	{
		PlayExtraBG(4);
		SoundManager._Instance.Button_AudioSource.Play();
		PRIDALIN.Animation2D.DoAnimate(songSelected, selectedPos[4].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.3f, Vector3.one);
		iconForSongs.GetComponent<Renderer>().material = iconSelected[4];
	}
	void Action_Song6()
	{
		PlayExtraBG(5);
		SoundManager._Instance.Button_AudioSource.Play();
		PRIDALIN.Animation2D.DoAnimate(songSelected, selectedPos[5].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.3f, Vector3.one);
		iconForSongs.GetComponent<Renderer>().material = iconSelected[5];
	}
	/// <summary>
	/// Disables the speaker's collider. Character 4 moves first and character 0 last, with the
	/// fifth argument falling from 2 to 0. The ticket activity opens four seconds later.
	/// </summary>
	void CharactersCome()
	{
		speakerObj.GetComponent<Collider>().enabled = false;
		PRIDALIN.Animation2D.DoAnimate(characters[0], charPos[0].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 2f, animCurve, 0.5f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(characters[1], charPos[1].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 1.5f, animCurve, 0.5f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(characters[2], charPos[2].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 1f, animCurve, 0.5f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(characters[3], charPos[3].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 0.5f, animCurve, 0.5f, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(characters[4], charPos[4].position, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.5f, Vector3.one);
		Invoke("TicketActivity",4);
	}
	/// <summary>
	/// Brings the ticket activity to the origin over a darkened background.
	/// </summary>
	void TicketActivity()
	{
		darkBG.SetActive(true);
		ticketActivityGO.SetActive(true);
		PRIDALIN.Animation2D.DoAnimate(ticketActivityGO.transform, Vector3.zero, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
		SoundManager._Instance.PlayVocalForceWithForce(letsStoreSomeSweetMemories);
	}
	/// <summary>
	/// Shows the five sub-panels and fills them from panel1, panel2 or panel3 according to
	/// panelSelected. Any other value keeps their previous materials. Each set needs five entries.
	/// </summary>
	void changeMat()
	{
		    SoundManager._Instance.Button_AudioSource.Play();
		for(int i = 0; i < 5;  i++)
		{
			subPanel[i].gameObject.SetActive(true);
		}
		if(panelSelected == 0)
		{
			SoundManager._Instance.PlayVocalForceWithForce(youCanPutWonderfulPics);
			for(int i = 0; i < 5;  i++)
			{
				subPanel[i].GetComponent<Renderer>().material = panel1[i];
			}
		}
		if(panelSelected == 1)
		{
			SoundManager._Instance.PlayVocalForceWithForce(changeThePlane);
			for(int i = 0; i < 5;  i++)
			{
				subPanel[i].GetComponent<Renderer>().material = panel2[i];
			}
		}
		if(panelSelected == 2)
		{
			SoundManager._Instance.PlayVocalForceWithForce(changeTheBG);
			for(int i = 0; i < 5;  i++)
			{
				subPanel[i].GetComponent<Renderer>().material = panel3[i];
			}
		}
		
	}
	/// <summary>
	/// The first three panel buttons record their use and set panelSelected before changeMat, which
	/// reads it.
	/// </summary>
	void Action_PanelObj1()
	{
			panelsUsed[0] = true;
            panelSelected = 0;

            changeMat();
		}
	void Action_PanelObj2()
	{
		panelsUsed[1] = true;
        panelSelected = 1;
        changeMat();
	}
	void Action_PanelObj3()
	{
		panelsUsed[2] = true;
        panelSelected = 2;
        changeMat();
	}
	/// <summary>
	/// Turns the camera view by 180 degrees only when a webcam texture exists, hides the sub-panels
	/// and starts the webcam. panelsUsed[3] is set later, by Action_CaptureCamera.
	/// </summary>
	void Action_PanelObj4()
	{
		if(WebCamManager._WebCamTexture != null)
		{
			WebCamTrans.localEulerAngles = WebCamTrans.localEulerAngles + new Vector3(0,0,180);
		}
		SoundManager._Instance.Button_AudioSource.Play();
		SoundManager._Instance.PlayVocalForceWithForce(youCanClickPics);
			for(int i = 0; i < 5;  i++)
			{
				subPanel[i].gameObject.SetActive(false);
			}
		WebCamTrans.gameObject.SetActive(true);
            WebCamManager.StartWebCam(WebCamTrans);
		closeBtnTicketActivity.SetActive(true);
		particlePlay(0,WebCamTrans.transform.position + new Vector3(0,0,-3));
		}
	/// <summary>
	/// Each sub-panel button plays a particle sound and applies choice 0–4 through subPanelCheck.
	/// </summary>
	void Action_SubPanelObj1()
	{
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
		subPanelCheck(0);
	}
	void Action_SubPanelObj2()
	{
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
		subPanelCheck(1);
	}
	void Action_SubPanelObj3()
	{
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
		subPanelCheck(2);
	}
	void Action_SubPanelObj4()
	{
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
		subPanelCheck(3);
	}
	void Action_SubPanelObj5()
	{
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
		subPanelCheck(4);
	}
	/// <summary>
	/// Applies choice index to whichever target panelSelected names: the ticket panel gets
	/// panel1[index], the plane gets bigPlane[index], and the grayscale image is tinted
	/// panelColor[index].
	/// </summary>
	void subPanelCheck(int index)
	{
		SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
		SoundManager._Instance.Button_AudioSource.Play();
		if(panelSelected == 0)
		{
			ticketObjMainPanel.SetActive(true);
			ticketObjMainPanel.GetComponent<Renderer>().material = panel1[index];
			particlePlay(0,ticketObjMainPanel.transform.position + new Vector3(0,0,-2));
		}
		else if(panelSelected == 1)
		{
			planeObj.SetActive(true);
			planeObj.GetComponent<Renderer>().material = bigPlane[index];
			particlePlay(0,planeObj.transform.position + new Vector3(0,0,-2));
		}
		else if(panelSelected == 2)
		{
			 grayScaleImg.SetActive(true);			
				grayScaleImg.GetComponent<Renderer>().material.color = panelColor[index];
			 particlePlay(0,grayScaleImg.transform.position + new Vector3(0,0,-2));
		}
	}
	/// <summary>
	/// Each press alternates the three settings items between y 4.11 and y 6, with the fifth
	/// argument stepping 0, 0.3 and 0.6.
	/// </summary>
	void Action_SettingBtn()
	{
			SoundManager._Instance.Button_AudioSource.Play();
		if(settingPanelOn)
		{	
			
			PRIDALIN.Animation2D.DoAnimate(settingPanel[0],new Vector3(settingPanel[0].position.x,4.11f,settingPanel[0].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.5f, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate(settingPanel[1],new Vector3(settingPanel[1].position.x,4.11f,settingPanel[1].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0.3f, animCurve, 0.5f, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate(settingPanel[2],new Vector3(settingPanel[2].position.x,4.11f,settingPanel[2].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0.6f, animCurve, 0.5f, Vector3.one);
			settingPanelOn = false;
		}
		else
		{
			PRIDALIN.Animation2D.DoAnimate(settingPanel[0],new Vector3(settingPanel[0].position.x,6,settingPanel[0].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.5f, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate(settingPanel[1],new Vector3(settingPanel[1].position.x,6,settingPanel[1].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0.3f, animCurve, 0.5f, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate(settingPanel[2],new Vector3(settingPanel[2].position.x,6,settingPanel[2].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0.6f, animCurve, 0.5f, Vector3.one);		
			settingPanelOn = true;
		}
    }
	/// <summary>
	/// Sets ScrollId to 6 when the stored level is below 6 and to 5 otherwise. A missing key leaves
	/// ScrollId unchanged, and nothing is saved here.
	/// </summary>
	void Action_LevelBtn()
	{
		if(PRIDALIN.PlayerPrefsX.GetInt("LevelPlayed",out levelPlayed))
		   {
			if(levelPlayed<6)	 
				   {
					   LevelScreenScript.ScrollId = 6;
				   }
				 else
				   {
					   LevelScreenScript.ScrollId = 5;
				   }
			   }
        Destroy(WebCamTrans.gameObject);
		SoundManager._Instance.Button_AudioSource.Play();
		Application.LoadLevel("LevelSelection");
	}
	/// <summary>
	/// The icon is set from SoundON as read before Action_Sound_btn is called. The click plays only
	/// on the branch where SoundON is false.
	/// </summary>
	void Action_SoundBtn()
	{
		if(SoundManager._Instance.SoundON)
		{
			sound.GetComponent<Renderer>().material = SoundOffMat;

		}
		else if(!SoundManager._Instance.SoundON)
		{
			SoundManager._Instance.Button_AudioSource.Play();
			sound.GetComponent<Renderer>().material  = SoundOnMat;
		}
		SoundManager._Instance.Action_Sound_btn();
	}
	void Action_ShareBtn()
	{
		SoundManager._Instance.Button_AudioSource.Play();
	}
	void Action_BrokenSpeaker()
	{
		if(nearSpeaker)
		{
			SongPanelOn();
		}
	}
	/// <summary>
	/// Turns the view 180 degrees and negates the x scale before the photo is taken, then marks the
	/// fourth ticket panel as used.
	/// </summary>
	void Action_CaptureCamera()
	{
		WebCamTrans.localEulerAngles = WebCamTrans.localEulerAngles + new Vector3(0,0,180);
		WebCamTrans.localScale = new Vector3(WebCamTrans.localScale.x * -1,WebCamTrans.localScale.y,WebCamTrans.localScale.z);
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
		closeBtnTicketActivity.SetActive(false);
		WebCamManager.TakePhotoFromWebCame(WebCamTrans);

		panelsUsed[3] = true;
	}
	/// <summary>
	/// ticketActivityComplete runs one second after the press.
	/// </summary>
	void Action_CloseBtnTicketView()
	{
		SoundManager._Instance.Button_AudioSource.Play();
		Invoke("ticketActivityComplete",1);
	}
	public GameObject ProgressBar;
	public Transform MainProgressBar;
	 /// <summary>
	 /// Number of finished chores; ShowProgressBar maps it to a fill target of ProgressID × 0.2.
	 /// </summary>
	 public int ProgressID = 0;
    private static float Progress = 0;
	/// <summary>
	/// Turns off InputX input while the bar shows. After 0.5 s it raises the _CutOff float from its
	/// current value to the target in steps of 0.005 per frame: going from 0.2 to 0.4 takes about
	/// 40 frames. The exact target is then written, since float steps can stop just short of it.
	/// </summary>
	IEnumerator ShowProgressBar()
	{
		PRIDALIN.InputX.enabled = false;
		ProgressBar.SetActive(true);
		 settingBtns.SetActive(false);
		SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
        yield return new WaitForSeconds(0.5f);
		if (ProgressID == 1)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for (float i = currentCutOff; i <= 0.2f; i += 0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", i);
            }
			SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.2f);
        }
        else if (ProgressID == 2)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for (float i = currentCutOff; i <= 0.4f; i += 0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", i);
            }
			SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.4f);
        }
        else if (ProgressID == 3)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for (float i = currentCutOff; i <= 0.6f; i += 0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", i);
            }
			SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.6f);
        }
        else if (ProgressID == 4)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for (float i = currentCutOff; i <= 0.8f; i += 0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", i);
            }
			SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.8f);
        }
        else if (ProgressID == 5)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			for (float i = currentCutOff; i <= 1f; i += 0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", i);
            }
			// The fifth step also starts CharactersCome one second later.
			Invoke("CharactersCome",1);
			SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 1f);
                      
        }
		// The two waits add up to 2.5 s. A ProgressID outside 1–5 skips the fill and still pauses
		// before input returns.
		yield return new WaitForSeconds(1.5f);
		yield return new WaitForSeconds(1f);
		settingBtns.SetActive(true);
		ProgressBar.SetActive(false);
		PRIDALIN.InputX.enabled = true;
	}
}
