/*
 * Runs a level-select screen and twenty hard-coded puzzle levels in which players connect train
 * paths, all on one scene. A level handler sets counter, swaps the background, moves the main
 * camera to the origin, builds a grid, places each train's entry and exit cells and any obstacles,
 * starts the game and registers AllPathsConnected. Once every path is connected, that callback
 * animates each train and sends each arrival to TrainReached. TrainReached counts arrivals against
 * noOfTrainsInLevel, saves progress under "PlaneControlLevels" and calls Action_LevelBtn two
 * seconds later. The camera position also serves as the screen state: at the origin a level is in
 * play, anywhere else the menu is showing.
 */
using UnityEngine;
using PRIDALIN;

public class LevelSelection : MonoBehaviour
{

    /// <summary>
    /// Train data that the current level handler took from FreeFlow_Train.Instance.trainsData. Only
    /// the first noOfTrainsInLevel of these fields are read afterwards, so values left over from an
    /// earlier level with more trains do no harm.
    /// </summary>
    FreeFlow_TrainData train1, train2, train3, train4, train5;
    /// <summary>
    /// Counts trains that have finished their path animation in the current level. It is reset to
    /// zero by LevelBG when a level starts and by Action_LevelBtn when returning to the menu.
    /// </summary>
    int totalTrainReached;
    /// <summary>
    /// Number of unlocked levels, so buttons 0 to LevelsPlayed - 1 are clickable. It is static, so
    /// all instances share one value and it keeps its value across the scene reload in
    /// Action_LevelBtn until Start reads the saved value again.
    /// </summary>
    public static int LevelsPlayed = 1;

    Vector3 MapPosition;
    /// <summary>
    /// How many of train1 to train5 the current level uses. AllPathsConnected uses it to choose
    /// which trains to animate, and TrainReached uses it to decide when the level is complete, so
    /// each level handler must set it to the number of trains it assigned.
    /// </summary>
    int noOfTrainsInLevel;
    /// <summary>
    /// Zero-based index of the level being played (level 1 sets 0, level 20 sets 19). LevelBG uses
    /// it to pick the background, and TrainReached uses counter + 1 to compare against saved
    /// progress.
    /// </summary>
    public int counter;

    public GameObject mainBG;
    /// <summary>
    /// Indexed 0 to 3 by LevelBG, one texture for each block of five levels, so it needs at least
    /// four entries.
    /// </summary>
    public Texture2D[] levelBG;

    public PRIDALINAnimationCurve animCurve;

    /// <summary>
    /// Indexed 0 to 2 by Action_SettingBtn, so it needs at least three transforms.
    /// </summary>
    public Transform[] settingPanel;
    /// <summary>
    /// Entry 0 is the burst played at each arriving train, and entry 1 is the burst played once the
    /// whole level is complete.
    /// </summary>
    public ParticleSystem[] particleCompletion;

    public AudioClip correctPath;
    /// <summary>
    /// LevelBG picks an entry with Random.Range(0, 5), whose integer upper bound is exclusive, so
    /// the array needs at least five clips.
    /// </summary>
    public AudioClip[] reachYourDestination;

    /// <summary>
    /// Level buttons in order. Start and TrainReached index them from 0 to 19, so twenty entries
    /// are needed.
    /// </summary>
    public Transform[] Levels;

    public Material SoundOnMat;
    public Material SoundOffMat;
    public Transform sound;
    public GameObject MenuBtn;

    /// <summary>
    /// Starts true, so the first press of the settings button moves the panels to local y 4.11;
    /// each later press toggles between 4.11 and 6.
    /// </summary>
    private bool settingPanelOn = true;

    /// <summary>
    /// Plays the particle system at index, then moves it to pos. Callers pass 0 for a single
    /// train's arrival and 1 for level completion.
    /// </summary>
    private void particlePlay(int index, Vector3 pos)
    {
        particleCompletion[index].Play();
        particleCompletion[index].transform.position = pos;
    }

    // Update is called once per frame
    void Update()
    {
        // Releasing Escape behaves exactly like pressing the level/menu button: during a level it
        // returns to the menu view, and on the menu it reloads the scene.
        if (InputX.GetKeyUp(KeyCode.Escape))
        {
            Action_LevelBtn();
        }
    }

