/*
 * Runs a two-part wire-repair minigame. A scanner, armed by Button_Scanner, opens one of two wire
 * pop-ups when the mouse is released over a screen rectangle computed from RefrenceForMap1 or
 * RefrenceForMap2. Update then matches raycast hits against collider names: in pop-up 1 the player
 * selects a left or right wire end and joins it at a middle switch, and in pop-up 2 the player
 * presses on a left end and releases on the matching right end. Each pop-up counts its joints in
 * wireCount or wireCount2 and, on reaching its total, sets the static Scan1Task or Scan2Task. Once
 * both are set, _PlaneSimulatorHandlerScript.TaskCompletedFlag3 is raised, which also stops the
 * scanner branch from running.
 */
using UnityEngine;
using PRIDALIN;

public class _GameScript : MonoBehaviour {

	public GameObject PopUpWire1;

	public GameObject PopUpWire2;


	public AllRefrence Allref;

	public Transform RefrenceForMap1;

	public Transform RefrenceForMap2;

	/// <summary>
	/// Screen-space hit areas for the two scan targets, set once in Start from the camera at that
	/// moment, so they do not follow later camera or object moves.
	/// </summary>
	Rect mapArea,meterArea;
	
	
	public bool ScannerStatus,OpenPopUpOfWire1,OpenPopUpOfWire2;
	
	/// <summary>
	/// Current selection in the wire pop-ups; DeativeBool clears all six before one is set, so at
	/// most one end is selected at a time.
	/// </summary>
	bool LeftGreenClicked,LeftBlueClicked,LeftRedClicked,RightGreenClicked,RightBlueClicked,RightRedClicked;
	
	public GameObject LeftRed,LeftGreen,LeftBlue,RightRed,RightGreen,RightBlue;
	public GameObject LeftBlueLong,LeftGreenLong,LeftRedLong,RightBlueLong,RightGreenLong,RightRedLong;
	public GameObject BlueFullWire,RedFullWire,GreenFullWire;
	
	public GameObject LeftWireBlue,LeftWireGreen,LeftWireRed,RightWireBlue,RightWireGreen,RightWireRed;

	public GameObject Panel;
	public GameObject panelMain;

	public Vector3 PanelStopPosition;

	/// <summary>
	/// wireCount is pop-up 1's progress, gaining 2 per colour pair joined, so three colours give
	/// the 6 that completes it; wireCount2 gains 1 per full wire in pop-up 2 and completes at 3.
	/// </summary>
	public int wireCount;
	public int wireCount2;
	public GameObject blurMap;

	public Vector3 PanelStartPos;
	public Vector3 PanelStopPos;

	public PRIDALINAnimationCurve ac;


	/// <summary>
	/// Static, so shared by every instance; Start resets both to false.
	/// </summary>
	public  static bool Scan1Task;
	public  static bool Scan2Task;
	public GameObject IndicationMapScan;
	public GameObject IndicationMeterScan;

	public AudioClip WireJointSound;
	public AudioClip FixeTheWireVocal1;
	public AudioClip FixeTheWireVocal2;

	/// <summary>
	/// Six sparks per pop-up, stopped by colour: in pop-up 1 blue uses 0 and 1, green 2 and 3, red
	/// 4 and 5, while in pop-up 2 red uses 0 and 1, green 2 and 3, blue 4 and 5.
	/// </summary>
	public ParticleSystem[] P1Spark;
	public ParticleSystem[] P2Spark;
	public GameObject[] SwitchSkrew;

	public int BlueCount;
	public int RedCount;
	public int GreenCount;

	/// <summary>
	/// Unlike the *Clicked flags these are never cleared, so they record that each end has been
	/// selected at least once; a colour pair in pop-up 1 counts when both its ends are set.
	/// </summary>
	public bool LBlue;
	public bool RBlue;

	public bool LRed;
	public bool RRed;

	public bool LGreen;
	public bool RGreen;

