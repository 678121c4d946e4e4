/*
 * Runs a cargo-matching round: six distinct item numbers from 0 to 16 are drawn and shown on six
 * cargo slots, and the player drags matching items from three boxes into two loading zones. Start
 * brings the planes and boxes in from the right and registers the draggable items. The drag events
 * set itemId and flags, which Update reads each frame to snap a correct item into its slot while
 * it is still held; CheckOnDragEnded sends misplaced items home on release. Once six ticks are
 * counted, LeftMoveOnCompletion flies the loaded planes left and schedules ResetAll. ResetAll
 * returns the items, starts a fresh draw, and either begins a second round or records progress and
 * loads the level selection scene. The flags doAnimateCall, resetFlag, RandomGeneration, DragFlag
 * and SelectedFlag gate these steps.
 */
using UnityEngine;
using System;

public class CargoSortingScript : MonoBehaviour {

	/// <summary>
	/// Item objects indexed by itemId, 0 to 16; the same index selects the home marker in
	/// BoxItemPos and the texture in TextureNo.
	/// </summary>
	public GameObject[] BoxItem;
	/// <summary>
	/// Six slot objects whose texture shows the item drawn into the matching CargoSelectedItem
	/// entry.
	/// </summary>
	public GameObject[] CargoItem;
	
	/// <summary>
	/// Number of picks stored so far in the current draw; RandomGenerateItem returns it to 0 once
	/// it reaches 6.
	/// </summary>
	public int count;
	/// <summary>
	/// Home markers, one per item index; misplaced and reset items are moved back onto them.
	/// </summary>
	public GameObject[] BoxItemPos;

	/// <summary>
	/// Start overwrites these three with fixed values, so values set in the inspector do not
	/// survive. Planes and boxes start at x 16, stop at the origin and leave towards x -16.
	/// </summary>
	public Vector3 planeStopPos;
	public Vector3 planeRightPos;
	public Vector3 planeLeftPos;

	public GameObject[] draggables;
	
	public Camera fromCamera;

	/// <summary>
	/// Allows the departure in LeftMoveOnCompletion. It is cleared when a departure starts and set
	/// again by Update only after both planes are back at planeStopPos with no reset pending.
	/// </summary>
	public bool doAnimateCall=true;
	
	public PRIDALIN.PRIDALINAnimationCurve curve;

	public Vector3 ButtonStopPos;
	public Vector3 ButtonStartPos;

	public Texture2D[] TextureNo;

	/// <summary>
	/// Six ticks, one per cargo slot, shown as each slot is filled.
	/// </summary>
	public GameObject[] tickMark;
	
	public string ItemName;

	/// <summary>
	/// The six drawn item numbers, all distinct. Entries 0 to 2 belong to the left zone and plane1,
	/// and entries 3 to 5 to the right zone and plane2.
	/// </summary>
	public int[] CargoSelectedItem;
	public int itemId;

	/// <summary>
	/// While true, RandomGenerateItem tries one candidate per frame until six picks are stored.
	/// </summary>
	public bool RandomGeneration;
	public int randNo;
	/// <summary>
	/// Scan index used by RandomGenerateItem while checking a candidate against earlier picks.
	/// </summary>
	public int j;

	/// <summary>
	/// Counts correct placements in the current round; reaching 6 triggers the departure.
	/// </summary>
	public int tickCount=0;

	public Transform sound;

	public GameObject box1;
	public GameObject box2;
	public GameObject box3;

	public GameObject plane1;
	public GameObject plane2;

	public bool nextRound;

    public  Vector3 Cargo1ItemPos1;
    public  Vector3 Cargo1ItemPos2;
    public  Vector3 Cargo1ItemPos3;

    public  Vector3 Cargo2ItemPos1;
    public  Vector3 Cargo2ItemPos2;
    public  Vector3 Cargo2ItemPos3;

	public Vector3 ItemOriginalScale;
	public Vector3 ItemSelectedScale;

	/// <summary>
	/// Set when the latest candidate equals an earlier pick, which discards that candidate for the
	/// frame.
	/// </summary>
	public bool duplicate=false;

	/// <summary>
	/// True from departure until ResetAll runs, which stops Update from re-arming doAnimateCall
	/// while the planes are away.
	/// </summary>
	public bool resetFlag=false;

	/// <summary>
	/// Start sets this to 1 and each ResetAll advances it; the level ends at the reset that finds
	/// it at 2.
	/// </summary>
	public int RepeatCount;

	/// <summary>
	/// Index 0 plays at each placed item and index 1 at the end of a round.
	/// </summary>
	public ParticleSystem[] particleCompletion;

    //AudioClips
    public AudioClip TapDropSound;
    public AudioClip letsPutCargo;
	public AudioClip completedTheLevel;
    public AudioClip beCarefulArranging;
	public AudioClip goodGoing;
	public AudioClip[] wrongOnes;
	public AudioClip placeCargoAsPerIndication;
	public AudioClip planeComingSound;
	public AudioClip planeGoingSound;
	public AudioClip boxFx;

