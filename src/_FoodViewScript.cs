/*
 * Runs a two-round serving game. Each round fills three tray slots with distinct random food ids,
 * then three wish clouds each take a different slot. The player drags tray items onto seat zones,
 * and a drop sticks only when the tray food matches that seat's wish. After three correct serves,
 * plate food that is being dragged shrinks while held over a seat's eating zone; once all three
 * foods are below half scale, the characters slide right. Update polls shared flags
 * (randomGeneration, WishGeneration, canEat, EatingOver, MoveRight) and RoundCount as a state
 * machine, and it uses position equality on animated transforms to detect arrivals. The drag
 * singleton's callbacks pass each drop to CheckServedPlateWithWish and switch the per-frame eating
 * check on and off.
 */
using UnityEngine;
using PRIDALIN;

public class _FoodViewScript : MonoBehaviour
{
	/// <summary>
	/// Registered with the drag singleton in Start. The drop and eating logic branch only on the
	/// names "_ServingPlate1".."_ServingPlate3" and the PlateFood objects' names.
	/// </summary>
	public GameObject[] draggables;
	public Camera fromCamera;
	
	/// <summary>
	/// Name of the last dragged object, set at both drag start and drag end.
	/// CheckServedPlateWithWish and CheckEating choose their branch by comparing this string.
	/// </summary>
	public string SelectedGameObject = string.Empty;
	
	/// <summary>
	/// PlateFoodPos objects are anchors: whenever nothing is being dragged, Update copies their
	/// positions onto the matching PlateFood objects.
	/// </summary>
	public GameObject Plate1,Plate2,Plate3,PlateFood1,PlateFood2,PlateFood3,PlateFoodPos1,PlateFoodPos2,PlateFoodPos3;
	public GameObject ServingFood1,ServingFood2,ServingFood3;
	/// <summary>
	/// Return spots for tray items after a missed drop and in ResetAll.
	/// </summary>
	public GameObject ServingPlatePos1,ServingPlatePos2,ServingPlatePos3;
	
	public GameObject WishCloud1,WishCloud2,WishCloud3;
	
	public GameObject Table;
	public GameObject AirHostest;
	
	/// <summary>
	/// All three texture arrays are indexed by a food id from Random.Range(0,6), which is 0..5, so
	/// each needs at least six entries.
	/// </summary>
	public Texture2D[] TableFoodTexture;	
	public Texture2D[] TrayFoodTexture;
	public Texture2D[] WishTexture;
	/// <summary>
	/// FoodOnTrayId and WishId are indexed 0..2 and need at least three entries. WishId[j] is the
	/// food wanted at seat j.
	/// </summary>
	public int[] FoodOnTrayId;	
	public int[] WishId;
	
	/// <summary>
	/// Tray slot indices (0..2) picked for clouds 1..3. They are kept so that later clouds can
	/// reject slots already taken.
	/// </summary>
	public int randWish1,randWish2,randWish3;
	
	/// <summary>
	/// Set to 1.4 in Start and restored by ResetAll. Eating shrinks the food by 0.01 per frame down
	/// to below 0.5, so roughly 90 frames over the eating zone finish one plate.
	/// </summary>
	public Vector3 FoodOriginalScale;
	
	public int itemCount;
	public int i;
	public int randNo;
	
	public int wishCount;
	public int randWish;
	public bool repeat;
	public bool randomGeneration, WishGeneration;
	
	public GameObject[] character;
	public Vector3 ButtonStopPos,ButtonStartPos;
	/// <summary>
	/// RoundCount is 0 in round one. It becomes 1 when the characters arrive on the right, is
	/// bumped to 2 in that same Update after the round-two setup, and reaches 3 when round two's
	/// exit finishes.
	/// </summary>
	public int RoundCount;
	
	public Vector3 chLeftPos,chRightPos,chStopPos;
	
	public Vector3 AirHostRightPos;
	
	public int FoodEatCount;
	/// <summary>
	/// Counts correct drops in the current round. Update enables eating and resets it to 0 once it
	/// reaches 3.
	/// </summary>
	public int ServedSuccessCount;
	/// <summary>
	/// True only between drag start and drag end.
	/// </summary>
	public bool CheckEatingFlag;
	/// <summary>
	/// EatingOver marks that all three foods are eaten. MoveRight is held while the exit animation
	/// runs, so the end-of-round block and the eaten checks do not fire again.
	/// </summary>
	public bool EatingOver;
	public bool MoveRight;
	/// <summary>
	/// Latch that keeps the cloud loop from restarting its animation every frame while the clouds
	/// sit at the start point.
	/// </summary>
	public bool moveCloude;
	public GameObject cloudes;
	public PRIDALINAnimationCurve curve;
	
	public GameObject Partical_PickUp;
	public GameObject Partical_TaskComplete;
	