	/// <summary>
	/// Guards so each colour pair adds to wireCount only once.
	/// </summary>
	public bool RedJoint;
	public bool BlueJoint;
	public bool GreenJoint;

   public GameObject bulk;
	void OnEnable(){

	}
	/// <summary>
	/// Stops all twelve sparks, hides the three switch screws, and clears every wire flag and
	/// counter. It also overrides PanelStopPos and PanelStartPos with fixed positions, replacing
	/// any inspector values. Each spark array needs six entries and SwitchSkrew three.
	/// </summary>
	void Start () 
	{
		P1Spark [0].Stop ();
		P1Spark [1].Stop ();
		P1Spark [2].Stop ();
		P1Spark [3].Stop ();
		P1Spark [4].Stop ();
		P1Spark [5].Stop ();

		P2Spark [0].Stop ();
		P2Spark [1].Stop ();
		P2Spark [2].Stop ();
		P2Spark [3].Stop ();
		P2Spark [4].Stop ();
		P2Spark [5].Stop ();

		SwitchSkrew [0].SetActive (false);
		SwitchSkrew [1].SetActive (false);
		SwitchSkrew [2].SetActive (false);

		LBlue = false;
		RBlue = false;
		LGreen = false;
		RGreen = false;
		LRed = false;
		RRed = false;
		BlueCount = 0;
		GreenCount = 0;
		RedCount = 0; 
		RedJoint = false;
		BlueJoint = false;
		GreenJoint = false;


		PanelStopPos = new Vector3 (0f, 0f, -5.3f);
	
	blurMap.SetActive(true);

		PopUpWire1.SetActive(false);
		PopUpWire2.SetActive(false);

		LeftGreenClicked = false;
		LeftBlueClicked = false;
		LeftRedClicked = false;
		
		RightGreenClicked = false;
		RightBlueClicked = false;
		RightRedClicked = false;

		ScannerStatus = false;

		// Both rects depend on Camera.main, so a main camera must exist when Start runs.
		mapArea  = GetRect(RefrenceForMap1);
		meterArea  = GetRect(RefrenceForMap2);

		IndicationMapScan.SetActive(false);
		IndicationMeterScan.SetActive(false);

		PanelStartPos = new Vector3(0f,11.5f,0f);

		wireCount = 0;
		wireCount2 = 0;

		Scan1Task = false;
		Scan2Task = false;
	}

	/// <summary>
	/// Builds a screen rectangle centred on the transform's screen position, sized from its local
	/// scale times a tenth of the camera's pixel height. For example, scale 2 by 1 with pixelHeight
	/// 1080 gives 216 by 108, and a screen centre of (500, 300) puts the corner at (392, 246).
	/// </summary>
	public Rect GetRect(Transform trans){
	
		Vector3 _SnapCenter = Camera.main.WorldToScreenPoint(trans.position);
		float _SnapWidth = trans.localScale.x * Camera.main.pixelHeight * (0.10f);
		float _SnapHight = trans.localScale.y * Camera.main.pixelHeight * (0.10f);
		float rx = _SnapCenter.x - (_SnapWidth*0.5f); 
		float ry = _SnapCenter.y - (_SnapHight*0.5f);
		return new Rect(rx, ry, _SnapWidth, _SnapHight);
	}