	private void particlePlay(int index,Vector3 pos)
    {
		particleCompletion[index].Play();
		particleCompletion[index].transform.position = pos;

    }

	private void BoxSound()
	{
		SoundManager._Instance.PlayingFxSoundsWithForce (boxFx);
	}

	void Start() {
        
        SoundManager._Instance.PlayVocalForceWithForce(letsPutCargo);
		// The planes and the three boxes are all parked at planeRightPos before being animated to
		// the middle.
		planeStopPos   	  = new Vector3(0,0,0);
		planeRightPos  	  = new Vector3(16,0,0);
		planeLeftPos       =  new Vector3(-16,0,0);
		ButtonStartPos	  = new Vector3(5.99f,6,-6);
		ButtonStopPos  	  = new Vector3(5.99f,3.881f,-6);

        // Slot positions inside the two loading zones. Every one lies within the x and y bounds
        // tested by CompareSelectedItemsWithCargoItem and CheckOnDragEnded, so a snapped item
        // stays inside its zone.
        Cargo1ItemPos1 = new Vector3(-5.8f, 0.33f, -3.5f);
        Cargo1ItemPos2 = new Vector3(-4.7f,  0.7f, -3.5f);
        Cargo1ItemPos3 = new Vector3(-3.8f, 0.33f, -3.5f);

        Cargo2ItemPos1 = new Vector3(0.54f, 0.33f, -3.5f);
        Cargo2ItemPos2 = new Vector3(1.7f,  0.7f,  -3.5f);
        Cargo2ItemPos3 = new Vector3(2.7f, 0.33f, -3.5f);

		// Items shrink from 1.65 to 1.2 when placed in a slot, and ResetAll restores 1.65.
		ItemOriginalScale = new Vector3(1.65f,1.65f,1);
		ItemSelectedScale = new Vector3(1.2f,1.2f,1);

		RandomGeneration  = true;
		// The hint stays hidden until the first drag starts.
		Indicator.SetActive(false);
		IndicatorFlag = true;
		ItemName="";
		count=0;

		tickCount=0;
		
		duplicate =false;

		resetFlag =false;

		DragFlag=false;
		SelectedFlag=false;

		plane1.transform.position=planeRightPos;
		plane2.transform.position=planeRightPos;
		
		box1.transform.position=planeRightPos;
		box2.transform.position=planeRightPos;
		box3.transform.position=planeRightPos;


		for(int i=0;i<tickMark.Length;i++)
		{
			tickMark[i].SetActive(false);
		}

		// Both planes, and then the three boxes, are sent to the origin with different timing
		// arguments: 0.1 and 1.0 for the planes, and 4, 4.5 and 5 for the boxes.
		PRIDALIN.Animation2D.DoAnimate(plane1.transform, planeStopPos, PRIDALIN.Animation2D.AnimationMode.Position, false, 0.1f, curve, 4, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate(plane2.transform, planeStopPos, PRIDALIN.Animation2D.AnimationMode.Position, false, 1.0f, curve, 4, Vector3.one);
		SoundManager._Instance.PlayExtraSounds (planeComingSound);
		//Do Animate planes to start
		Invoke("EnableWheels",0);
		
		PRIDALIN.Animation2D.DoAnimate (box1.transform, new Vector3(0,0,0), PRIDALIN.Animation2D.AnimationMode.Position, false, 4f, curve, 2, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate (box2.transform, new Vector3(0,0,0), PRIDALIN.Animation2D.AnimationMode.Position, false, 4.5f, curve, 2, Vector3.one);
		PRIDALIN.Animation2D.DoAnimate (box3.transform, new Vector3(0,0,0), PRIDALIN.Animation2D.AnimationMode.Position, false, 5f, curve, 2, Vector3.one);
		// Box sounds play at 5, 5.5 and 6.5 seconds, the voice prompt at 6 and the wheel stop at
		// 4.5, all counted from Start.
		Invoke ("BoxSound", 5f);
		Invoke ("BoxSound", 5.5f);
		Invoke ("BoxSound", 6.5f);
		Invoke ("PlanesCame",6f);               
		Invoke ("DisableWheels",4.5f);


		// The first round counts as round 1; ResetAll uses this count to decide when the level
		// ends.
		RepeatCount=1;


		//Setting Draging Area 
		PRIDALIN.PRIDALINDrag2DConfig config = new PRIDALIN.PRIDALINDrag2DConfig();
		// The drag system is a shared instance, so its config and list are replaced here. The list
		// is cleared before every entry of draggables is added, so no earlier entries remain.
		config.camera = fromCamera;
		// The offset evaluates to (1, 1, -5).
		config.offset = Vector3.zero + new Vector3(1f,1f,-5);
		config.smoothLerp = true;
		config.lerpSpeed = 10;
		PRIDALIN.PRIDALINDrag2D.Instance.SetConfig(config);
		PRIDALIN.PRIDALINDrag2D.Instance.ClearDraggableList();
		for (int i = 0; i < draggables.Length; i++)
		{
			PRIDALIN.PRIDALINDrag2D.Instance.AddToDraggable(draggables[i]);
		}

		// The sound icon material matches the SoundManager state at the time the scene opens.
		if(!(SoundManager._Instance.SoundON))
		{
			sound.GetComponent<Renderer> ().material = SoundOffMat;	
		}
		else
		{
			
			sound.GetComponent<Renderer> ().material = SoundOnMat;
		}

    }
	
	void PlanesCame()
    {
		

		SoundManager._Instance.PlayVocalForceWithForce (beCarefulArranging);
    }

    
    /// <summary>
    /// Subscribes to the shared drag events; OnDisable removes the same handlers, so a disabled or
    /// destroyed script receives no further callbacks.
    /// </summary>
    void OnEnable()
	{
		PRIDALIN.PRIDALINDrag2D.Instance.onDragStarted += OnDragStarted;
		PRIDALIN.PRIDALINDrag2D.Instance.onDragEnded += OnDragEnded;
	}

	void OnDisable()
	{
		PRIDALIN.PRIDALINDrag2D.Instance.onDragStarted -= OnDragStarted;
		PRIDALIN.PRIDALINDrag2D.Instance.onDragEnded -= OnDragEnded;
	}

    /// <summary>
    /// Marks a drag as in progress for Update, hides the settings buttons while dragging, and maps
    /// the grabbed object's name to itemId. SelectedFlag is raised at every drag start so one snap
    /// can happen before release.
    /// </summary>
    private void OnDragStarted(GameObject o)
    {
		SoundManager._Instance.Button_AudioSource.Play ();


		DragFlag=true;
		SelectedFlag=true;
		settingBtns.SetActive(false);

		// The hint and its voice prompt repeat on each drag until the first correct placement
		// clears IndicatorFlag.
		if(IndicatorFlag)
        {
			Indicator.SetActive(true);
			SoundManager._Instance.PlayVocalForceWithForce(placeCargoAsPerIndication);
        }

		// Names _BoxItem1 to _BoxItem17 map to itemId 0 to 16; for example, _BoxItem9 gives 8. Any
		// other name leaves itemId at the value from the previous drag.
		ItemName = o.gameObject.name;
		if (ItemName == "_BoxItem1") {
			itemId = 0;
		} 
		else if (ItemName == "_BoxItem2") {
			itemId = 1;
		} 
		else if (ItemName == "_BoxItem3") {
			itemId = 2;
		}
		else if (ItemName == "_BoxItem4") {
			itemId = 3;
		} 
		else if (ItemName == "_BoxItem5") {
			itemId = 4;
		} 
		else if (ItemName == "_BoxItem6") {
			itemId = 5;
		}
		else if (ItemName == "_BoxItem7") {
			itemId = 6;
		}
		else if (ItemName == "_BoxItem8") {
			itemId = 7;
		} 
		else if (ItemName == "_BoxItem9") {
			itemId = 8;
		} 
		else if (ItemName == "_BoxItem10") {
			itemId = 9;
		}
		else if (ItemName == "_BoxItem11") {
			itemId = 10;
		}
		else if (ItemName == "_BoxItem12") {
			itemId = 11;
		} 
		else if (ItemName == "_BoxItem13") {
			itemId = 12;
		} 
		else if (ItemName == "_BoxItem14") {
			itemId = 13;
		}
		else if (ItemName == "_BoxItem15") {
			itemId = 14;
		} 
		else if (ItemName == "_BoxItem16") {
			itemId = 15;
		}
		else if (ItemName == "_BoxItem17") {
			itemId = 16;
		}
		
	}
    
    /// <summary>
    /// Restores the settings buttons and stops the per-frame slot checks before validating where
    /// the item was dropped.
    /// </summary>
    private void OnDragEnded(GameObject o)
    {
		
		settingBtns.SetActive(true);
		DragFlag=false;
        SoundManager._Instance.PlayingFxSoundsWithForce(TapDropSound);
        CheckOnDragEnded();
    }

	/// <summary>
	/// Each frame, Escape leaves to level selection, a pending draw tries one candidate, a held
	/// item is tested against the slots, and the departure check runs.
	/// </summary>
	void Update()
	{
		if (PRIDALIN.InputX.GetKeyUp(KeyCode.Escape))
		{
                    Action_LevelBtn();
			
		}


		// Does nothing once six picks are stored and RandomGeneration is false.
		RandomGenerateItem();

		// Checking during the drag, and not only on release, lets a correct item snap into its
		// slot as soon as it enters the zone.
		if (DragFlag) {
			CompareSelectedItemsWithCargoItem ();
		}
		
		LeftMoveOnCompletion ();

   
        // Exact vector equality. This only becomes true if the animation ends precisely on
        // planeStopPos. While resetFlag is set the planes are still leaving, so this waits for
        // ResetAll.
        if( plane1.transform.position==planeStopPos &&   plane2.transform.position==planeStopPos && !doAnimateCall && !resetFlag)
        {
            doAnimateCall = true;
        }
    }

	/// <summary>
	/// Invoked 7.5 seconds after a departure. It still sees the picks of the round just played,
	/// because the new draw only starts in a later Update after RandomGeneration is set here.
	/// </summary>
	private void ResetAll()
	{
		SoundManager._Instance.PlayExtraSounds (planeComingSound);

		if (resetFlag) {
			// Item numbers 0 to 4 go under box1, 5 to 11 under box2 and 12 to 16 under box3. This
			// undoes the plane parenting set at departure.
			for (int i = 0; i < 6; i++) {
			
				if (CargoSelectedItem [i] == 0 || CargoSelectedItem [i] == 1 || CargoSelectedItem [i] == 2 || CargoSelectedItem [i] == 3 || CargoSelectedItem [i] == 4) {
					BoxItem [CargoSelectedItem [i]].transform.parent = box1.transform;
				} else if (CargoSelectedItem [i] == 5 || CargoSelectedItem [i] == 6 || CargoSelectedItem [i] == 7 || CargoSelectedItem [i] == 8 || CargoSelectedItem [i] == 9 || CargoSelectedItem [i] == 10 || CargoSelectedItem [i] == 11) {
					BoxItem [CargoSelectedItem [i]].transform.parent = box2.transform;
				} else if (CargoSelectedItem [i] == 12 || CargoSelectedItem [i] == 13 || CargoSelectedItem [i] == 14 || CargoSelectedItem [i] == 15 || CargoSelectedItem [i] == 16) {
					BoxItem [CargoSelectedItem [i]].transform.parent = box3.transform;
				}
	
			}

			// Re-enables the colliders of the first 17 draggables, which the departure turned off.
			for (int i = 0; i < 17; i++) {
				draggables [i].GetComponent<Collider> ().enabled = true;
			}

			tickCount = 0;
			tickMark [0].SetActive (false);
			tickMark [1].SetActive (false);
			tickMark [2].SetActive (false);
			tickMark [3].SetActive (false);
			tickMark [4].SetActive (false);
			tickMark [5].SetActive (false);
		
			// Lets RandomGenerateItem draw six new picks from the next frame.
			RandomGeneration = true;
		
			// Each previous pick is put back on its home marker at full size with its collider on,
			// reversing what a correct placement did.
			BoxItem [CargoSelectedItem [0]].transform.position = BoxItemPos [CargoSelectedItem [0]].transform.position;
			BoxItem [CargoSelectedItem [1]].transform.position = BoxItemPos [CargoSelectedItem [1]].transform.position;
			BoxItem [CargoSelectedItem [2]].transform.position = BoxItemPos [CargoSelectedItem [2]].transform.position;
			BoxItem [CargoSelectedItem [3]].transform.position = BoxItemPos [CargoSelectedItem [3]].transform.position;
			BoxItem [CargoSelectedItem [4]].transform.position = BoxItemPos [CargoSelectedItem [4]].transform.position;
			BoxItem [CargoSelectedItem [5]].transform.position = BoxItemPos [CargoSelectedItem [5]].transform.position;

			BoxItem [CargoSelectedItem [0]].transform.localScale = ItemOriginalScale;
			BoxItem [CargoSelectedItem [1]].transform.localScale = ItemOriginalScale;
			BoxItem [CargoSelectedItem [2]].transform.localScale = ItemOriginalScale;
			BoxItem [CargoSelectedItem [3]].transform.localScale = ItemOriginalScale;
			BoxItem [CargoSelectedItem [4]].transform.localScale = ItemOriginalScale;
			BoxItem [CargoSelectedItem [5]].transform.localScale = ItemOriginalScale;

			BoxItem [CargoSelectedItem [0]].gameObject.GetComponent<BoxCollider> ().enabled = true;
			BoxItem [CargoSelectedItem [1]].gameObject.GetComponent<BoxCollider> ().enabled = true;
			BoxItem [CargoSelectedItem [2]].gameObject.GetComponent<BoxCollider> ().enabled = true;
			BoxItem [CargoSelectedItem [3]].gameObject.GetComponent<BoxCollider> ().enabled = true;
			BoxItem [CargoSelectedItem [4]].gameObject.GetComponent<BoxCollider> ().enabled = true;
			BoxItem [CargoSelectedItem [5]].gameObject.GetComponent<BoxCollider> ().enabled = true;
		
			// Planes and boxes jump back to the right edge; the items, now children of the boxes,
			// move with them.
			plane1.transform.position = planeRightPos;
			plane2.transform.position = planeRightPos;
		
			box1.transform.position = planeRightPos;
			box2.transform.position = planeRightPos;
			box3.transform.position = planeRightPos;

			Debug.Log (RepeatCount);

			// With RepeatCount at 1, this branch replays the arrival sequence and advances the
			// count to 2. The next call finds 2, ends the level and advances it to 3. At 3 neither
			// branch runs, and only the resets above take effect.
			if (RepeatCount < 2) {
		
				Invoke ("EnableWheels", 0.1f);
				PRIDALIN.Animation2D.DoAnimate (plane1.transform, planeStopPos, PRIDALIN.Animation2D.AnimationMode.Position, false, 0.1f, curve, 4, Vector3.one);
				PRIDALIN.Animation2D.DoAnimate (plane2.transform, planeStopPos, PRIDALIN.Animation2D.AnimationMode.Position, false, 1f, curve, 4, Vector3.one);
		
				PRIDALIN.Animation2D.DoAnimate (box1.transform, new Vector3 (0, 0, 0), PRIDALIN.Animation2D.AnimationMode.Position, false, 4f, curve, 2, Vector3.one);
				PRIDALIN.Animation2D.DoAnimate (box2.transform, new Vector3 (0, 0, 0), PRIDALIN.Animation2D.AnimationMode.Position, false, 4.5f, curve, 2, Vector3.one);
				PRIDALIN.Animation2D.DoAnimate (box3.transform, new Vector3 (0, 0, 0), PRIDALIN.Animation2D.AnimationMode.Position, false, 5f, curve, 2, Vector3.one);
				Invoke ("BoxSound", 5f);
				Invoke ("BoxSound", 5.5f);
				Invoke ("BoxSound", 6.5f);


				particlePlay (1, new Vector3 (0, 0, -5));
                SoundManager._Instance.PlayVocalForceWithForce(goodGoing);
                // Range(0, 4) yields 0 to 3, so at least four clips are needed in particles.
                SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);

				Invoke ("DisableWheels", 4.5f);
				RepeatCount += 1;
			} else if (RepeatCount == 2) {

				particlePlay (1, new Vector3 (0, 0, -5));
				SoundManager._Instance.PlayVocalForceWithForce (completedTheLevel);
				SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);
				RepeatCount += 1;
				// Only raises the saved LevelPlayed to 3. A stored value of 3 or more, or a read
				// that returns false, leaves both the saved value and ScrollId as they were.
				if (PRIDALIN.PlayerPrefsX.GetInt ("LevelPlayed", out levelPlayed) && levelPlayed < 3) {
					PRIDALIN.PlayerPrefsX.SetInt ("LevelPlayed", 3);
					LevelScreenScript.ScrollId = 3;
					PRIDALIN.PlayerPrefsX.Save ();
				}

				// The scene change happens 3 seconds after the completion voice and effects start.
				Invoke ("GoToLevelScreen", 3f);
			}
			// Cleared last so that Update can re-arm doAnimateCall once the planes reach
			// planeStopPos again.
			resetFlag = false;
		}

	}