	/// <summary>
	/// Gates CheckEating so food shrinks only after all three seats are served.
	/// </summary>
	public bool canEat;
	public GameObject settingBtns;
	
	public Transform[] settingPanel;
	/// <summary>
	/// When true, the next settings press moves the panels to y 4.11; when false, it moves them
	/// back to y 6.
	/// </summary>
	private bool settingPanelOn=true;
	
	public AudioClip dragEndedSound;
	public AudioClip eatingSound;
	public AudioClip PassengerHungry;
	public AudioClip[] FoodAppreciation;
	public AudioClip LetsServe;
	public AudioClip serveFoodNw;
	
	public Material SoundOnMat,SoundOffMat;
	public Transform sound;
	
	public ParticleSystem[] EatingPartical;	
	/// <summary>
	/// Filled through the out parameter of PlayerPrefsX.GetInt.
	/// </summary>
	private int levelPlayed;
	
	void Start ()
	{
		// The sound icon mirrors SoundManager's current state when the scene opens.
		if(!SoundManager._Instance.SoundON)
				sound.GetComponent<Renderer>().material=SoundOffMat;
			else
				sound.GetComponent<Renderer>().material=SoundOnMat;
			
		FoodOriginalScale = new Vector3(1.4f,1.4f,1.4f);
		
		// Arms the tray fill, which runs on the first Update.
		randomGeneration=true;
		FoodEatCount=0;
		ServedSuccessCount=0;
		repeat=false;
		
		Plate1.SetActive(false);Plate2.SetActive(false);Plate3.SetActive(false);
		
		itemCount=0;wishCount=0;
		
		WishCloud1.SetActive(false);
		WishCloud2.SetActive(false);
		WishCloud3.SetActive(false);
		
		PlateFood1.SetActive(false);
		PlateFood2.SetActive(false);
		PlateFood3.SetActive(false);
		
		
		EatingOver=false;
		MoveRight=false;
		
		moveCloude=true;
		canEat=false;
		
		chStopPos=new Vector3(0f,0f,0f);
		// Characters leave through chRightPos. In round two, character[2] is teleported to
		// chLeftPos before walking back in.
		chLeftPos=new Vector3(-16f,0f,0f);		
		chRightPos=new Vector3(16f,0f,0f);
		
		AirHostRightPos=new Vector3(10f,0f,0f);
		
		// x 13 is the exact spot Update compares against to start each cloud pass.
		cloudes.transform.position=new Vector3(13f,0f,0f);
		
		ButtonStartPos=new Vector3(5.99f,6f,-6f);
		ButtonStopPos=new Vector3(5.99f,3.881f,-6f);
		
		Partical_PickUp.SetActive(false);
		Partical_TaskComplete.SetActive(false);
		
		RoundCount=0;
		
		// Characters 0..2 and the attendant animate to the origin with increasing values (0.3,
		// 0.6, 0.9, 1.2). Wish generation waits for the attendant to be exactly at chStopPos.
		Animation2D.DoAnimate(character[0].transform,chStopPos,Animation2D.AnimationMode.Position,false,0.3f,curve,0.5f);
		Animation2D.DoAnimate(character[1].transform,chStopPos,Animation2D.AnimationMode.Position,false,0.6f,curve,0.5f);
		Animation2D.DoAnimate(character[2].transform,chStopPos,Animation2D.AnimationMode.Position,false,0.9f,curve,0.5f);
		
		Animation2D.DoAnimate(AirHostest.transform,chStopPos,Animation2D.AnimationMode.Position,false,1.2f,curve,0.7f);
		
		PRIDALINDrag2DConfig config = new PRIDALINDrag2DConfig();
		
		config.camera = fromCamera;
		config.offset = Vector3.zero+new Vector3(1,1,0);
		config.smoothLerp = true;
		config.lerpSpeed = 10f;
		
		PRIDALINDrag2D.Instance.SetConfig(config);
		
		// The list is cleared first so that only this scene's draggables are registered.
		PRIDALINDrag2D.Instance.ClearDraggableList();
		for(int i=0; i<draggables.Length; i++)
		PRIDALINDrag2D.Instance.AddToDraggable(draggables[i]);
	}
	
	/// <summary>
	/// ServePlate and ServePlateNew are called by name through Invoke in GenerateWish, so renaming
	/// them breaks those calls.
	/// </summary>
	private void ServePlate()
	{
		SoundManager._Instance.PlayVocalForceWithForce(LetsServe);
	}
	
	private void ServePlateNew()
	{
		SoundManager._Instance.PlayVocalForceWithForce(serveFoodNw);
	}
	