	void DeativeBool(){
		LeftGreenClicked = false;
		LeftBlueClicked = false;
		LeftRedClicked = false;
		
		RightGreenClicked = false;
		RightBlueClicked = false;
		RightRedClicked = false;
	}
	/// <summary>
	/// Called through Invoke by name from Update, so renaming it breaks those strings.
	/// </summary>
	void FixedWireVocal1(){
		SoundManager._Instance.PlayVocalForceWithForce (FixeTheWireVocal1);
	}
	void FixedWireVocal2(){
		SoundManager._Instance.PlayVocalForceWithForce (FixeTheWireVocal2);
	}
	void Update () {

		// While the scanner is armed and the task is not yet marked complete, a left-button
		// release over a target opens its pop-up. The map rect is tested first, so where the two
		// rects overlap the map wins. A target whose task is already done is skipped.
		if(ScannerStatus && !_PlaneSimulatorHandlerScript.TaskCompletedFlag3)
		{
			if(InputX.GetMouseButtonUp(0))
			{
				Debug.Log("Stop Scanner");
				if(mapArea.Contains(InputX.mousePosition)  && !Scan1Task)
				{
					Debug.Log ("OnMapUp");
					IndicationMapScan.SetActive(false);
					OpenPopUpOfWire1 =true;
					PopUpWire1.SetActive(true);
					_PlaneSimulatorHandlerScript.Instance.darkBG.SetActive(true);
					PRIDALIN.Animation2D.DoAnimate(Panel.transform,PanelStopPos, Animation2D.AnimationMode.Position, false, 0.1F, ac,0.8f,Vector3.one);
					Invoke("FixedWireVocal1",0.8f);

					P1Spark [0].Play();
					P1Spark [1].Play();
					P1Spark [2].Play();
					P1Spark [3].Play();
					P1Spark [4].Play();
					P1Spark [5].Play();
					
				}
				else if(meterArea.Contains(InputX.mousePosition)  && !Scan2Task)
				{
					Debug.Log ("OnSpedoMeterUp");
					IndicationMeterScan.SetActive(false);
					OpenPopUpOfWire2 =true;
					PopUpWire2.SetActive(true);
					panelMain.SetActive(true);
					_PlaneSimulatorHandlerScript.Instance.darkBG.SetActive(true);
					PRIDALIN.Animation2D.DoAnimate(PopUpWire2.transform,PanelStopPos, Animation2D.AnimationMode.Position, false, 0.1F, ac,0.8f,Vector3.one);

					Invoke("FixedWireVocal2",0.8f);

					P2Spark [0].Play();
					P2Spark [1].Play();
					P2Spark [2].Play();
					P2Spark [3].Play();
					P2Spark [4].Play();
					P2Spark [5].Play();
				}
				// Disarms on any release, whether or not a target was hit, so the scanner button
				// must be pressed again for the other target.
				ScannerStatus = false;
			}
		}

		else if(OpenPopUpOfWire1)
		{
			
			// Because this branch is an else of the scanner check, pop-up 1 input is ignored while
			// the scanner is armed.
			if(InputX.GetMouseButtonDown(0)) {
				RaycastHit hit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(InputX.mousePosition), out hit))
				{
					// A press selects one wire end by collider name, replacing any earlier
					// selection and marking that end as seen.
					if(hit.collider.name == "LeftWireBlue")
					{
						DeativeBool();LeftBlueClicked = true;LBlue = true;

				
					}
					else if(hit.collider.name == "LeftWireGreen")
					{
						DeativeBool();LeftGreenClicked = true;LGreen = true;

					}
					else if(hit.collider.name == "LeftWireRed"){

						DeativeBool();LeftRedClicked = true;LRed = true;
					}
					else if(hit.collider.name == "RightWireGreen")
					{
						DeativeBool();RightGreenClicked = true;RGreen = true;
					
					}
					else if(hit.collider.name == "RightWireRed")
					{
						DeativeBool();RightRedClicked = true;RRed = true;
					}
					else if(hit.collider.name == "RightWireBlue")
					{
						DeativeBool();RightBlueClicked = true;RBlue = true;

					}
				}
			}
			if(InputX.GetMouseButtonUp(0)) {
				RaycastHit hit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(InputX.mousePosition), out hit))
				{
					// A release over a middle switch first checks whether both ends of that colour
					// have been seen and not yet joined, which shows the screw and adds 2. Then,
					// whatever that outcome, the currently selected end of that colour is swapped
					// for its long version. Selecting the second end and releasing over the switch
					// therefore both extends it and completes the pair in one release.
					if(hit.collider.name == "MiddelSwitchR")
					{
					if(LRed &&RRed && !RedJoint)
						{
							SwitchSkrew[0].SetActive(true);
							wireCount = wireCount + 2;

							RedJoint = true;
						}


						if(LeftRedClicked)
						{
							LeftRed.SetActive(false);
							LeftRedLong.SetActive (true);
							SoundManager._Instance.PlayingFxSoundsWithForce(WireJointSound);
							P1Spark [4].Stop ();
							
						}
						else if(RightRedClicked)
						{
							RightRed.SetActive(false);
							RightRedLong.SetActive (true);
							SoundManager._Instance.PlayingFxSoundsWithForce(WireJointSound);
							P1Spark [5].Stop ();
							
						}

					}
					else if(hit.collider.name == "MiddelSwitchB")
					{
						if(LBlue &&RBlue && !BlueJoint)
						{
							SwitchSkrew[1].SetActive(true);
							wireCount = wireCount + 2;

							BlueJoint = true;
						}

						if(LeftBlueClicked)
						{
							LeftBlue.SetActive(false);
							LeftBlueLong.SetActive (true);
							SoundManager._Instance.PlayingFxSoundsWithForce(WireJointSound);
							P1Spark [0].Stop ();
							
						}
						else if(RightBlueClicked)
						{
							RightBlue.SetActive(false);
							RightBlueLong.SetActive (true);
							SoundManager._Instance.PlayingFxSoundsWithForce(WireJointSound);
							P1Spark [1].Stop ();
							
						}
						
					}
					else if(hit.collider.name == "MiddelSwitchG")
					{
						if(LGreen &&RGreen && !GreenJoint)
						{
							SwitchSkrew[2].SetActive(true);
							wireCount = wireCount + 2;

							GreenJoint = true;
						}
						if(LeftGreenClicked)
						{
							LeftGreen.SetActive(false);
							LeftGreenLong.SetActive (true);
							SoundManager._Instance.PlayingFxSoundsWithForce(WireJointSound);
							P1Spark [2].Stop ();
							
						}
						else if(RightGreenClicked)
						{
							RightGreen.SetActive(false);
							RightGreenLong.SetActive (true);
							SoundManager._Instance.PlayingFxSoundsWithForce(WireJointSound);
							P1Spark [3].Stop ();
							
						}
					
					}
					

				}

				// Checked after every release, hit or not; at 6 the map task is marked done, the
				// blur is removed and the panel is animated back to PanelStartPos.
				if(!Scan1Task)
				{
					if(wireCount == 6)
					{
						
						
						Scan1Task = true;
						blurMap.SetActive(false);
						
						IndicationMapScan.SetActive(false);
						PRIDALIN.Animation2D.DoAnimate(Panel.transform,PanelStartPos, Animation2D.AnimationMode.Position, false, 0.1F, ac,0.8f,Vector3.one);
						// Random.Range with ints excludes the upper bound, so the index is 0 to
						// 16.
						SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[Random.Range(0,17)]);
					}
				}
				
				
			}
			
		}

		// Not chained to the branches above, so pop-up 2 input is read even while the scanner is
		// armed or pop-up 1 is open.
		if(OpenPopUpOfWire2)
		{
			
			
			// In pop-up 2 a press can select only a left end; names are compared with the assigned
			// GameObjects rather than fixed strings.
			if(InputX.GetMouseButtonDown(0)) {
				RaycastHit hit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(InputX.mousePosition), out hit))
				{
					if(hit.collider.name == LeftWireBlue.name)
					{
						DeativeBool();LeftBlueClicked = true;Debug.Log("LeftBlueClicked");
					}
					else if(hit.collider.name == LeftWireGreen.name)
					{
						DeativeBool();LeftGreenClicked = true;Debug.Log("LeftGreenClicked");
					}
					else if(hit.collider.name == LeftWireRed.name){
						
						DeativeBool();LeftRedClicked = true;Debug.Log("LeftRedClicked");
					}
					
					
					
				}
			}
			if(InputX.GetMouseButtonUp(0)) {
				RaycastHit hit;
				if (Physics.Raycast(Camera.main.ScreenPointToRay(InputX.mousePosition), out hit))
				{
					// Releasing over the right end of the selected colour joins it: both halves
					// are hidden, the full wire is shown and wireCount2 rises by 1.
					if(hit.collider.name == RightWireGreen.name)
					{
						if(LeftGreenClicked)
						{
							Debug.Log ("RightGreenUp");
							LeftWireGreen.SetActive(false);
							RightWireGreen.SetActive(false);
							GreenFullWire.SetActive(true);
							SoundManager._Instance.PlayingFxSoundsWithForce(WireJointSound);
							P2Spark [2].Stop ();
							P2Spark [3].Stop ();
							wireCount2++;
						}
					}
					else if(hit.collider.name == RightWireRed.name)
					{
						if(LeftRedClicked)
						{
							Debug.Log ("RightRedUp");
							LeftWireRed.SetActive(false);
							RightWireRed.SetActive(false);
							RedFullWire.SetActive(true);
							SoundManager._Instance.PlayingFxSoundsWithForce(WireJointSound);
							P2Spark [0].Stop ();
							P2Spark [1].Stop ();
							wireCount2++;
						}
					}
					else if(hit.collider.name == RightWireBlue.name)
					{
						if(LeftBlueClicked)
						{
							Debug.Log ("RightBlueUp");
							LeftWireBlue.SetActive(false);
							RightWireBlue.SetActive(false);
							BlueFullWire.SetActive(true);
							SoundManager._Instance.PlayingFxSoundsWithForce(WireJointSound);
							P2Spark [4].Stop ();
							P2Spark [5].Stop ();
							wireCount2++;
						}
					}
				}
				if(!Scan2Task)
				{
					
					// At 3 the pop-up is animated out, the dark background and bulk are hidden and
					// the meter task is marked done.
					if(wireCount2 == 3)
					{
						
						PRIDALIN.Animation2D.DoAnimate(PopUpWire2.transform,PanelStartPos, Animation2D.AnimationMode.Position, false, 0.1F, ac,0.8f,Vector3.one);
						_PlaneSimulatorHandlerScript.Instance.darkBG.SetActive(false);
						bulk.SetActive(false);
						
						
						Scan2Task = true;
						IndicationMeterScan.SetActive(false);
						
					}
				}
				
				
			}
			
		}
		// Raised once, when both static tasks are set; after that the scanner branch above no
		// longer runs.
		if(Scan1Task && Scan2Task && !_PlaneSimulatorHandlerScript.TaskCompletedFlag3)
		{
			_PlaneSimulatorHandlerScript.TaskCompletedFlag3 = true;
			Debug.Log ("Task3 Completed");
		}
	}


	void OnDisable(){

	}


	/// <summary>
	/// Shows the indicator for each target not yet finished and arms the scanner, which Update
	/// disarms on the next release.
	/// </summary>
	public void Button_Scanner(){
		Debug.Log ("Scanner Button Clicked");
		if(!Scan1Task)
		{
			IndicationMapScan.SetActive(true);
		}

		if(!Scan2Task)
		{
			IndicationMeterScan.SetActive(true);
		}
		
		ScannerStatus = true;
	}

	/// <summary>
	/// Shows the same indicators on press; Button_ScannerMouseUp hides both on release, so they
	/// show only while the scanner button is held.
	/// </summary>
	public void Button_ScannerMouseDown(){

		if(!Scan1Task)
		{
			IndicationMapScan.SetActive(true);
		}

		if(!Scan2Task)
		{
			IndicationMeterScan.SetActive(true);
		}
		
	}
	public void Button_ScannerMouseUp(){
		IndicationMeterScan.SetActive(false);
		IndicationMapScan.SetActive(false);
	}
	/// <summary>
	/// Only logs a message; the screwdriver does nothing else in the minigame.
	/// </summary>
	public void Button_Screwdriver(){
		Debug.Log("Screw Driver Butoon clicked");
		
	}
}