	private void GoToLevelScreen()
	{
		Application.LoadLevel ("LevelSelection");
	}


	/// <summary>
	/// Draws one candidate per frame with Range(0, 17), which gives 0 to 16, and keeps it only if
	/// no earlier pick equals it. For example, with picks 4 and 9 stored, a candidate of 4 sets
	/// duplicate and is dropped. A later frame that draws 12 stores it as pick 2 and sets that
	/// slot's texture.
	/// </summary>
	private void RandomGenerateItem()
	{
		if (count < 6 && RandomGeneration) {

			// The first pick has nothing to compare against, so it is stored directly.
			if (count == 0) {
				randNo = UnityEngine.Random.Range (0, 17);
				CargoSelectedItem [count] = randNo;
				CargoItem [count].GetComponent<Renderer> ().material.mainTexture = TextureNo [CargoSelectedItem[count]];
				Debug.Log ("Count : " + count);
				count++;
				j = 0;
			} else {
				randNo = UnityEngine.Random.Range (0, 17);
				j=0;
				// Scans picks 0 to count-1; a match stops the scan at once.
				while (j < count) {
					if (CargoSelectedItem[j] != randNo) {
						duplicate = false;
						j = j + 1;
					}
					else
					{
						duplicate=true;
						j=0;
						break;
					}

				}
				if(!duplicate)
				{
				
					Debug.Log ("Count : " + count + "j : "+ j );

					CargoSelectedItem [count] = randNo;
					CargoItem [count].GetComponent<Renderer> ().material.mainTexture = TextureNo [CargoSelectedItem [count]];
					count++;
				}

			}


			// With six picks stored, drawing stops and count returns to 0 for the next round's
			// draw.
			if (count == 6) {
				RandomGeneration = false;
				count = 0;
			}
		}
	}
    