	/// <summary>
	/// Paired with OnDisable so the handlers are not added twice when the component is re-enabled.
	/// </summary>
	private void OnEnable()
	{
		PRIDALINDrag2D.Instance.onDragStarted += OnDragStarted;
		PRIDALINDrag2D.Instance.onDragEnded += OnDragEnded;
	}
	
	void OnDisable()
	{
		PRIDALINDrag2D.Instance.onDragStarted -= OnDragStarted;
		PRIDALINDrag2D.Instance.onDragEnded -= OnDragEnded;
	}
	
	/// <summary>
	/// Hides the settings buttons during a drag, records the dragged object's name and turns on the
	/// per-frame eating check.
	/// </summary>
	void OnDragStarted(GameObject o)
	{
		SoundManager._Instance.Button_AudioSource.Play();
		
		settingBtns.SetActive(false);
		
		SelectedGameObject = o.name; 
		
		CheckEatingFlag=true;
		
		Partical_PickUp.SetActive(false);
	}
	
	/// <summary>
	/// SelectedGameObject must be set before CheckServedPlateWithWish, because that method branches
	/// on it. Clearing CheckEatingFlag afterward stops shrinking and lets Update snap plate food
	/// back to its anchors.
	/// </summary>
	void OnDragEnded(GameObject o)
	{
		SoundManager._Instance.PlayingFxSoundsWithForce(dragEndedSound);
		settingBtns.SetActive(true);
		
		SelectedGameObject = o.name;
		
		CheckServedPlateWithWish(o);
		
		CheckEatingFlag=false;
	}
	
	void Update()
	{
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			Action_LevelBtn();
		}
								
		// Cloud loop: a pass from x 13 to x -13 starts only when the clouds are at 13 and the
		// latch is set. On reaching -13 they are teleported back to 13 and the latch re-arms.
		// Unity's Vector3 == compares within a small tolerance, so the animation must end on its
		// target.
		if(cloudes.transform.position==new Vector3(13f,0f,0f) && moveCloude)
		{
			Animation2D.DoAnimate(cloudes.transform,new Vector3(-13f,0f,0f),Animation2D.AnimationMode.Position,false,0.1f,curve,7f);
			moveCloude=false;
		}
		
		if(cloudes.transform.position==new Vector3(-13f,0f,0f))
		{
			moveCloude=true;
			cloudes.transform.position= new Vector3(13f,0f,0f);
		}
		// Called every frame, but it does nothing unless randomGeneration is set.
		GenerateServingPlate();
		
		if(AirHostest.transform.position==chStopPos && WishGeneration)
		{
			GenerateWish();
		}
		
		// Three correct serves enable eating and send the attendant off to x 10. Resetting the
		// count makes this fire once per round.
		if(ServedSuccessCount==3)
		{
			canEat=true;
			Animation2D.DoAnimate(AirHostest.transform,AirHostRightPos,Animation2D.AnimationMode.Position,false,0.3f,curve,0.7f);
			ServedSuccessCount=0;
		}
		
		// While dragging, CheckEating may shrink the held food. Otherwise each plate food is
		// snapped back onto its anchor, which is how released food returns to its plate.
		if(CheckEatingFlag)
		{
			CheckEating();
		}
		else
		{
			PlateFood1.transform.position=PlateFoodPos1.transform.position;
			PlateFood2.transform.position=PlateFoodPos2.transform.position;
			PlateFood3.transform.position=PlateFoodPos3.transform.position;
		}
		
		// A plate counts as eaten once its scale drops below 0.5 outside the exit phase. The drag
		// is force-dropped, the eating sound stops, and one of the first two appreciation clips
		// plays (Random.Range(0,2) gives 0 or 1). The food is then hidden and its particle bursts.
		// particles[Random.Range(0,4)] picks index 0..3.
		if(PlateFood1.activeInHierarchy)
		{
			if(PlateFood1.transform.localScale.x < 0.5f && (!MoveRight))
			{
				PRIDALINDrag2D.Instance.ForceRemoveDragged();
				
				SoundManager._Instance.Fx_AudioSource.Stop();
				SoundManager._Instance.PlayVocalForceWithoutForce(FoodAppreciation[Random.Range(0,2)]);
				
				PlateFood1.SetActive(false);
				EatingPartical[0].Play();
				
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
			}
		}
		
		if(PlateFood2.activeInHierarchy)
		{
			if(PlateFood2.transform.localScale.x < 0.5f && (!MoveRight))
			{
				PRIDALINDrag2D.Instance.ForceRemoveDragged();
				
				SoundManager._Instance.Fx_AudioSource.Stop();
				
				SoundManager._Instance.PlayVocalForceWithoutForce(FoodAppreciation[Random.Range(0,2)]);
				
				PlateFood2.SetActive(false);
				EatingPartical[1].Play();
				
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
			}
		}
		
