/*
 * Runs a plane-servicing level. The player drags one of five tools from a panel, and each frame
 * LateUpdate measures how close the held tool is to its targets. Depending on the tool, that fades
 * dirt and scratches or opens a repair, tyre-pump or sticker view. ObjBool records which tool is
 * held and Action_Up clears it, so the per-frame branch follows the latest drag. Each finished
 * task raises ProgressID and starts ShowProgressBar, which fills a shader cutoff in fifths; the
 * fifth completion saves progress and returns to the level selection scene. Scene objects come in
 * through public fields, and SoundManager plays every voice line and effect.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

using PRIDALIN;
/// <summary>
/// Acts as the level's single controller, reachable through the static Instance; task state lives
/// in the public flags and arrays below, which LateUpdate reads every frame.
/// </summary>
public class MechanicScript : MonoBehaviour {
	
	public PRIDALIN.PRIDALINAnimationCurve animCurve;

	/// <summary>
	/// Set in Awake, so the last instance to wake replaces any earlier one.
	/// </summary>
	public static MechanicScript Instance;
	/// <summary>
	/// Three hint markers shared by all tools: IndicationPos moves them onto the held tool's
	/// targets, and CheckIndication or IndOff hides them.
	/// </summary>
	public GameObject [] Indication;
	public Transform [] YellowDirt;
	public Transform [] PaintScratch;
	public Transform []  Scratch;
	public Material [] planeMat;
	public Material [] tyreMat;
	public Material [] brokenTyreMat;
	public Material [] brokenTopMat;
	public GameObject planeObj;
	public GameObject tyreObj;
	public GameObject brokenTyreObj;
	public GameObject brokenTopObj;
	/// <summary>
	/// The five draggable tools; index i matches objPicked[i], dragManagers[i] and the Drag_Obj
	/// handler numbered i+1.
	/// </summary>
	public GameObject [] objsFromPanel;
	public Transform objDrag;
	public GameObject darkBG;
	public GameObject repairView;
	public GameObject tyreAirFillView;
	public GameObject stickerView;

	/// <summary>
	/// Recomputed every frame in LateUpdate while the matching tool is held, as the distance from
	/// objDrag to each target.
	/// </summary>
	public float[] distanceYellowDirt;
	public float[] distancePaintScratch;
	public float[] distanceScratch;
	public float distanceBrokenPart;
	public float distanceBrokenTyre;
	public GameObject brokenTopPanel;
	public GameObject brokenPanelAtTop;

	/// <summary>
	/// One-shot latches: repairPanel, airFillPanel and stickerViewPanel keep their view from
	/// opening a second time, and sprayDone stays true until the third correct bolt arms the spray
	/// step.
	/// </summary>
	public bool repairPanel, airFillPanel, stickerViewPanel, sprayDone;

	/// <summary>
	/// ObjBool leaves exactly one entry true; IndOff clears all five, which makes LateUpdate skip
	/// every tool branch.
	/// </summary>
	public bool[] objPicked;
	public Transform TopPump;
	public Transform brokenTyreInPanel;

	/// <summary>
	/// Counts pump presses in Action_Top: 3 removes the broken tyre and 4 schedules AirFilled.
	/// </summary>
	public int pumpInt = 0;
	public bool[] yellowDirtCleaned;
	public bool[] paintScratchCleaned;
	public bool[] scratchCleaned;

	public Material[] boltMat;
	public Material[] stickerMat;
	public Transform stickerOnPlane;


	public GameObject[] topPanelBolts;
	public Transform[] draggableBolts;
	public Transform dragBoltObj;
	public int boltDragged;
	public float distanceBolt, distanceSpray;
	public Transform sprayObj;
	public Material dirtObjMat;
	public GameObject Fire;

	/// <summary>
	/// Entries 0 and 1 latch the dirt and paint-scratch tasks so each one adds progress once.
	/// </summary>
	public bool[] toolsDone;
	public GameObject pumpIndication;
	public GameObject settingBtns;

	public Transform[] settingPanel;
	public GameObject planeInPump;
	public GameObject planeInRepair;
	public Material[] planeInPumpMat;
	public Material[] planeInRepairMat;

	/// <summary>
	/// Element 0 is moved to each cleared target for a local burst; element 1 plays where it is
	/// when a whole task completes.
	/// </summary>
	public ParticleSystem[] particleCompletion;
	public Material SoundOnMat, SoundOffMat;
	public Transform sound;

	int levelPlayed = 0;
	public AudioClip airPump;
	public AudioClip cleaningBrush, cloth, putInPlaneTap, repairingWindowOpen, spray, stickerPaperRemover;
	public AudioClip planeIsDirty, needToFillAir, repairCarefully, wipeAllDirt, manyScratches, decoratePlaneWithStickers, letsrRemoveThem, replaceParts;

//Drag.............................................................
	DragManagerVj[] dragManagers;
	DragManagerVj currentDragManager;

	/// <summary>
	/// Counts correct bolts fitted in CheckBoltCorrect, from 0 up to 3.
	/// </summary>
	int allBoltFit = 0;
	/// <summary>
	/// The three bolt indices chosen by RandomBolt, the only ones CheckBoltCorrect accepts.
	/// </summary>
	int RandomBolt1;
	int RandomBolt2;
	int RandomBolt3;
//....................................................................................
	//progress bar
	public GameObject ProgressBar;
	public Transform MainProgressBar;
	/// <summary>
	/// Number of finished tasks; ShowProgressBar maps 1 to 5 onto cutoff targets 0.2 to 1.
	/// </summary>
	public int ProgressID;
	private static float Progress;

	/// <summary>
	/// Tracks which of two heights Action_SettingBtn last moved the settings panels to; the first
	/// press moves them to y 4.11.
	/// </summary>
	bool  settingPanelOn = true;
	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		// -1 means no panel bolt is held, which keeps CheckBoltCorrect from running in LateUpdate.
		boltDragged = -1;
		darkBG.SetActive (false);
		// Starting true keeps the spray branch of LateUpdate idle until the third bolt sets it
		// false.
		sprayDone = true;
		// Applies the selected plane's materials before the first frame.
		ComparePlane ();
		SoundManager._Instance.PlayVocalForceWithoutForce (planeIsDirty);
		if (!SoundManager._Instance.SoundON) {
			sound.GetComponent<Renderer> ().material = SoundOffMat;
		} else {
			sound.GetComponent<Renderer> ().material = SoundOnMat;
		}
	}
	/// <summary>
	/// Builds the drag managers only on the first enable; later enables keep the existing array, so
	/// each tool gets its config once. Every tool object needs a DragManagerVj, or the config
	/// assignment throws.
	/// </summary>
	void OnEnable(){
		//Drag....................
		if(dragManagers == null){
			dragManagers = new DragManagerVj[objsFromPanel.Length];
			for(int a = 0; a < objsFromPanel.Length; a++){
				if(dragManagers[a] == null){
					dragManagers[a] = objsFromPanel[a].GetComponent<DragManagerVj>();
					DragConfig cfg = new DragConfig();
					cfg.Offset = new Vector3(0.5f,0.5f,0.0f);
					dragManagers[a].config = cfg;
				}
			}
			
		}

	}

	// Update is called once per frame
	//Drag the objects..........................
	void  LateUpdate () {
		// Escape leaves the level the same way as the level button.
		if (InputX.GetKeyUp (KeyCode.Escape)) {
			Action_LevelBtn ();
		}
		// Only one tool branch runs per frame because ObjBool marks a single tool; the bolt and
		// spray checks further down run whatever tool is held.
		if (objPicked [0]) { 
			CheckIndication (yellowDirtCleaned[0], yellowDirtCleaned[1], yellowDirtCleaned[2]);
			distanceYellowDirt [0] = Vector2.Distance (objDrag.position, YellowDirt [0].transform.position);
			distanceYellowDirt [1] = Vector2.Distance (objDrag.position, YellowDirt [1].transform.position);
			distanceYellowDirt [2] = Vector2.Distance (objDrag.position, YellowDirt [2].transform.position);
			if (!yellowDirtCleaned [0]) {
				// Vector2.Distance ignores z here, so only x and y count. While the cloth is
				// within 0.3 units, the spot's alpha drops by 0.05 each frame; from an alpha of 1
				// it takes about 17 frames to fall below 0.2. At that point the renderer is
				// disabled and the spot counts as cleaned.
				if (distanceYellowDirt [0] < 0.3f) {
					Indication [0].SetActive (false);
					Color y0 = YellowDirt [0].GetComponent<Renderer> ().material.color;
					y0.a -= 0.05f;
					YellowDirt [0].GetComponent<Renderer> ().material.color = y0;
					SoundManager._Instance.PlayingFxSoundsWithoutForce (cloth);
					if (y0.a < 0.2f) {
						SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
						YellowDirt [0].GetComponent<Renderer> ().enabled = false;
						yellowDirtCleaned [ 0] = true;
						particleCompletion[0].transform.position = YellowDirt [0].transform.position + new Vector3 (0, 0, -1);
						particleCompletion[0].Play ();
					}
				}
			}
			if (!yellowDirtCleaned [1]) {
				if (distanceYellowDirt [1] < 0.3f) {
					Color y1 = YellowDirt [1].GetComponent<Renderer> ().material.color;
					y1.a -= 0.05f;
					YellowDirt [1].GetComponent<Renderer> ().material.color = y1;
					SoundManager._Instance.PlayingFxSoundsWithoutForce (cloth);
					Indication [1].SetActive (false);
					if (y1.a < 0.2f) {
						SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
						YellowDirt [1].GetComponent<Renderer> ().enabled = false;
						yellowDirtCleaned [ 1] = true;
						particleCompletion[0].transform.position = YellowDirt [1].transform.position + new Vector3 (0, 0, -1);
						particleCompletion[0].Play ();
					}
				}
			}
			if (!yellowDirtCleaned [2]) {
				if (distanceYellowDirt [2] < 0.3f) {
					Color y2 = YellowDirt [2].GetComponent<Renderer> ().material.color;
					y2.a -= 0.05f;
					YellowDirt [2].GetComponent<Renderer> ().material.color = y2;
					SoundManager._Instance.PlayingFxSoundsWithoutForce (cloth);
					Indication [2].SetActive (false);
					if (y2.a < 0.2f) {
						SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
						YellowDirt [2].GetComponent<Renderer> ().enabled = false;
						yellowDirtCleaned [ 2] = true;
						particleCompletion[0].transform.position = YellowDirt [2].transform.position + new Vector3 (0, 0, -1);
						particleCompletion[0].Play ();
					}
				}
			}
			// The toolsDone latch makes this block run once. It disables the tool's collider while
			// the progress bar plays, and ShowProgressBar turns the collider back on at its end.
			if (!toolsDone [0]) {
				if (yellowDirtCleaned [0] && yellowDirtCleaned [1] && yellowDirtCleaned [2]) {
					objDrag.GetComponent<Collider> ().enabled = false;
					ProgressID++;
					StartCoroutine (ShowProgressBar ());
					toolsDone [0] = true;
					particleCompletion[1].Play ();
				}
			}
		} else if (objPicked [1]) {
			// Uses a 0.7 radius rather than the 0.3 of the cleaning checks; the repair view opens
			// once because repairPanel stays true.
			distanceBrokenPart = Vector2.Distance (objDrag.position, brokenTopObj.transform.position);
			if (distanceBrokenPart < 0.7f) {
				if (!repairPanel) {
					SoundManager._Instance.PlayingFxSoundsWithForce (repairingWindowOpen);
					objDrag.GetComponent<Collider> ().enabled = false;
					repairPanel = true;
					DrillNw ();
				}
			}
		} else if (objPicked [2]) { 
			// Same fade-out as the dirt branch, applied to the three paint scratches with a
			// different sound.
			CheckIndication (paintScratchCleaned[0], paintScratchCleaned[1], paintScratchCleaned[2]);
			distancePaintScratch [0] = Vector2.Distance (objDrag.position, PaintScratch [0].transform.position);
			distancePaintScratch [1] = Vector2.Distance (objDrag.position, PaintScratch [1].transform.position);
			distancePaintScratch [2] = Vector2.Distance (objDrag.position, PaintScratch [2].transform.position);
			if (!paintScratchCleaned [0]) {
				if (distancePaintScratch [0] < 0.3f) {
					Color y0 = PaintScratch [0].GetComponent<Renderer> ().material.color;
					y0.a -= 0.05f;
					PaintScratch [0].GetComponent<Renderer> ().material.color = y0;
					SoundManager._Instance.PlayingFxSoundsWithoutForce (stickerPaperRemover);
					Indication [0].SetActive (false);
					if (y0.a < 0.2f) {
						SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
						PaintScratch [ 0].GetComponent<Renderer> ().enabled = false;
						paintScratchCleaned [ 0] = true;
						particleCompletion[0].transform.position = PaintScratch [0].transform.position + new Vector3 (0, 0, -1);
						particleCompletion[0].Play ();
					}
				}
			}
			if (!paintScratchCleaned [1]) {
				if (distancePaintScratch [1] < 0.3f) {
					Color y1 = PaintScratch [1].GetComponent<Renderer> ().material.color;
					y1.a -= 0.05f;
					PaintScratch [1].GetComponent<Renderer> ().material.color = y1;
					SoundManager._Instance.PlayingFxSoundsWithoutForce (stickerPaperRemover);
					Indication [1].SetActive (false);
					if (y1.a < 0.2f) {
						SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
						PaintScratch [ 1].GetComponent<Renderer> ().enabled = false;
						paintScratchCleaned [ 1] = true;
						particleCompletion[0].transform.position = PaintScratch [1].transform.position + new Vector3 (0, 0, -1);
						particleCompletion[0].Play ();
					}
				}
			}
			if (!paintScratchCleaned [2]) {
				if (distancePaintScratch [2] < 0.3f) {
					Color y2 = PaintScratch [2].GetComponent<Renderer> ().material.color;
					y2.a -= 0.05f;
					PaintScratch [2].GetComponent<Renderer> ().material.color = y2;
					SoundManager._Instance.PlayingFxSoundsWithoutForce (stickerPaperRemover);
					Indication [2].SetActive (false);
					if (y2.a < 0.2f) {
						SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
						PaintScratch [ 2].GetComponent<Renderer> ().enabled = false;
						paintScratchCleaned [ 2] = true;
						particleCompletion[0].transform.position = PaintScratch [2].transform.position + new Vector3 (0, 0, -1);
						particleCompletion[0].Play ();
					}
				}
			}
			// Completes the paint task once, as the dirt task does above.
			if (!toolsDone [1]) {
				if (paintScratchCleaned [0] && paintScratchCleaned [1] && paintScratchCleaned [2]) {
					objDrag.GetComponent<Collider> ().enabled = false;
					ProgressID++;
					StartCoroutine (ShowProgressBar ());
					toolsDone [1] = true;
					particleCompletion[1].Play ();
				}
			}
		} else if (objPicked [3]) {
			// Only the first two scratches get a distance check, yet scratchCleaned still needs a
			// third element for this call.
			CheckIndication (scratchCleaned[0], scratchCleaned[1], scratchCleaned[2]);
			// This runs before the distance checks, so the sticker view opens on a later frame
			// after the second scratch clears, as long as the tool is still held. Progress for
			// this task is added in CloseStickerView.
			if (!stickerViewPanel) {
				if (scratchCleaned [0] && scratchCleaned [1]) {
					objDrag.GetComponent<Collider> ().enabled = false;
					stickerViewPanel = true;
					StickerViewNw ();
				}
			}
			distanceScratch [0] = Vector2.Distance (objDrag.position, Scratch [0].transform.position);
			distanceScratch [1] = Vector2.Distance (objDrag.position, Scratch [1].transform.position);

			if (!scratchCleaned [0]) {
				if (distanceScratch [0] < 0.3f) {
					Color y0 = Scratch [0].GetComponent<Renderer> ().material.color;
					y0.a -= 0.05f;
					Scratch [0].GetComponent<Renderer> ().material.color = y0;
					SoundManager._Instance.PlayingFxSoundsWithoutForce (cleaningBrush);
					Indication [0].SetActive (false);
					if (y0.a < 0.2f) {
						SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
						Scratch [ 0].GetComponent<Renderer> ().enabled = false;
						scratchCleaned [ 0] = true;
						particleCompletion[0].transform.position = Scratch [0].transform.position + new Vector3 (0, 0, -1);
						particleCompletion[0].Play ();
					}
				}
			}
			if (!scratchCleaned [1]) {
				if (distanceScratch [1] < 0.3f) {
					Color y1 = Scratch [1].GetComponent<Renderer> ().material.color;
					y1.a -= 0.05f;
					Scratch [1].GetComponent<Renderer> ().material.color = y1;
					SoundManager._Instance.PlayingFxSoundsWithoutForce (cleaningBrush);
					Indication [1].SetActive (false);
					if (y1.a < 0.2f) {
						SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
						Scratch [ 1].GetComponent<Renderer> ().enabled = false;
						scratchCleaned [ 1] = true;
						particleCompletion[0].transform.position = Scratch [1].transform.position + new Vector3 (0, 0, -1);
						particleCompletion[0].Play ();
					}
				}
			}
		} else if (objPicked [4]) {
			// Once the pump view is open, the markers are hidden every frame, so a later
			// IndicationsOn for this tool shows them only until the next LateUpdate.
			if (airFillPanel) {
				for (int a = 0; a < 3; a++) {
					Indication [a].SetActive (false);
				}
			}
			distanceBrokenTyre = Vector2.Distance (objDrag.position, brokenTyreObj.transform.position);
			// Touching the broken tyre within 0.3 units opens the pump view once; airFillPanel
			// stays true afterwards.
			if (distanceBrokenTyre < 0.3f) {
				if (!airFillPanel) {
					SoundManager._Instance.Button_AudioSource.Play ();
					objDrag.GetComponent<Collider> ().enabled = false;
					airFillPanel = true;
					AirFillNw ();
				}
			}
		}
		// Runs for any held bolt, independent of the selected tool.
		if (boltDragged != -1) {
			CheckBoltCorrect ();
		}

		// The spray fades the broken top panel the same way the cloth fades dirt, but with a 0.7
		// radius. It is armed only after all three bolts fit.
		if (!sprayDone) {
			distanceSpray = Vector2.Distance (sprayObj.position, brokenTopPanel.transform.position);
			if (distanceSpray < 0.7f) {
				Color y0 = brokenTopPanel.GetComponent<Renderer> ().material.color;
				y0.a -= 0.05f;
				brokenTopPanel.GetComponent<Renderer> ().material.color = y0;
				SoundManager._Instance.PlayingFxSoundsWithoutForce (spray);
				if (y0.a < 0.2f) {
					SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
					particleCompletion[0].transform.position = brokenTopPanel.transform.position + new Vector3 (0, 0, -1);
					particleCompletion[0].Play ();
					sprayDone = true;
					brokenTopObj.SetActive (false);
					brokenTopPanel.SetActive (false);
					// The two-second delay lets the burst play before CheckSprayDone closes the
					// repair view and counts the task.
					Invoke ("CheckSprayDone", 2f);
				}
			}
		}
	}

	/// <summary>
	/// Closes the repair view, restores the tool collider and counts the repair as one finished
	/// task.
	/// </summary>
	void CheckSprayDone(){
		darkBG.SetActive (false);
		repairView.SetActive (false);
		objDrag.GetComponent<Collider> ().enabled = true;
		ProgressID++;
		StartCoroutine (ShowProgressBar ());
		particleCompletion [1].Play ();
	}

	/// <summary>
	/// A dragged bolt is accepted only when it is within 0.7 units of the top panel and its index
	/// is one of the three picked by RandomBolt; any other bolt leaves everything unchanged.
	/// Resetting boltDragged to -1 makes each drop count once.
	/// </summary>
	void CheckBoltCorrect(){
			distanceBolt = Vector2.Distance (dragBoltObj.position, brokenTopPanel.transform.position);
			if (distanceBolt < 0.7f) {
				if (boltDragged == RandomBolt1 || boltDragged == RandomBolt2 || boltDragged == RandomBolt3) {
					boltDragged = -1;
					// allBoltFit walks 0, 1, 2, 3; the first fit also hides the pump marker, and
					// the third clears the bolts and arms the spray.
					if (allBoltFit == 0) {
						dragBoltObj.gameObject.SetActive (false);
						particleCompletion [0].transform.position = brokenTopPanel.transform.position + new Vector3 (0, 0, -1);
						particleCompletion [0].Play ();
						SoundManager._Instance.PlayingFxSoundsWithForce (putInPlaneTap);
						pumpIndication.SetActive (false);
						allBoltFit = 1;
					} else if (allBoltFit == 1) {
						dragBoltObj.gameObject.SetActive (false);
						particleCompletion [0].transform.position = brokenTopPanel.transform.position + new Vector3 (0, 0, -1);
						particleCompletion [0].Play ();
						SoundManager._Instance.PlayingFxSoundsWithForce (putInPlaneTap);
						allBoltFit = 2;
					} else if (allBoltFit == 2) {
						dragBoltObj.gameObject.SetActive (false);
						particleCompletion [0].transform.position = brokenTopPanel.transform.position + new Vector3 (0, 0, -1);
						particleCompletion [0].Play ();
						SoundManager._Instance.PlayingFxSoundsWithForce (putInPlaneTap);
						allBoltFit = 3;
						SprayOn ();
						sprayDone = false;
					}
				} 
			}
	}

	/// <summary>
	/// Swaps the bolt stage for the spray stage: hides the top panel piece and all five draggable
	/// bolts, then shows sprayObj.
	/// </summary>
	void SprayOn(){
		brokenPanelAtTop.SetActive (false);
		for (int a = 0; a < 5; a++) {
			draggableBolts[a].gameObject.SetActive (false);
		}
		sprayObj.gameObject.SetActive (true);
	}

	/// <summary>
	/// Hides the marker of each target already cleaned, so a marker switched back on by
	/// IndicationsOn disappears within a frame. For the cloth, it also swaps the tool's material
	/// once all three dirt spots are gone.
	/// </summary>
	void CheckIndication(bool cleaned1, bool cleaned2, bool cleaned3){
		if (objPicked [0]) {
			if (yellowDirtCleaned [0] && yellowDirtCleaned [1] && yellowDirtCleaned [2]) {
				objDrag.GetComponent<Renderer> ().material = dirtObjMat;
			}
		}
		if (cleaned1) {
			Indication [0].SetActive (false);
		}
		if (cleaned2) {
			Indication [1].SetActive (false);
		}
		if (cleaned3) {
			Indication [2].SetActive (false);
		}
	}

	/// <summary>
	/// Called through Invoke by name, one second after the pump or repair view opens.
	/// </summary>
	void pumpIndicationOn(){
		pumpIndication.SetActive (true);
	}

	/// <summary>
	/// Opens the tyre pump view: dims the scene, shows the view, animates it to the origin over one
	/// second and plays the fill voice line.
	/// </summary>
	void AirFillNw(){
		Invoke ("pumpIndicationOn", 1f);
		darkBG.SetActive (true);
		tyreAirFillView.SetActive (true);
		Animation2D.DoAnimate (tyreAirFillView.transform, Vector3.zero, Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
		SoundManager._Instance.PlayVocalForceWithForce (needToFillAir);
	}

	/// <summary>
	/// Opens the repair view, calling RandomBolt first so the accepted bolts are fixed before the
	/// player can drag any.
	/// </summary>
	void DrillNw(){
		SoundManager._Instance.PlayVocalForceWithForce (repairCarefully);
		RandomBolt ();
		Invoke ("pumpIndicationOn", 1f);
		darkBG.SetActive (true);
		repairView.SetActive (true);
		Animation2D.DoAnimate (repairView.transform, Vector3.zero, Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
	}

	/// <summary>
	/// Opens the sticker view; choosing a sticker closes it again in CloseStickerView.
	/// </summary>
	void StickerViewNw(){
		SoundManager._Instance.PlayVocalForceWithForce (decoratePlaneWithStickers);
		darkBG.SetActive (true);
		stickerView.SetActive (true);

		Animation2D.DoAnimate (stickerView.transform, Vector3.zero, Animation2D.AnimationMode.Position, false, 0f, animCurve, 1f, Vector3.one);
	}
	IEnumerator RandomObjs(){
		yield return new WaitForSeconds (0.1f);
		PlaneSelectionScript.planeSelected = UnityEngine.Random.Range (0, 4);
		ComparePlane ();
		yield return new WaitForSeconds (2f);
		StartCoroutine (RandomObjs ());
	}

	/// <summary>
	/// Indexes every material array by PlaneSelectionScript.planeSelected, so each array needs an
	/// entry for every selectable plane; for planeSelected 2, all eight renderers take element 2 of
	/// their arrays. brokenTopObj and brokenTopPanel share one array.
	/// </summary>
	void ComparePlane(){
		planeObj.GetComponent<Renderer> ().material = planeMat [PlaneSelectionScript.planeSelected];
		tyreObj.GetComponent<Renderer> ().material = tyreMat [PlaneSelectionScript.planeSelected];
		brokenTyreObj.GetComponent<Renderer> ().material = brokenTyreMat[PlaneSelectionScript.planeSelected];
		brokenTopObj.GetComponent<Renderer> ().material = brokenTopMat [PlaneSelectionScript.planeSelected];
		brokenTopPanel.GetComponent<Renderer> ().material = brokenTopMat [PlaneSelectionScript.planeSelected];
		brokenTyreInPanel.GetComponent<Renderer> ().material = brokenTyreMat [PlaneSelectionScript.planeSelected];
		planeInPump.GetComponent<Renderer> ().material = planeInPumpMat [PlaneSelectionScript.planeSelected];
		planeInRepair.GetComponent<Renderer> ().material = planeInRepairMat[PlaneSelectionScript.planeSelected];
	}

	/// <summary>
	/// Places the three markers at the held tool's targets, offset by -0.5 in z. Tools with a
	/// single target stack all three markers on it.
	/// </summary>
	void IndicationPos(){
		if (objPicked [0]) {
			for (int a = 0; a < 3; a++)
			{
				Indication[a].transform.position = YellowDirt[a].transform.position + new Vector3(0,0,-0.5f);
			}
		}
		if (objPicked [1]) {
			for (int a = 0; a < 3; a++) {
				Indication [a].transform.position = brokenTopObj.transform.position + new Vector3 (0, 0, -0.5f);
			}
		}
		if (objPicked [2]) {
			for (int a = 0; a < 3; a++) {
				Indication [a].transform.position = PaintScratch [a].transform.position + new Vector3 (0, 0, -0.5f);
			}
		} 
		// The scratch tool has two targets, so the third marker is hidden and only two are placed.
		if (objPicked [3]) {
			for (int a = 0; a < 2; a++) {
				Indication [2].SetActive (false);
				Indication [a].transform.position = Scratch [a].transform.position + new Vector3 (0, 0, -0.5f);
			}
		}
		if (objPicked [4]) {
			for (int a = 0; a < 3; a++) {
				Indication [a].transform.position = brokenTyreObj.transform.position + new Vector3 (0, 0, -0.5f);
			}
		}
	}

	/// <summary>
	/// Shows all three markers, then positions them for whichever tool objPicked marks.
	/// </summary>
	public void IndicationsOn()
	{
		for (int a = 0; a < 3; a++) {
			Indication [a].SetActive (true);
		}
		IndicationPos ();
	}

	/// <summary>
	/// Runs 0.1 s after release; clearing objPicked here stops every tool branch in LateUpdate.
	/// </summary>
	void IndOff(){
		for (int a = 0; a < 3; a++) {
			Indication [a].SetActive (false);
		}
		for(int b = 0; b <5;b++){
			objPicked [b] = false;
		}
	}

	/// <summary>
	/// Makes index the only selected tool and points objDrag at its object, which every distance
	/// check in LateUpdate measures from; index must be 0 to 4.
	/// </summary>
	void ObjBool(int index){
		settingBtns.SetActive (false);
		for(int a = 0; a <5;a++){
			objPicked [a] = false;
		}
		objPicked [index] = true;
		objDrag = objsFromPanel [index].transform;
	}
	/// <summary>
	/// Release handler: restores the settings buttons, hides Fire and drops any held bolt. The tool
	/// selection itself is cleared 0.1 s later by IndOff.
	/// </summary>
	void Action_Up(){
		settingBtns.SetActive (true);
		currentDragManager = null;
		Invoke ("IndOff", 0.1f);
		Fire.SetActive (false);
		boltDragged = -1;
	}


	/// <summary>
	/// Picking the cloth plays its prompt and shows markers only while the dirt task is unfinished.
	/// The markers appear 0.1 s later, after ObjBool has set the selection that IndicationPos
	/// reads.
	/// </summary>
	void Drag_Obj1(){
		if (!toolsDone[0]) {
			SoundManager._Instance.PlayVocalForceWithForce (wipeAllDirt);
			Invoke ("IndicationsOn", 0.1f);
		}
		ObjBool (0);

		
		currentDragManager = dragManagers[0];




	}
	void Drag_Obj2(){
		if (!repairPanel) {
			SoundManager._Instance.PlayVocalForceWithForce (replaceParts);
			Invoke ("IndicationsOn", 0.1f);
		}
		ObjBool (1);
		
		
		currentDragManager = dragManagers[1];
	}

	void Drag_Obj3(){
		if (!toolsDone [1]) {
			SoundManager._Instance.PlayVocalForceWithForce (letsrRemoveThem);
			Invoke ("IndicationsOn", 0.1f);
		}
		ObjBool (2);
		   
		currentDragManager = dragManagers[2];

	}
	void Drag_Obj4(){
		// The prompt plays only while both scratches remain; once the first one is cleaned,
		// picking this tool shows no markers.
		if (!scratchCleaned [0] && !scratchCleaned [1]) {
			SoundManager._Instance.PlayVocalForceWithForce (manyScratches);
			Invoke ("IndicationsOn", 0.1f);
		}
		ObjBool (3);
		   
		currentDragManager = dragManagers[3];


	}
	/// <summary>
	/// The pump tool shows markers on every pick, with no completion check.
	/// </summary>
	void Drag_Obj5(){
		Invoke ("IndicationsOn", 0.1f);
		ObjBool (4);
		currentDragManager = dragManagers[4];

	}

	/// <summary>
	/// Each press up to the fifth plays the pump sound and moves TopPump down and back up, the
	/// return move delayed 0.5 s. Trace: presses 1 and 2 only animate, press 3 removes both broken
	/// tyres with a burst, press 4 schedules AirFilled two seconds later, press 5 only animates,
	/// and later presses do nothing.
	/// </summary>
	void Action_Top()
	{
		if (pumpIndication.activeInHierarchy) {
			pumpIndication.SetActive (false);
		}
		if (pumpInt <= 4) {
			SoundManager._Instance.PlayingFxSoundsWithForce (airPump);
			Animation2D.DoAnimate (TopPump, new Vector3 (0.975f, -0.78f, -3.92f), Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.5f, Vector3.one);
			Animation2D.DoAnimate (TopPump, new Vector3 (0.975f, -0.112f, -3.92f), Animation2D.AnimationMode.Position, false, 0.5f, animCurve, 0.5f, Vector3.one);
			pumpInt++;
		}
		if (pumpInt == 4) {
			Invoke ("AirFilled",2f);
		}
		if(pumpInt == 3){
			particleCompletion[0].transform.position = brokenTyreInPanel.transform.position + new Vector3 (0, 0, -1);
			particleCompletion[0].Play ();
			brokenTyreInPanel.gameObject.SetActive (false);
			brokenTyreObj.SetActive (false);
		}
	}
	/// <summary>
	/// Closes the pump view, restores the tool collider and counts the tyre as one finished task.
	/// </summary>
	void AirFilled(){
		darkBG.SetActive (false);
		tyreAirFillView.SetActive (false);
		objDrag.GetComponent<Collider> ().enabled = true;
		ProgressID++;
		StartCoroutine (ShowProgressBar ());
		particleCompletion [1].Play ();
	}
	/// <summary>
	/// Puts the chosen sticker material on the plane, closes the view and counts the sticker task;
	/// index 0 to 3 comes from the four Action_Sticker handlers.
	/// </summary>
	void CloseStickerView(int index){
		SoundManager._Instance.Button_AudioSource.Play ();
		objDrag.GetComponent<Collider> ().enabled=true;
		darkBG.SetActive (false);
		stickerView.SetActive (false);

		stickerOnPlane.gameObject.SetActive (true);
		stickerOnPlane.GetComponent<Renderer> ().material = stickerMat [index];
		ProgressID++;
		StartCoroutine (ShowProgressBar ());
		particleCompletion [1].Play ();
		
	}
	void Action_Sticker1(){
		 CloseStickerView(0);
	}
	void Action_Sticker2()	{
		CloseStickerView(1);
	}
	void Action_Sticker3()
	{
		CloseStickerView(2);
	}
	void Action_Sticker4()
	{
		CloseStickerView(3);
	}

	/// <summary>
	/// Random.Range with int arguments excludes the maximum, so RandomBolt1 is 0 or 1, RandomBolt2
	/// is always 2 and RandomBolt3 is always 4. These indices pick both the bolt materials shown on
	/// the panel and the draggable bolts CheckBoltCorrect accepts.
	/// </summary>
	void RandomBolt(){
		RandomBolt1 = UnityEngine.Random.Range(0,2);
		RandomBolt2 = UnityEngine.Random.Range(2,3);
		RandomBolt3 = UnityEngine.Random.Range(4,5);
		topPanelBolts [0].GetComponent<Renderer> ().material = boltMat [RandomBolt1];
		topPanelBolts [1].GetComponent<Renderer> ().material = boltMat [RandomBolt2];
		topPanelBolts [2].GetComponent<Renderer> ().material = boltMat [RandomBolt3];
	}

	/// <summary>
	/// Records which draggable bolt is held; LateUpdate starts checking it against the panel from
	/// the next frame.
	/// </summary>
	void CheckDragObj(int index){
		dragBoltObj = draggableBolts [index];
		boltDragged = index;
	}

	void Drag_PanelBolt1()
	{
		CheckDragObj (0);
	}
	void Drag_PanelBolt2()
	{
		CheckDragObj (1);
	}
	void Drag_PanelBolt3()
	{
		CheckDragObj (2);
	}
	void Drag_PanelBolt4()
	{
		CheckDragObj (3);
	}
	void Drag_PanelBolt5()
	{
		CheckDragObj (4);
	}
	/// <summary>
	/// Reuses dragBoltObj for the spray without setting boltDragged, so the bolt check stays off;
	/// spraying is measured from sprayObj in LateUpdate instead. Fire stays visible until release.
	/// </summary>
	void Drag_Spray()
	{
		dragBoltObj = sprayObj;
		Fire.SetActive (true);
	}
	/// <summary>
	/// Toggles the three settings panels between y 4.11 and y 6, keeping x and z. Each move lasts
	/// 0.5 s and starts 0.3 s after the previous one.
	/// </summary>
	void Action_SettingBtn()
	{
		SoundManager._Instance.Button_AudioSource.Play ();
		if (settingPanelOn) {
			Animation2D.DoAnimate (settingPanel [0], new Vector3 (settingPanel [0].position.x, 4.11f, settingPanel [0].position.z), Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.5f, Vector3.one);
			Animation2D.DoAnimate (settingPanel [1], new Vector3 (settingPanel [1].position.x, 4.11f, settingPanel [1].position.z), Animation2D.AnimationMode.Position, false, 0.3f, animCurve, 0.5f, Vector3.one);
			Animation2D.DoAnimate (settingPanel [2], new Vector3 (settingPanel [2].position.x, 4.11f, settingPanel [2].position.z), Animation2D.AnimationMode.Position, false, 0.6f, animCurve, 0.5f, Vector3.one);
			settingPanelOn = false;
		} else {
			Animation2D.DoAnimate (settingPanel [0], new Vector3 (settingPanel [0].position.x, 6f, settingPanel [0].position.z), Animation2D.AnimationMode.Position, false, 0f, animCurve, 0.5f, Vector3.one);
			Animation2D.DoAnimate (settingPanel [1], new Vector3 (settingPanel [1].position.x, 6f, settingPanel [1].position.z), Animation2D.AnimationMode.Position, false, 0.3f, animCurve, 0.5f, Vector3.one);
			Animation2D.DoAnimate (settingPanel [2], new Vector3 (settingPanel [2].position.x, 6f, settingPanel [2].position.z), Animation2D.AnimationMode.Position, false, 0.6f, animCurve, 0.5f, Vector3.one);
			settingPanelOn = true;
		}
		
	}
	/// <summary>
	/// Sets the level screen's ScrollId from the saved LevelPlayed value: 5 when it is under 5, 4
	/// otherwise. It then loads LevelSelection; if the key cannot be read, ScrollId is left
	/// unchanged.
	/// </summary>
	void Action_LevelBtn()
	{
		if (PlayerPrefsX.GetInt ("LevelPlayed", out levelPlayed)) {
			if (levelPlayed < 5) {
				LevelScreenScript.ScrollId = 5;
			} else {
				LevelScreenScript.ScrollId = 4;
			}	
		}
		SoundManager._Instance.Button_AudioSource.Play ();
		Application.LoadLevel ("LevelSelection");
	}
	/// <summary>
	/// The material is switched before Action_Sound_btn flips the state, so it shows the new
	/// setting; the click plays only when sound is being turned on.
	/// </summary>
	void Action_SoundBtn()
	{
		//Sound implementation
		if (SoundManager._Instance.SoundON) {
			sound.GetComponent<Renderer> ().material = SoundOffMat;
		} else {
			SoundManager._Instance.Button_AudioSource.Play ();
			sound.GetComponent<Renderer> ().material = SoundOnMat;
		}
		SoundManager._Instance.Action_Sound_btn ();
	}
	void Action_ShareBtn()
	{
		SoundManager._Instance.Button_AudioSource.Play ();
	}
	/// <summary>
	/// Clears the drag list before the scene change; invoked three seconds after the final task.
	/// </summary>
	void GoToLevelSelection(){
		PRIDALINDrag2D.Instance.ClearDraggableList ();
		Application.LoadLevel ("LevelSelection");
	}
	//progress bar changes
	IEnumerator ShowProgressBar()
	{
		StopCoroutine (ShowProgressBar ());
		// Input stays off and the settings buttons stay hidden while the bar fills. Both return
		// 2.5 s after the fill ends, when the held tool's collider is also turned back on.
		InputX.enabled = false;
		ProgressBar.SetActive (true);
		settingBtns.SetActive (false);
		SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[UnityEngine.Random.Range(0,4)]);
		yield return new WaitForSeconds (0.5f);
		if(ProgressID == 1){
			// Raises _CutOff by 0.005 each frame from its current value to the step's target; from
			// 0 to 0.2 that is about 40 frames. The exact target is set afterwards because the
			// float steps can stop just short of it.
			float startVal = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			float endVal = 0.2f;
			for(float i = startVal; i <= endVal; i = i+0.005f){
				yield return new WaitForEndOfFrame();
				MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", i);
			}
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
			MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff",0.2f);
		}
		else if(ProgressID == 2){
			float startVal = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			float endVal = 0.4f;
			for(float i = startVal; i <= endVal; i = i+0.005f){
				yield return new WaitForEndOfFrame();
				MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", i);
			}
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
			MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff",0.4f);
		}
		else if(ProgressID == 3){
			float startVal = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			float endVal = 0.6f;
			for(float i = startVal; i <= endVal; i = i+0.005f){
				yield return new WaitForEndOfFrame();
				MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", i);
			}
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
			MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff",0.6f);
		}
		else if(ProgressID == 4){
			float startVal = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			float endVal = 0.8f;
			for(float i = startVal; i <= endVal; i = i+0.005f){
				yield return new WaitForEndOfFrame();
				MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", i);
			}
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
			MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff",0.8f);
		}
		else if(ProgressID == 5){
			float startVal = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
			float endVal = 1f;
			for(float i = startVal; i <= endVal; i = i+0.005f){
				yield return new WaitForEndOfFrame();
				MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", i);
			}
			SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0,17)]);
			// Final step: leaves the level after three seconds and raises the saved LevelPlayed to
			// 5 if it was lower, also pointing the level screen at 5.
			Invoke ("GoToLevelSelection", 3f);
			if (PlayerPrefsX.GetInt ("LevelPlayed", out levelPlayed)) {
				if (levelPlayed < 5) {
					PlayerPrefsX.SetInt ("LevelPlayed", 5);
					LevelScreenScript.ScrollId = 5;
					PlayerPrefsX.Save ();
				}	
			}
			particleCompletion[1].Play ();
			MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 1f);
		}
		yield return new WaitForSeconds (1.5f);
		yield return new WaitForSeconds (1f);
		// Restores the collider disabled when the task finished; objDrag is whichever tool was
		// selected last.
		objDrag.GetComponent<Collider> ().enabled = true;
		settingBtns.SetActive (true);
		ProgressBar.SetActive (false);
		InputX.enabled = true;
	}

}