    /// <summary>
    /// Runs every frame but acts only when all six slots are ticked and doAnimateCall allows it, so
    /// the departure starts once per round.
    /// </summary>
    private void LeftMoveOnCompletion() {


        if(tickCount==6 && doAnimateCall)
        {
		
			// Turns off every draggable collider while the planes leave.
			for (int i = 0; i < 17; i++) {
				draggables [i].GetComponent<Collider> ().enabled = false;
			}


			//planes and Boxes Animate to left
		
			Invoke ("EnableWheels", 0.1f);
		
		 PRIDALIN.Animation2D.DoAnimate (plane1.transform, planeLeftPos, PRIDALIN.Animation2D.AnimationMode.Position, false, 0.1f, curve, 4, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate (plane2.transform, planeLeftPos, PRIDALIN.Animation2D.AnimationMode.Position, false, 1f, curve, 4, Vector3.one);
		
			PRIDALIN.Animation2D.DoAnimate (box1.transform, planeLeftPos, PRIDALIN.Animation2D.AnimationMode.Position, false, 4f, curve, 2, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate (box2.transform, planeLeftPos, PRIDALIN.Animation2D.AnimationMode.Position, false, 4.5f, curve, 2, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate (box3.transform, planeLeftPos, PRIDALIN.Animation2D.AnimationMode.Position, false, 5f, curve, 2, Vector3.one);
		
			SoundManager._Instance.PlayExtraSounds (planeGoingSound);

			// Parenting the placed items to the planes makes them leave with the planes; ResetAll
			// moves them back under the boxes.
			BoxItem [CargoSelectedItem [0]].transform.parent = plane1.transform;
			BoxItem [CargoSelectedItem [1]].transform.parent = plane1.transform;
			BoxItem [CargoSelectedItem [2]].transform.parent = plane1.transform;
			BoxItem [CargoSelectedItem [3]].transform.parent = plane2.transform;
			BoxItem [CargoSelectedItem [4]].transform.parent = plane2.transform;
			BoxItem [CargoSelectedItem [5]].transform.parent = plane2.transform;

			// tickCount stays at 6 until ResetAll clears it, so clearing doAnimateCall here is
			// what stops later frames from starting the departure again.
			resetFlag = true;
			Invoke ("ResetAll", 7.5f);
           
            doAnimateCall=false;
        
        }
    }

	/// <summary>
	/// Runs on release. The left zone is x -6 to -3.5 and the right zone x 0.23 to 3, both with y
	/// -0.25 to 0.8. An item in the left zone must be pick 0, 1 or 2, and one in the right zone
	/// pick 3, 4 or 5. If not, or if it lands outside both zones, a wrong-answer voice plays and
	/// the item returns home. A correct item is left alone because it was already snapped during
	/// the drag.
	/// </summary>
	private void CheckOnDragEnded()
	{
		if ((BoxItem[itemId].transform.position.x <= -3.5f) && BoxItem[itemId].transform.position.x >= -6f  && BoxItem[itemId].transform.position.y >= -0.25f && BoxItem[itemId].transform.position.y <=0.8f ) {
		
			if(!(itemId == CargoSelectedItem[0] || itemId == CargoSelectedItem[1] || itemId == CargoSelectedItem[2]))
			{
				// Range(0, 4) picks one of wrongOnes 0 to 3, so that array needs at least four
				// clips.
				SoundManager._Instance.PlayVocalForceWithForce(wrongOnes[UnityEngine.Random.Range(0, 4)]);
				BoxItem [itemId].transform.position = BoxItemPos [itemId].transform.position;
			}
		


		} 
		else if ((BoxItem[itemId].transform.position.x <= 3f) && BoxItem[itemId].transform.position.x >= 0.23f  && BoxItem[itemId].transform.position.y >= -0.25f && BoxItem[itemId].transform.position.y <=0.8f ) {
			if(!(itemId==CargoSelectedItem[3] || itemId==CargoSelectedItem[4]|| itemId==CargoSelectedItem[5]))
			{
				SoundManager._Instance.PlayVocalForceWithForce(wrongOnes[UnityEngine.Random.Range(0, 4)]);
				BoxItem [itemId].transform.position = BoxItemPos [itemId].transform.position;
			}
		} 
		else {
            SoundManager._Instance.PlayVocalForceWithForce(wrongOnes[UnityEngine.Random.Range(0, 4)]);
			BoxItem [itemId].transform.position = BoxItemPos [itemId].transform.position;
		}
	}

    /// <summary>
    /// Called every frame during a drag. When the held item is inside a zone and equals one of that
    /// zone's three picks, it is snapped to the matching slot, shrunk, its collider disabled, its
    /// tick shown and the drag force-ended. The picks are distinct, so at most one branch can
    /// match, and clearing SelectedFlag stops a second count before release. For example, with
    /// picks 4, 9, 2, 11, 0 and 7, dragging item 9 into the left zone shows tickMark[1] and places
    /// it at Cargo1ItemPos2.
    /// </summary>
    private void CompareSelectedItemsWithCargoItem()
    {
        if ((BoxItem[itemId].transform.position.x <= -3.5f) && BoxItem[itemId].transform.position.x >= -6f && BoxItem[itemId].transform.position.y >= -0.25f && BoxItem[itemId].transform.position.y <= 0.8f) {
            Debug.Log("Correct Pos");
            if (itemId == CargoSelectedItem[0] && SelectedFlag) {
                tickMark[0].SetActive(true);
                Indicator.SetActive(false);
                IndicatorFlag = false;
                tickCount++;
				BoxItem [itemId].transform.position = Cargo1ItemPos1;
				BoxItem [itemId].transform.localScale = ItemSelectedScale;
				BoxItem [itemId].gameObject.GetComponent<BoxCollider> ().enabled = false;
	                SelectedFlag = false;
				PRIDALIN.PRIDALINDrag2D.Instance.ForceRemoveDragged();
				// The effect is offset by -3 on z from the slot position.
				particlePlay (0, Cargo1ItemPos1 + new Vector3(0,0,-3));
                // appreciationSounds is indexed 0 to 16 and particles 0 to 3.
                SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);

            } 
	    	else if (itemId == CargoSelectedItem[1] && SelectedFlag) {
                tickMark[1].SetActive(true);
                Indicator.SetActive(false);
                IndicatorFlag = false;
                tickCount++;
				BoxItem [itemId].transform.position = Cargo1ItemPos2;
				BoxItem [itemId].transform.localScale = ItemSelectedScale;
				BoxItem [itemId].gameObject.GetComponent<BoxCollider> ().enabled = false;
				SelectedFlag = false;
				PRIDALIN.PRIDALINDrag2D.Instance.ForceRemoveDragged();
			 	particlePlay (0, Cargo1ItemPos2 + new Vector3(0,0,-3));
                SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);
            }
            else if (itemId == CargoSelectedItem[2] && SelectedFlag) {
                tickMark[2].SetActive(true);
                Indicator.SetActive(false);
                IndicatorFlag = false;
                tickCount++;
				BoxItem [itemId].transform.position = Cargo1ItemPos3;
				BoxItem [itemId].transform.localScale = ItemSelectedScale;
				BoxItem [itemId].gameObject.GetComponent<BoxCollider> ().enabled = false;
			    SelectedFlag = false;
				PRIDALIN.PRIDALINDrag2D.Instance.ForceRemoveDragged();
				particlePlay (0, Cargo1ItemPos3 + new Vector3(0,0,-3));
				SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);
            }

        } 
    else if ((BoxItem[itemId].transform.position.x <= 3f) && BoxItem[itemId].transform.position.x >= 0.23f  && BoxItem[itemId].transform.position.y >= -0.25f && BoxItem[itemId].transform.position.y <=0.8f ) {
            Debug.Log("Correct Pos");
            if (itemId == CargoSelectedItem[3] && SelectedFlag) {
                tickMark[3].SetActive(true);
                Indicator.SetActive(false);
                IndicatorFlag = false;
                tickCount++;
				BoxItem [itemId].transform.position =  Cargo2ItemPos1;
				BoxItem [itemId].transform.localScale = ItemSelectedScale;
				BoxItem [itemId].gameObject.GetComponent<BoxCollider> ().enabled = false;
				SelectedFlag = false;
				PRIDALIN.PRIDALINDrag2D.Instance.ForceRemoveDragged();
				particlePlay (0, Cargo2ItemPos1 + new Vector3(0,0,-3));
                SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);
            }
            else if (itemId == CargoSelectedItem[4] && SelectedFlag) {
                tickMark[4].SetActive(true);
                Indicator.SetActive(false);
                IndicatorFlag = false;
                tickCount++;
				BoxItem [itemId].transform.position = Cargo2ItemPos2;
				BoxItem [itemId].transform.localScale = ItemSelectedScale;
				BoxItem [itemId].gameObject.GetComponent<BoxCollider> ().enabled = false;
				SelectedFlag = false;
				PRIDALIN.PRIDALINDrag2D.Instance.ForceRemoveDragged();
				particlePlay (0, Cargo2ItemPos2 + new Vector3(0,0,-3));
                SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);
            }
	    	else if (itemId == CargoSelectedItem[5] && SelectedFlag) {
                tickMark[5].SetActive(true);
                Indicator.SetActive(false);
                IndicatorFlag = false;
                tickCount++;
				BoxItem [itemId].transform.position = Cargo2ItemPos3;
				BoxItem [itemId].transform.localScale = ItemSelectedScale;
				BoxItem [itemId].gameObject.GetComponent<BoxCollider> ().enabled = false;
				SelectedFlag = false;
				PRIDALIN.PRIDALINDrag2D.Instance.ForceRemoveDragged();
				particlePlay (0, Cargo2ItemPos3 + new Vector3(0,0,-3));
                SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[UnityEngine.Random.Range(0, 17)]);
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles [UnityEngine.Random.Range (0, 4)]);
            }
        }
}




	/// <summary>
	/// Sets the _RotationSpeed shader value on both wheel materials to 500; DisableWheels sets it
	/// to 0.
	/// </summary>
	private void EnableWheels()
	{
		Wheel1.GetComponent<Renderer>().material.SetFloat("_RotationSpeed", 500);
		Wheel2.GetComponent<Renderer>().material.SetFloat("_RotationSpeed", 500);
			
	}
	
	private void DisableWheels()
	{
		Wheel1.GetComponent<Renderer>().material.SetFloat("_RotationSpeed", 0);
		Wheel2.GetComponent<Renderer>().material.SetFloat("_RotationSpeed", 0);
			
	}


	public GameObject settingBtns;
	public Transform[] settingPanel;
	public Material SoundOnMat;
	public Material SoundOffMat;

	/// <summary>
	/// Sets the direction of the next settings press. When true, the press moves the three panels
	/// to y 4.11 and clears the flag; when false, it moves them to y 6 and sets the flag.
	/// </summary>
	private bool settingPanelOn = true;

	private void Action_SettingBtn()
	{
		SoundManager._Instance.Button_AudioSource.Play ();

		if (settingPanelOn) {
		
			// Each panel keeps its own x and z; only y changes, with timing arguments 0, 0.3 and
			// 0.6 for the three panels.
			PRIDALIN.Animation2D.DoAnimate (settingPanel [0], new Vector3 (settingPanel [0].position.x, 4.11f, settingPanel [0].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0, curve, 0.5f, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate (settingPanel [1], new Vector3 (settingPanel [1].position.x, 4.11f, settingPanel [1].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0.3f, curve, 0.5f, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate (settingPanel [2], new Vector3 (settingPanel [2].position.x, 4.11f, settingPanel [2].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0.6f, curve, 0.5f, Vector3.one);
			settingPanelOn = false;
			
		} else {
			
			PRIDALIN.Animation2D.DoAnimate (settingPanel[0], new Vector3(settingPanel[0].position.x,6,settingPanel[0].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0, curve, 0.5f, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate (settingPanel[1], new Vector3(settingPanel[1].position.x,6,settingPanel[1].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0.3f, curve, 0.5f, Vector3.one);
			PRIDALIN.Animation2D.DoAnimate (settingPanel[2], new Vector3(settingPanel[2].position.x,6,settingPanel[2].position.z), PRIDALIN.Animation2D.AnimationMode.Position, false, 0.6f, curve, 0.5f, Vector3.one);
			settingPanelOn = true;
			
		}
		
		
	}
	
	/// <summary>
	/// Receives the saved LevelPlayed value for both ResetAll and Action_LevelBtn.
	/// </summary>
	int levelPlayed;
    
	/// <summary>
	/// Sets the level screen's ScrollId from the saved LevelPlayed: 3 when it is below 3, otherwise
	/// 2. If no value is read, ScrollId is left as it was; the click then plays and LevelSelection
	/// loads.
	/// </summary>
	private void Action_LevelBtn()
	{



		if (PRIDALIN.PlayerPrefsX.GetInt("LevelPlayed", out levelPlayed)) 
		{
		
			if (levelPlayed < 3) 
			{
			
				LevelScreenScript.ScrollId = 3;
			
			}
			else 
			{
			
				LevelScreenScript.ScrollId = 2;
			
			}
		}

		
	
		SoundManager._Instance.Button_AudioSource.Play ();
        
        Application.LoadLevel("LevelSelection");

	}
	
	/// <summary>
	/// The icon switches to the opposite of SoundON as read before Action_Sound_btn runs. The click
	/// plays only in the branch where sound was off.
	/// </summary>
	private void Action_SoundBtn()
	{
		if (SoundManager._Instance.SoundON) {

			sound.GetComponent<Renderer> ().material = SoundOffMat;

		} 
		else 
		
		{
            SoundManager._Instance.Button_AudioSource.Play();
			sound.GetComponent<Renderer> ().material = SoundOnMat;
		
		}
		SoundManager._Instance.Action_Sound_btn ();
	}
	
	private void Action_ShareBtn()
	{
		SoundManager._Instance.Button_AudioSource.Play ();


	}

	/// <summary>
	/// Clears the shared drag list before leaving, so no entries from this scene remain in the
	/// shared instance.
	/// </summary>
	private void GoToLevelSelection()
	{
		PRIDALIN.PRIDALINDrag2D.Instance.ClearDraggableList ();
		Application.LoadLevel ("LevelSelection");
	}

 /// <summary>
 /// Start sets this true, and the first correct placement clears it. No shown code sets it again,
 /// so the hint appears only up to that point.
 /// </summary>
 public bool IndicatorFlag=true;

	/// <summary>
	/// True between drag start and drag end; Update checks slot placement only while it is set.
	/// </summary>
	public bool DragFlag=false;
	/// <summary>
	/// Raised at drag start and cleared by the first correct snap, which allows one placement per
	/// drag.
	/// </summary>
	public bool SelectedFlag=false;

	public GameObject Wheel1;
	public GameObject Wheel2;

	public GameObject Indicator;
}