    // Use this for initialization
    void Start()
    {

        // The existence check goes through Unity's PlayerPrefs, while the read and the first-run
        // write go through PlayerPrefsX. On the first run the saved value becomes 1 and
        // LevelsPlayed keeps its current value.
        if (PlayerPrefs.HasKey("PlaneControlLevels"))
        {
            PlayerPrefsX.GetInt("PlaneControlLevels",out LevelsPlayed);
        }
        else {
            PlayerPrefsX.SetInt("PlaneControlLevels", 1);
        }

        // Locks every button from index LevelsPlayed up to 19 by disabling its collider and
        // drawing it at 30% alpha. For example, LevelsPlayed = 3 leaves buttons 0 to 2 active and
        // locks 3 to 19, and any value of 20 or more locks nothing.
        for (int i = LevelsPlayed; i < 20; i++)
        {
            Levels[i].GetComponent<Collider>().enabled = false;
            Levels[i].GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 0.3f);
        }

        // Matches the sound button's material to the current sound state when the scene loads;
        // Action_SoundBtn keeps it in step afterwards.
        if (!SoundManager._Instance.SoundON)
        {
            sound.GetComponent<Renderer>().material = SoundOffMat;
        }
        else
        {
            sound.GetComponent<Renderer>().material = SoundOnMat;
        }
    }

    /// <summary>
    /// Slides all three settings panels together. The three calls differ only in the panel and the
    /// fifth argument (0, 0.3, 0.6). The flag flips only after the animations are requested, so
    /// each press chooses its direction from the state left by the previous press.
    /// </summary>
    void Action_SettingBtn()
    {
        SoundManager._Instance.Button_AudioSource.Play();
        if (settingPanelOn)
        {

            // Panel positions keep their current local x and z; only y changes, to 4.11 on this
            // branch and to 6 on the other.
            Animation2D.DoAnimate(settingPanel[0],
              new Vector3(settingPanel[0].localPosition.x, 4.11f, settingPanel[0].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, animCurve, 0.5f, Vector3.one);

            Animation2D.DoAnimate(settingPanel[1],
              new Vector3(settingPanel[1].localPosition.x, 4.11f, settingPanel[1].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0.3f, animCurve, 0.5f, Vector3.one);

            Animation2D.DoAnimate(settingPanel[2],
              new Vector3(settingPanel[2].localPosition.x, 4.11f, settingPanel[2].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0.6f, animCurve, 0.5f, Vector3.one);

            settingPanelOn = false;
        }
        else
        {
            Animation2D.DoAnimate(settingPanel[0],
            new Vector3(settingPanel[0].localPosition.x, 6f, settingPanel[0].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0f, animCurve, 0.5f, Vector3.one);

            Animation2D.DoAnimate(settingPanel[1],
              new Vector3(settingPanel[1].localPosition.x, 6f, settingPanel[1].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0.3f, animCurve, 0.5f, Vector3.one);

            Animation2D.DoAnimate(settingPanel[2],
              new Vector3(settingPanel[2].localPosition.x, 6f, settingPanel[2].localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0.6f, animCurve, 0.5f, Vector3.one);

            settingPanelOn = true;
        }
    }

    /// <summary>
    /// Shared scratch field: Action_LevelBtn reads "LevelPlayed" into it, and TrainReached reads
    /// "PlaneControlLevels" into it, so either call overwrites the other's value.
    /// </summary>
    public int x;

    /// <summary>
    /// Toggles between a level and the menu. It is called by the level/menu button, by Escape in
    /// Update, and by name through Invoke in TrainReached, so renaming it breaks that delayed call.
    /// </summary>
    void Action_LevelBtn()
    {
         // When "LevelPlayed" can be read, the level screen's scroll position is set to 8 if the
         // stored value is below 8 and to 7 otherwise. When it cannot be read, ScrollId is left as
         // it is.
         if(PlayerPrefsX.GetInt("LevelPlayed",out x))
        {
            if (x < 8)
            {
                LevelScreenScript.ScrollId = 8;
            }
            else {
                LevelScreenScript.ScrollId = 7;
            }
        }
        SoundManager._Instance.Button_AudioSource.Play();
        // Level handlers put the camera at exactly Vector3.zero, so this exact comparison detects
        // that a level is showing. The camera then moves to (-50, 0, -10), which appears to be the
        // menu view, and the arrival count is cleared. Pressing again from any other position
        // reloads the "LevelSelection" scene, which runs Start again and rebuilds the button
        // locks.
        if (Camera.main.transform.position == Vector3.zero)
        {
            Camera.main.transform.position = new Vector3(-50, 0, -10);
            totalTrainReached = 0;
        }
        else
        {
            Application.LoadLevel("LevelSelection");
        }
    }

    /// <summary>
    /// The material is chosen from the sound state before Action_Sound_btn runs. When sound is on,
    /// the off material is shown with no click; when sound is off, a click plays and the on
    /// material is shown. Moving the Action_Sound_btn call above this check would invert the icon.
    /// </summary>
    void Action_SoundBtn()
    {
        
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

    /// <summary>
    /// Only plays the button click; no sharing happens here.
    /// </summary>
    void Action_ShareBtn()
    {
        SoundManager._Instance.Button_AudioSource.Play();
    }

    /// <summary>
    /// Shared start-of-level step, called by every level handler after it sets counter. It plays
    /// the click and a random destination vocal, clears the arrival count, and chooses the
    /// background from counter.
    /// </summary>
    void LevelBG()
    {
        SoundManager._Instance.Button_AudioSource.Play();
        SoundManager._Instance.PlayVocalForceWithForce(reachYourDestination[Random.Range(0, 5)]);
        totalTrainReached = 0;
        // Blocks of five: counter 0–4 gives levelBG[0], 5–9 gives [1], 10–14 gives [2] and 15–19
        // gives [3]. For example, level 13 sets counter = 12, which fails < 5 and < 10 and passes
        // < 15, so levelBG[2] is used. A counter of 20 or more leaves the current texture in
        // place.
        if (counter < 5)
        {
            mainBG.GetComponent<Renderer>().material.mainTexture = levelBG[0];
        }
        else if (counter < 10)
        {
            mainBG.GetComponent<Renderer>().material.mainTexture = levelBG[1];
        }
        else if (counter < 15)
        {
            mainBG.GetComponent<Renderer>().material.mainTexture = levelBG[2];
        }
        else if (counter < 20)
        {
            mainBG.GetComponent<Renderer>().material.mainTexture = levelBG[3];
        }
    }

    /// <summary>
    /// Every level handler follows the same order: set counter before LevelBG, which reads it; move
    /// the camera to the origin, which Action_LevelBtn uses to detect a level; build the grid;
    /// place trains and obstacles; set noOfTrainsInLevel; start the game; then register the
    /// completion callback.
    /// </summary>
    void Action_Level_1()
    {
        counter = 0;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        // The first two arguments bound the cell coordinates used below. In this 5 by 5 grid the
        // single train runs from (2, 0) to (2, 4).
        FreeFlow_GridGenerator.Instance.Create(5, 5, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        // Each train needs both an entry cell and an exit cell. The trainsData index (0 here)
        // selects which train is placed.
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(2, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(2, 4, train1);

        noOfTrainsInLevel = 1;

        FreeFlow_LevelDesign.Instance.StartGame();
        // The callback is attached after StartGame, so it is in place before the player can
        // connect any path. Because it is a plain assignment, each new level replaces the callback
        // rather than adding a second one.
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    void Action_Level_2()
    {
        counter = 1;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(5, 5, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 1, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 1, train1);

        // The second train takes trainsData[1]. The trains sit on rows 1 and 2, each spanning from
        // x = 0 to x = 4.
        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 2, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 2, train2);

        noOfTrainsInLevel = 2;

        // Places the obstacle kind returned by GetObstacleData(4) on cells (2, 1) and (2, 2),
        // which lie between each train's entry and exit.
        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(2, 1),
                                        new FreeFlow_GridValue(2, 2)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(4));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    void Action_Level_3()
    {
        counter = 2;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        // A 5 by 4 grid. Coordinates below stay within 0–4 for the first value and 0–3 for the
        // second, for example the exit at (4, 3).
        FreeFlow_GridGenerator.Instance.Create(5, 4, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 3, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 2, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 2, train2);

        noOfTrainsInLevel = 2;

        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(2, 2),
                                        new FreeFlow_GridValue(2, 3)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(4));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    void Action_Level_4()
    {
        counter = 3;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(5, 4, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 0, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 1, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 1, train2);

        // First level with three trains, so noOfTrainsInLevel must be 3 for AllPathsConnected to
        // animate train3 as well.
        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 2, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 2, train3);

        noOfTrainsInLevel = 3;

        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(2, 1)
                                        };
        // A single-cell obstacle uses the same SetObstacle call as multi-cell ones, with a
        // one-element array.
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(2));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    /// <summary>
    /// Level 5 has three trains and places no obstacles, so it goes straight from placing trains to
    /// StartGame.
    /// </summary>
    void Action_Level_5()
    {
        counter = 4;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(5, 4, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 3, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 0, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 3, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 2, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 1, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 0, train3);

        noOfTrainsInLevel = 3;

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    /// <summary>
    /// counter = 5 is the first level in the second block, so LevelBG switches to levelBG[1].
    /// </summary>
    void Action_Level_6()
    {
        counter = 5;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(5, 5, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 1, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 4, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(2, 3, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 2, train2);

        noOfTrainsInLevel = 2;

        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(3, 3),
                                        new FreeFlow_GridValue(4, 3)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(5));

        // arr is reassigned rather than modified, so each SetObstacle call receives its own array
        // with a different obstacle kind: GetObstacleData(5) for the two cells above,
        // GetObstacleData(2) for (2, 2).
        arr = new FreeFlow_GridValue[]{	new FreeFlow_GridValue(2, 2)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(2));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    void Action_Level_7()
    {
        counter = 6;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        // First 6 by 6 grid. The obstacle column at x = 5, y = 3 to 5, sits beside train1's exit
        // at (0, 5).
        FreeFlow_GridGenerator.Instance.Create(6, 6, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 3, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(0, 5, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 1, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 1, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 4, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 2, train3);

        noOfTrainsInLevel = 3;

        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(5, 5),
                                        new FreeFlow_GridValue(5, 4),
                                        new FreeFlow_GridValue(5, 3)
                                        };
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(4));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    void Action_Level_8()
    {
        counter = 7;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(6, 6, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(2, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 1, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(2, 1, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(5, 0, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 4, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 4, train3);

        noOfTrainsInLevel = 3;

        // Three obstacle groups of different kinds are placed in turn: kind 5 on (0, 0) and (1,
        // 0), kind 2 on (0, 1), and kind 6 on the 2 by 2 block from (2, 2) to (3, 3).
        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(0, 0),
                                        new FreeFlow_GridValue(1, 0)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(5));

        arr = new FreeFlow_GridValue[]{ new FreeFlow_GridValue(0, 1)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(2));

        arr = new FreeFlow_GridValue[]{ new FreeFlow_GridValue(2, 2),
                                        new FreeFlow_GridValue(2, 3),
                                        new FreeFlow_GridValue(3, 3),
                                        new FreeFlow_GridValue(3, 2)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(6));


        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    void Action_Level_9()
    {
        counter = 8;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        // A 7 by 6 grid, so train1's entry at (6, 5) sits in the far corner of the coordinate
        // range.
        FreeFlow_GridGenerator.Instance.Create(7, 6, 1.4f, transform);

         train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(6, 5, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 5, train1);

         train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 5, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 2, train2);

         train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(2, 4, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(5, 5, train3);

        noOfTrainsInLevel = 3;

        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(3, 4),
                                        new FreeFlow_GridValue(3, 3),
                                        new FreeFlow_GridValue(3, 2)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(4));

        arr = new FreeFlow_GridValue[]{new FreeFlow_GridValue(0, 5)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(2));

        arr = new FreeFlow_GridValue[]{new FreeFlow_GridValue(2, 2)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(2));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    /// <summary>
    /// First level with four trains and no obstacles. noOfTrainsInLevel = 4 makes AllPathsConnected
    /// animate train1 through train4.
    /// </summary>
    void Action_Level_10()
    {
       counter = 9;
       LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(5, 5, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 4, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(2, 2, train1);


        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 3, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 0, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 2, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 4, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(2, 4, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 2, train4);

        noOfTrainsInLevel = 4;

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    /// <summary>
    /// counter = 10 starts the third background block, so LevelBG uses levelBG[2].
    /// </summary>
    void Action_Level_11()
    {
        counter = 10;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(6, 5, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(5, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 0, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 4, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 2, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(5, 2, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(0, 0, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(5, 4, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 3, train4);

        noOfTrainsInLevel = 4;

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    void Action_Level_12()
    {
        counter = 11;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(5, 5, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 0, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 4, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(0, 1, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 2, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 4, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 4, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(2, 3, train4);

        noOfTrainsInLevel = 4;

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    void Action_Level_13()
    {
        counter = 12;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(6, 6, 1.4f, transform);

         train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(5, 5, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 0, train1);


        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 0, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 4, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(3, 4, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 2, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 4, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(2, 1, train4);

        noOfTrainsInLevel = 4;

        // Three obstacle groups are placed one after another, two of them with the same kind (5)
        // but on different cell pairs.
        FreeFlow_GridValue[] arr = { new FreeFlow_GridValue(2, 4),
							          new FreeFlow_GridValue(2, 3)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(3));

        arr = new FreeFlow_GridValue[]{		new FreeFlow_GridValue(2, 2),
									        new FreeFlow_GridValue(3, 2)
									        };
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(5));


        arr = new FreeFlow_GridValue[]{		new FreeFlow_GridValue(3, 1),
							                new FreeFlow_GridValue(4, 1)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(5));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    void Action_Level_14()
    {
       counter = 13;
       LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(6, 6, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 3, train1);


        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(5, 0, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(0, 3, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(3, 2, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 4, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 3, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 1, train4);

        noOfTrainsInLevel = 4;

        FreeFlow_GridValue[] arr = {new FreeFlow_GridValue(1, 4)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(2));

        // Kind 4 is laid along the column x = 2 from y = 4 down to y = 1, with single kind-2 cells
        // at (1, 4) and (3, 1) on either side of it.
        arr = new FreeFlow_GridValue[]{ new FreeFlow_GridValue(2, 4),
                                        new FreeFlow_GridValue(2, 3),
                                        new FreeFlow_GridValue(2, 2),
                                        new FreeFlow_GridValue(2, 1)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(4));

        arr = new FreeFlow_GridValue[]{ new FreeFlow_GridValue(3, 1)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(2));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    /// <summary>
    /// First five-train level, using trainsData[4] for train5. That requires at least five entries
    /// in trainsData and noOfTrainsInLevel = 5.
    /// </summary>
    void Action_Level_15()
    {
        counter = 14;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(6, 6, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 5, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(2, 2, train1);


        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(2, 4, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 1, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(3, 2, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(5, 0, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 4, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 4, train4);

        train5 = FreeFlow_Train.Instance.trainsData[4];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(5, 1, train5);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 5, train5);

        noOfTrainsInLevel = 5;

        FreeFlow_GridValue[] arr = {new FreeFlow_GridValue(3, 3)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(2));

        arr = new FreeFlow_GridValue[]{ new FreeFlow_GridValue(4, 3),
                                        new FreeFlow_GridValue(4, 2),
                                        new FreeFlow_GridValue(4, 1)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(4));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    /// <summary>
    /// counter = 15 starts the last background block, so LevelBG uses levelBG[3].
    /// </summary>
    void Action_Level_16()
    {
        counter = 15;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(6, 6, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(5, 2, train1);


        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 4, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(5, 5, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 0, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 2, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(5, 0, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(2, 2, train4);


        noOfTrainsInLevel = 4;

        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(2, 3),
                                    new FreeFlow_GridValue(3, 3)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(5));

        arr = new FreeFlow_GridValue[]{ new FreeFlow_GridValue(4, 3)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(2));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    void Action_Level_17()
    {
        counter = 16;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        // A 7 by 6 grid in which train5 crosses from (6, 3) to (0, 3), the full width of the first
        // coordinate.
        FreeFlow_GridGenerator.Instance.Create(7, 6, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 4, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 2, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(5, 1, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(2, 4, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 3, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 2, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(2, 3, train4);

        train5 = FreeFlow_Train.Instance.trainsData[4];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(6, 3, train5);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(0, 3, train5);

        noOfTrainsInLevel = 5;

        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(1, 4),
                                        new FreeFlow_GridValue(1, 3)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(3));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    /// <summary>
    /// Five trains plus two obstacle groups: kind 3 on (3, 1) and (3, 0), and kind 2 on the corner
    /// cell (0, 0).
    /// </summary>
    void Action_Level_18()
    {
        counter = 17;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(7, 6, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 2, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 0, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(2, 0, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 2, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(2, 4, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 0, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(3, 2, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 3, train4);

        train5 = FreeFlow_Train.Instance.trainsData[4];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(6, 0, train5);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 3, train5);

        noOfTrainsInLevel = 5;

        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(3, 1),
									    new FreeFlow_GridValue(3, 0)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(3));

        arr = new FreeFlow_GridValue[]{	new FreeFlow_GridValue(0, 0)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(2));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;

    }

    void Action_Level_19()
    {
        counter = 18;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(7, 6, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(5, 0, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 0, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 2, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(3, 3, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 0, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(6, 0, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(5, 4, train4);

        train5 = FreeFlow_Train.Instance.trainsData[4];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(6, 3, train5);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(0, 4, train5);

        noOfTrainsInLevel = 5;

        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(1, 2),
									    new FreeFlow_GridValue(1, 1)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(3));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    /// <summary>
    /// Last level, counter = 19, so TrainReached's counter + 1 equals 20 when it compares against
    /// saved progress.
    /// </summary>
    void Action_Level_20()
    {
        counter = 19;
        LevelBG();
        Camera.main.transform.position = Vector3.zero;

        FreeFlow_GridGenerator.Instance.Create(7, 6, 1.4f, transform);

        train1 = FreeFlow_Train.Instance.trainsData[0];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 0, train1);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 5, train1);

        train2 = FreeFlow_Train.Instance.trainsData[1];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 5, train2);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(3, 3, train2);

        train3 = FreeFlow_Train.Instance.trainsData[2];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(1, 4, train3);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(2, 2, train3);

        train4 = FreeFlow_Train.Instance.trainsData[3];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(4, 3, train4);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(0, 4, train4);

        train5 = FreeFlow_Train.Instance.trainsData[4];
        FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(5, 5, train5);
        FreeFlow_LevelDesign.Instance.SetTrainExitPoint(5, 0, train5);

        noOfTrainsInLevel = 5;

        FreeFlow_GridValue[] arr = {	new FreeFlow_GridValue(3, 5),
									    new FreeFlow_GridValue(3, 4)};
        FreeFlow_LevelDesign.Instance.SetObstacle(arr, FreeFlow_Obstacles.Instance.GetObstacleData(3));

        FreeFlow_LevelDesign.Instance.StartGame();
        FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
    }

    /// <summary>
    /// Runs once the level design reports that all paths are connected. It hides the menu button
    /// until the level finishes and plays the success vocal. It then starts the path animation of
    /// the first noOfTrainsInLevel trains, each with a callback that passes that train to
    /// TrainReached.
    /// </summary>
    void AllPathsConnected()
    {
        MenuBtn.SetActive(false);
        SoundManager._Instance.PlayVocalForceWithForce(correctPath);
        // Each case animates trains 1 to N. A value outside 1–5 matches no case, so no train moves
        // and TrainReached is never called.
        switch (noOfTrainsInLevel)
        {
            case 1:
                // The lambda captures the field train1, not a copy, so TrainReached receives
                // whatever train1 holds when the animation finishes.
                train1.AnimatePath(() =>
                {
                    TrainReached(train1);
                });
                break;
            case 2:
                train1.AnimatePath(() =>
                {
                    TrainReached(train1);
                });

                train2.AnimatePath(() =>
                {
                    TrainReached(train2);
                });

                break;
            case 3:
                train1.AnimatePath(() =>
                {
                    TrainReached(train1);
                });

                train2.AnimatePath(() =>
                {
                    TrainReached(train2);
                });
                train3.AnimatePath(() =>
                {
                    TrainReached(train3);
                });
                break;
            case 4:
                train1.AnimatePath(() =>
                {
                    TrainReached(train1);
                });
                train2.AnimatePath(() =>
                {
                    TrainReached(train2);
                });
                train3.AnimatePath(() =>
                {
                    TrainReached(train3);
                });
                train4.AnimatePath(() =>
                {
                    TrainReached(train4);
                });
                break;
            case 5:
                train1.AnimatePath(() =>
                {
                    TrainReached(train1);
                });
                train2.AnimatePath(() =>
                {
                    TrainReached(train2);
                });
                train3.AnimatePath(() =>
                {
                    TrainReached(train3);
                });
                train4.AnimatePath(() =>
                {
                    TrainReached(train4);
                });
                train5.AnimatePath(() =>
                {
                    TrainReached(train5);
                });
                break;
        }
    }

    /// <summary>
    /// Shows the menu button again. TrainReached calls it when the last train arrives, undoing the
    /// hide done in AllPathsConnected.
    /// </summary>
    void SettingBtnTrue()
    {
        MenuBtn.SetActive(true);
    }

    /// <summary>
    /// Receives the value of "LevelPlayed" read in TrainReached.
    /// </summary>
    public int z;

    /// <summary>
    /// Called once per train when its animation finishes. The level counts as complete only when
    /// the count equals noOfTrainsInLevel exactly.
    /// </summary>
    void TrainReached(FreeFlow_TrainData data)
    {
        // With three trains, the third arrival raises the count from 2 to 3, which matches and
        // triggers completion. The first two arrivals only get the per-train effects at the end of
        // this method.
        totalTrainReached++;
        if (noOfTrainsInLevel == totalTrainReached)
        {
            SettingBtnTrue();
            // Invoke calls the method by name two seconds later, giving the completion particles
            // and sounds time to play before the view returns to the menu.
            Invoke("Action_LevelBtn", 2f);
            particlePlay(1, new Vector3(0, 0, 3));
            // Progress is saved only while LevelsPlayed is below 21.
            if (LevelsPlayed < 21)
            {
                PlayerPrefsX.GetInt("PlaneControlLevels", out x);
                // Unlocks the next level only when the finished level is the newest unlocked one
                // or beyond it. With a saved value of 3, finishing level 3 (counter 2) gives 3 >=
                // 3, so the value becomes 4 and level 4 unlocks; finishing level 1 (counter 0)
                // gives 1 >= 3, so nothing changes.
                if (counter + 1 >= x)
                {
                    x++;
                    LevelsPlayed = x;
                    PlayerPrefsX.SetInt("PlaneControlLevels", LevelsPlayed);
                    PlayerPrefsX.Save();
                }
                // Re-enables buttons 0 to LevelsPlayed - 1, up to the twentieth. This undoes the dimming that Start
                // applied, so a newly unlocked level can be clicked without reloading the scene.
                for (int i = 0; i < LevelsPlayed && i < 20; i++)
                {
                    Levels[i].GetComponent<Collider>().enabled = true;
                    Levels[i].GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, 1f);
                }
            }
        }
        // Runs for every arriving train, not just the last one. If "LevelPlayed" can be read and
        // is below 8, it is raised to 8, the scroll position is set to match, and the change is
        // saved.
        int level = 8;
        if (PlayerPrefsX.GetInt("LevelPlayed", out z))
        {
            if (z < level)
            {
                PlayerPrefsX.SetInt("LevelPlayed", level);
                LevelScreenScript.ScrollId = level;
                PlayerPrefsX.Save();
            }
        }
        // The random indices run 0–2 and 0–16 because Random.Range's integer upper bound is
        // exclusive. SoundManager's particles array therefore needs three clips and
        // appreciationSounds needs seventeen.
        SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0, 3)]);
        SoundManager._Instance.PlayVocalForceWithForce(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
        // Plays the per-train burst at the arriving train's position, one unit closer on z.
        particlePlay(0, data.trainTransfrom.position + new Vector3(0, 0, -1));
    }

}