		if(PlateFood3.activeInHierarchy)
		{
			if(PlateFood3.transform.localScale.x < 0.5f && (!MoveRight))
			{
				PRIDALINDrag2D.Instance.ForceRemoveDragged();
				
				SoundManager._Instance.Fx_AudioSource.Stop();
				SoundManager._Instance.PlayVocalForceWithoutForce(FoodAppreciation[Random.Range(0,2)]);
				
				PlateFood3.SetActive(false);
				EatingPartical[2].Play();
				
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
			}
		}
		
		// Hidden foods keep their shrunken scale, so this check still sees plates eaten earlier.
		// When all three are below 0.5, the round is over.
		if(PlateFood1.transform.localScale.x < 0.5f)
		if(PlateFood2.transform.localScale.x < 0.5f)
		if(PlateFood3.transform.localScale.x < 0.5f && (!MoveRight))
		{
			EatingOver=true;
			PlateFood1.SetActive(false);PlateFood2.SetActive(false);PlateFood3.SetActive(false);
		}
			
		// Runs once per round because it sets MoveRight. In round one it celebrates and sends
		// characters 0..2 right. In round two it saves progress, schedules the scene change and
		// sends characters 3, 4 and 2 right.
		if(EatingOver==true && (!MoveRight))
		{
			if(RoundCount==0)
			{
				Partical_TaskComplete.SetActive(true);
				
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
				
				Animation2D.DoAnimate(character[0].transform,chRightPos,Animation2D.AnimationMode.Position,false,0.3f,curve,0.5f);
				Animation2D.DoAnimate(character[1].transform,chRightPos,Animation2D.AnimationMode.Position,false,0.6f,curve,0.5f);
				Animation2D.DoAnimate(character[2].transform,chRightPos,Animation2D.AnimationMode.Position,false,0.9f,curve,0.5f);
			}
			else if(RoundCount==2)
			{
				// Toggled off and then on, so it is re-enabled even though round one left it
				// active.
				Partical_TaskComplete.SetActive(false);
				Partical_TaskComplete.SetActive(true);
				
				SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
				
				// Progress only rises: it is set to 10 when GetInt reports a stored value below
				// 10. If GetInt reports none, nothing is saved.
				if(PlayerPrefsX.GetInt("LevelPlayed",out levelPlayed))
				if(levelPlayed<10)
				{
					PlayerPrefsX.SetInt("LevelPlayed",10);
					LevelScreenScript.ScrollId=10;
					PlayerPrefsX.Save();
				}
				
				// Called by name, so it must match the GoToLevelSelection method.
				Invoke("GoToLevelSelection",2f);
				
				Animation2D.DoAnimate(character[3].transform,chRightPos,Animation2D.AnimationMode.Position,false,0.3f,curve,0.5f);
				Animation2D.DoAnimate(character[4].transform,chRightPos,Animation2D.AnimationMode.Position,false,0.6f,curve,0.5f);
				Animation2D.DoAnimate(character[2].transform,chRightPos,Animation2D.AnimationMode.Position,false,0.9f,curve,0.5f);
			}
			
			Plate1.SetActive(false);Plate2.SetActive(false);Plate3.SetActive(false);
			
			EatingOver=false;
			MoveRight=true;
		}
		
		// Round one's exit leaves characters 0 and 1 at chRightPos, so in round two only
		// character[2]'s arrival completes this test. RoundCount then goes from 0 to 1, or from 2
		// to 3.
		if(character[0].transform.position==chRightPos
		  && character[1].transform.position==chRightPos
		  && character[2].transform.position==chRightPos
		  && MoveRight)
		{							
			MoveRight=false;
			RoundCount++;
		}
		
		// Runs in a single frame, because RoundCount is bumped to 2 at its end. It resets the
		// props, brings characters 3 and 4 in, walks character[2] from the left to x -0.2, re-arms
		// the tray fill and returns the attendant, whose arrival triggers the new wishes.
		if(RoundCount==1)
		{
			ResetAll();
			
			Animation2D.DoAnimate(character[3].transform,chStopPos,Animation2D.AnimationMode.Position,false,0.3f,curve,0.5f);
			Animation2D.DoAnimate(character[4].transform,chStopPos,Animation2D.AnimationMode.Position,false,0.6f,curve,0.5f);
			Animation2D.DoAnimate(character[2].transform,new Vector3(-0.2f,0f,0f),Animation2D.AnimationMode.Position,false,0.9f,curve,0.5f);
			
			randomGeneration=true;
			Animation2D.DoAnimate(AirHostest.transform,chStopPos,Animation2D.AnimationMode.Position,false,1.2f,curve,0.7f);
			
			RoundCount++;
		}
	}
	
	/// <summary>
	/// Rejection-sampling loop that finishes within one call. Each slot draws 0..5 until the value
	/// differs from earlier slots. For example, the draws 4, 4, 1, 4, 2 give tray ids {4, 1, 2}.
	/// With six ids and three slots, at most two of six values are rejected per draw. The itemCount
	/// &lt;= 3 test is always true here; the loop exits when the final branch clears
	/// randomGeneration and hands over to wish generation.
	/// </summary>
	private void GenerateServingPlate()
	{
		while(itemCount <= 3 && randomGeneration)
		{
			if(itemCount==0)
			{
				randNo=Random.Range(0,6);
				
				FoodOnTrayId[itemCount]=randNo;
				
				ServingFood1.gameObject.GetComponent<Renderer>().material.mainTexture=TrayFoodTexture[FoodOnTrayId[0]];
				itemCount++;
			}
			else if(itemCount==1)
			{
				randNo=Random.Range(0,6);
				
				if(randNo!=FoodOnTrayId[0])
				{
					FoodOnTrayId[itemCount]=randNo;ServingFood2.gameObject.GetComponent<Renderer>().material.mainTexture=TrayFoodTexture[FoodOnTrayId[1]];
					itemCount++;
				}
			}
			else if(itemCount==2)
			{
				randNo=Random.Range(0,6);
				
				if(randNo!=FoodOnTrayId[0] && randNo!=FoodOnTrayId[1])
				{
					{				
						FoodOnTrayId[itemCount]=randNo;
						
						ServingFood3.gameObject.GetComponent<Renderer>().material.mainTexture=TrayFoodTexture[FoodOnTrayId[2]];
						itemCount++;
					}
				}
			}
			else 
			{
				itemCount=0;
				WishGeneration=true;
				randomGeneration=false;		
			}
		}
	}
	
	/// <summary>
	/// Also a retry loop, finished in one call. Each cloud takes a distinct tray slot from
	/// Random.Range(0,3), so the wishes are a random permutation of the tray foods and each tray
	/// item matches exactly one seat. For example, the draws 2, 2, 0, 2, 1 assign slots 2, 0 and 1
	/// to clouds 1..3. The !randomGeneration test keeps wishes from being drawn before the tray is
	/// filled.
	/// </summary>
	private void GenerateWish()
	{
		while(wishCount <= 3 && WishGeneration && !randomGeneration)
		{
			randWish=Random.Range(0,3);
			
			if(wishCount==0)
			{	
				randWish1=randWish;
				WishId[0]=FoodOnTrayId[randWish1];
				
				WishCloud1.SetActive(true);
				WishCloud1.gameObject.GetComponent<Renderer>().material.mainTexture=WishTexture[WishId[0]];
				wishCount++;
			}
			else if(wishCount==1)
			{
				if(randWish!=randWish1)
				{					
					randWish2=randWish;
					WishId[1]=FoodOnTrayId[randWish2];
					
					WishCloud2.SetActive(true);
					WishCloud2.gameObject.GetComponent<Renderer>().material.mainTexture=WishTexture[WishId[1]];			
					wishCount++;
					
				}
			}
			else if(wishCount==2)
			{
				if(randWish!=randWish1 && randWish!=randWish2)
				{					
					randWish3=randWish;
					WishId[2]=FoodOnTrayId[randWish3];
					WishCloud3.SetActive(true);
					WishCloud3.gameObject.GetComponent<Renderer>().material.mainTexture=WishTexture[WishId[2]];			
					wishCount++;
				}
			}
			// A separate if rather than an else-if, so it runs in the same iteration as the third
			// cloud's assignment. It then resets the counter, plays the hungry voice, schedules
			// the serve prompt 2.5 s later (the round-two clip when RoundCount is 2) and stops
			// further wish generation.
			if(wishCount==3)
			{
				wishCount=0;
				
				SoundManager._Instance.PlayVocalForceWithoutForce(PassengerHungry);
				
				if(RoundCount==2)
				{
					Invoke("ServePlateNew",2.5f);
				}
				else
				{
					Invoke("ServePlate",2.5f);
				}
				
				WishGeneration=false;
			}
		}
	}
	
	/// <summary>
	/// Drop test for tray slot k. Seat zones are x in [-6,-4], [-3,-0.1] and [0.7,3], each with y
	/// in [-1.34,-0.4]. A drop in seat j's zone succeeds only if FoodOnTrayId[k] == WishId[j]: the
	/// tray item is hidden, plate j and its food appear with the table texture, cloud j hides and
	/// the serve count rises. Anything else snaps the item back to its tray spot, including the
	/// gaps between zones. For example, a drop at (-2, -1) lands in seat 2's zone. Tray ids are
	/// distinct and served items hide, so each seat is served at most once.
	/// </summary>
	private void CheckServedPlateWithWish(GameObject o)
	{
		if( SelectedGameObject=="_ServingPlate1")
		{ 
			if(o.transform.position.x>=-6 && o.transform.position.x<=-4
			   && o.transform.position.y<=-0.4f && o.transform.position.y>=-1.34f)
			{
				if(FoodOnTrayId[0] == WishId[0])
				{
					ServingFood1.SetActive(false);
					Plate1.SetActive(true);
					
					PlateFood1.GetComponent<Renderer>().material.mainTexture=TableFoodTexture[FoodOnTrayId[0]];
					
					Partical_PickUp.transform.position=PlateFood1.transform.position;
					Partical_PickUp.SetActive(true);
					
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
					
					PlateFood1.SetActive(true);
					WishCloud1.SetActive(false);
					ServedSuccessCount++;
				}
				else
					ServingFood1.transform.position=ServingPlatePos1.transform.position;
			}
			else if(o.transform.position.x>=-3 && o.transform.position.x<=-0.1f
			        && o.transform.position.y<=-0.4f && o.transform.position.y>=-1.34f)
			{
				if(FoodOnTrayId[0] == WishId[1])
				{
					ServingFood1.SetActive(false);
					Plate2.SetActive(true);
					
					PlateFood2.GetComponent<Renderer>().material.mainTexture=TableFoodTexture[FoodOnTrayId[0]];
					
					Partical_PickUp.transform.position=PlateFood2.transform.position;
					Partical_PickUp.SetActive(true);
					
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
					
					PlateFood2.SetActive(true);
					WishCloud2.SetActive(false);
					ServedSuccessCount++;
				}
				else
					ServingFood1.transform.position=ServingPlatePos1.transform.position;
			}
			else if(o.transform.position.x>=0.7f && o.transform.position.x<=3
			        && o.transform.position.y<=-0.4f && o.transform.position.y>=-1.34f)
			{
				if(FoodOnTrayId[0] == WishId[2])
				{
					ServingFood1.SetActive(false);
					Plate3.SetActive(true);
					
					PlateFood3.GetComponent<Renderer>().material.mainTexture=TableFoodTexture[FoodOnTrayId[0]];
					
					Partical_PickUp.transform.position=PlateFood3.transform.position;
					Partical_PickUp.SetActive(true);
					
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
					
					PlateFood3.SetActive(true);
					WishCloud3.SetActive(false);
					ServedSuccessCount++;
				}
				else
				   ServingFood1.transform.position=ServingPlatePos1.transform.position;
			}
			else
				ServingFood1.transform.position=ServingPlatePos1.transform.position;
		}
		else if( SelectedGameObject=="_ServingPlate2")
		{ 
			if(o.transform.position.x>=-6 && o.transform.position.x<=-4
			   && o.transform.position.y<=-0.4f && o.transform.position.y>=-1.34f)
			{
				if(FoodOnTrayId[1] == WishId[0])
				{
					ServingFood2.SetActive(false);
					Plate1.SetActive(true);
					
					PlateFood1.GetComponent<Renderer>().material.mainTexture=TableFoodTexture[FoodOnTrayId[1]];
					
					Partical_PickUp.transform.position=PlateFood1.transform.position;
					Partical_PickUp.SetActive(true);
					
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
					
					PlateFood1.SetActive(true);
					WishCloud1.SetActive(false);
					ServedSuccessCount++;
				}
				else
				   ServingFood2.transform.position=ServingPlatePos2.transform.position;
			}
			else if(o.transform.position.x>=-3 && o.transform.position.x<=-0.1f
			        && o.transform.position.y<=-0.4f && o.transform.position.y>=-1.34f)
			{
				if(FoodOnTrayId[1] == WishId[1])
				{
					ServingFood2.SetActive(false);
					Plate2.SetActive(true);
					
					PlateFood2.GetComponent<Renderer>().material.mainTexture=TableFoodTexture[FoodOnTrayId[1]];
					
					Partical_PickUp.transform.position=PlateFood2.transform.position;
					Partical_PickUp.SetActive(true);
					
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
					
					PlateFood2.SetActive(true);
					WishCloud2.SetActive(false);
					ServedSuccessCount++;
				}
				else
					ServingFood2.transform.position=ServingPlatePos2.transform.position;
			}
			
			else if(o.transform.position.x>=0.7f && o.transform.position.x<=3
			        && o.transform.position.y<=-0.4f && o.transform.position.y>=-1.34f)
			{
				if(FoodOnTrayId[1] == WishId[2])
				{
					ServingFood2.SetActive(false);
					Plate3.SetActive(true);
					
					PlateFood3.GetComponent<Renderer>().material.mainTexture=TableFoodTexture[FoodOnTrayId[1]];
					Partical_PickUp.transform.position=PlateFood3.transform.position;
					Partical_PickUp.SetActive(true);
					
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
					
					PlateFood3.SetActive(true);
					WishCloud3.SetActive(false);
					ServedSuccessCount++;
				}
				else
				   ServingFood2.transform.position=ServingPlatePos2.transform.position;
			}
			else
				ServingFood2.transform.position=ServingPlatePos2.transform.position;
		}
		else if( SelectedGameObject=="_ServingPlate3")
		{ 
			if(o.transform.position.x>=-6 && o.transform.position.x<=-4
			   && o.transform.position.y<=-0.4f && o.transform.position.y>=-1.34f)
			{
				if(FoodOnTrayId[2] == WishId[0])
				{
					ServingFood3.SetActive(false);
					Plate1.SetActive(true);
					
					PlateFood1.GetComponent<Renderer>().material.mainTexture=TableFoodTexture[FoodOnTrayId[2]];
					
					Partical_PickUp.transform.position=PlateFood1.transform.position;
					Partical_PickUp.SetActive(true);
					
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
					
					PlateFood1.SetActive(true);
					WishCloud1.SetActive(false);
					ServedSuccessCount++;
				}
				else
				 ServingFood3.transform.position=ServingPlatePos3.transform.position;
			}
			else if(o.transform.position.x>=-3 && o.transform.position.x<=-0.1f
			        && o.transform.position.y<=-0.4f && o.transform.position.y>=-1.34f)
			{
				if(FoodOnTrayId[2] == WishId[1])
				{
					ServingFood3.SetActive(false);
					Plate2.SetActive(true);
					
					PlateFood2.GetComponent<Renderer>().material.mainTexture=TableFoodTexture[FoodOnTrayId[2]];
					
					Partical_PickUp.transform.position=PlateFood2.transform.position;
					Partical_PickUp.SetActive(true);
					
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
					
					PlateFood2.SetActive(true);
					WishCloud2.SetActive(false);
					ServedSuccessCount++;
				}
				else
				   ServingFood3.transform.position=ServingPlatePos3.transform.position;
			}
			else if(o.transform.position.x>=0.7f && o.transform.position.x<=3
			        && o.transform.position.y<=-0.4f && o.transform.position.y>=-1.34f)
			{
				if(FoodOnTrayId[2] == WishId[2])
				{
					ServingFood3.SetActive(false);
					Plate3.SetActive(true);
					
					PlateFood3.GetComponent<Renderer>().material.mainTexture=TableFoodTexture[FoodOnTrayId[2]];
					Partical_PickUp.transform.position=PlateFood3.transform.position;
					Partical_PickUp.SetActive(true);
					
					SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0,4)]);
					
					PlateFood3.SetActive(true);
					WishCloud3.SetActive(false);
					ServedSuccessCount++;
				}										
				else ServingFood3.transform.position=ServingPlatePos3.transform.position;
			}
			else
				ServingFood3.transform.position=ServingPlatePos3.transform.position;
		}
	}
	
	/// <summary>
	/// Each eating zone is 1 unit wide in x (seat 1: -5.25..-4.25, seat 2: -2.25..-1.25, seat 3:
	/// 1.25..2.25) and spans y 1..1.4. The held food loses 0.01 scale per frame inside its zone, so
	/// the rate depends on frame rate.
	/// </summary>
	private void CheckEating()
	{
		if(canEat)
		{
			if(SelectedGameObject==PlateFood1.name)
			{
				if(PlateFood1.transform.position.x>=-5.25f && PlateFood1.transform.position.x<=-4.25)
				{
					if(PlateFood1.transform.position.y>=1f && PlateFood1.transform.position.y<=1.4f)
					{
						PlateFood1.transform.localScale+=new Vector3(-0.01f,-0.01f,-0.01f);
						
						SoundManager._Instance.PlayingFxSoundsWithoutForce(eatingSound);
					}
				}
			}
			else if(SelectedGameObject==PlateFood2.name)
			{
				if(PlateFood2.transform.position.x>=-2.25f && PlateFood2.transform.position.x<=-1.25)
				{
					if(PlateFood2.transform.position.y>=1f && PlateFood2.transform.position.y<=1.4f)
					{
						PlateFood2.transform.localScale+=new Vector3(-0.01f,-0.01f,-0.01f);
						
						SoundManager._Instance.PlayingFxSoundsWithoutForce(eatingSound);
					}
				}
			}
			
			else if(SelectedGameObject==PlateFood3.name)
			{
				if(PlateFood3.transform.position.x>=1.25f && PlateFood3.transform.position.x<=2.25)
				{
					if(PlateFood3.transform.position.y>=1f && PlateFood3.transform.position.y<=1.4f)
					{
						PlateFood3.transform.localScale+=new Vector3(-0.01f,-0.01f,-0.01f);
						
						SoundManager._Instance.PlayingFxSoundsWithoutForce(eatingSound);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Restoring the scales matters: the all-eaten check reads the scales of hidden foods, so
	/// without it the next round would end at once. Tray items return to their spots and reappear,
	/// and eating stays disabled until three new serves are made.
	/// </summary>
	private void ResetAll()
	{
		character[2].transform.position=chLeftPos;
				
		PlateFood1.transform.localScale=FoodOriginalScale;
		PlateFood2.transform.localScale=FoodOriginalScale;
		PlateFood3.transform.localScale=FoodOriginalScale;
		
		ServingFood1.transform.position=ServingPlatePos1.transform.position;
		ServingFood2.transform.position=ServingPlatePos2.transform.position;
		ServingFood3.transform.position=ServingPlatePos3.transform.position;
		
		ServingFood1.SetActive(true);ServingFood2.SetActive(true);ServingFood3.SetActive(true);
		
		canEat=false;
	}
	
	/// <summary>
	/// Toggles the three panels between y 4.11 and y 6, keeping each panel's x and z, with
	/// increasing values 0, 0.3 and 0.6 per panel.
	/// </summary>
	private void Action_SettingBtn()
	{
		SoundManager._Instance.Button_AudioSource.Play();
		
		if(settingPanelOn)
		{
			Animation2D.DoAnimate(settingPanel[0].transform,
								  new Vector3(settingPanel[0].transform.position.x,
											  4.11f,
											  settingPanel[0].transform.position.z),
										  Animation2D.AnimationMode.Position,
										  false,
										  0f,
										  curve,
								  	 	0.5f);
			
			Animation2D.DoAnimate(settingPanel[1].transform,
								  new Vector3(settingPanel[1].transform.position.x,
											  4.11f,
											  settingPanel[1].transform.position.z),
										  Animation2D.AnimationMode.Position,
										  false,
										  0.3f,
										  curve,
								  	 	0.5f);
			
			Animation2D.DoAnimate(settingPanel[2].transform,
								  new Vector3(settingPanel[2].transform.position.x,
											  4.11f,
											  settingPanel[2].transform.position.z),
										  Animation2D.AnimationMode.Position,
										  false,
										  0.6f,
										  curve,
								  	 	0.5f);
			settingPanelOn=false;
		}
		else
		{
			Animation2D.DoAnimate(settingPanel[0].transform,
								  new Vector3(settingPanel[0].transform.position.x,
											  6f,
											  settingPanel[0].transform.position.z),
										  Animation2D.AnimationMode.Position,
										  false,
										  0f,
										  curve,
								  	 	0.5f);
			
			Animation2D.DoAnimate(settingPanel[1].transform,
								  new Vector3(settingPanel[1].transform.position.x,
											  6f,
											  settingPanel[1].transform.position.z),
										  Animation2D.AnimationMode.Position,
										  false,
										  0.3f,
										  curve,
								  	 	0.5f);
			
			Animation2D.DoAnimate(settingPanel[2].transform,
								  new Vector3(settingPanel[2].transform.position.x,
											  6f,
											  settingPanel[2].transform.position.z),
										  Animation2D.AnimationMode.Position,
										  false,
										  0.6f,
										  curve,
								  	 	0.5f);
			settingPanelOn=true;
		}
	}
	
	/// <summary>
	/// ScrollId becomes 10 when stored progress is below 10 and 9 otherwise. If GetInt reports no
	/// value, ScrollId is left unchanged before the scene loads.
	/// </summary>
	private void Action_LevelBtn()
	{
		if(PlayerPrefsX.GetInt("LevelPlayed",out levelPlayed))
		{
			if(levelPlayed<10)
			{
				LevelScreenScript.ScrollId=10;	
			}
			else
				LevelScreenScript.ScrollId=9;
		}
		
		SoundManager._Instance.Button_AudioSource.Play();
		Application.LoadLevel("LevelSelection");
	}
	
	/// <summary>
	/// The icon is set to the opposite of the current SoundON before Action_Sound_btn is called.
	/// The click plays only when sound is being turned on.
	/// </summary>
	private void Action_SoundBtn() 
	{
		if(SoundManager._Instance.SoundON)
			sound.GetComponent<Renderer>().material=SoundOffMat;
		else
		{	
			SoundManager._Instance.Button_AudioSource.Play();
			sound.GetComponent<Renderer>().material=SoundOnMat;
		}
		
		SoundManager._Instance.Action_Sound_btn();
	}
	
	private void Action_ShareBtn() 
	{
		SoundManager._Instance.Button_AudioSource.Play();			
	}
	
	/// <summary>
	/// Called through Invoke two seconds after round two ends. It clears the drag singleton's list
	/// before the scene change.
	/// </summary>
	void GoToLevelSelection()
	{
		PRIDALINDrag2D.Instance.ClearDraggableList();
		
		Application.LoadLevel("LevelSelection");
	}
}
