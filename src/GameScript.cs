/*
 * Runs one round of a road-box puzzle. On enable it shows the selected plane and gives each road
 * box a random type from 0 to 2 with a matching texture; a countdown coroutine then starts the
 * plane moving. Each frame, Update moves MovableObject toward TargetOfPlane and measures how far
 * the plane is from the next unmatched box. Reaching the target wins the round, and coming within
 * 1.7 units of that box crashes the plane. Box buttons record a type, and
 * CommonMethodForButtonClick accepts it only if it matches the next box, then advances the box
 * index and animates a progress bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PRIDALIN;

public class GameScript : MonoBehaviour
{
    public AllRefrence Allref;
    public TextMesh Countertext;
    public GameObject[] AllRoadBoxArray;
    public Texture2D[] AvailableBoxImage;
    public Texture2D[] FitBoxImage;
    /// <summary>
    /// Type (0–2) of each road box, parallel to AllRoadBoxArray. It is used as an index into
    /// AvailableBoxImage and FitBoxImage, so both need at least three textures.
    /// </summary>
    public int[] BoxGetNumber;

    /// <summary>
    /// Gates both Update and the box buttons; it is true only from the end of the countdown until a
    /// win or a crash.
    /// </summary>
    bool Moving;
    /// <summary>
    /// HaveTocheckNumber is the index of the next unmatched box and runs from 0 to 10.
    /// MyClickedNumber holds the last pressed type; 30 can never equal a box type, because types
    /// only range from 0 to 2.
    /// </summary>
    int HaveTocheckNumber, MyClickedNumber;

    public Transform[] AirPlaneObjs;
    public Transform AirPlane, MovableObject, TargetOfPlane;
    /// <summary>
    /// Written by Update and read by CommonMethodForButtonClick; once all ten boxes are matched it
    /// keeps its last value.
    /// </summary>
    float Distance;
    public GameObject Dust;
    public GameObject GameOverMenu;
    public float speed;

    /// <summary>
    /// Static and copied from PlaneSelectionScript.planeSelected on every enable; used as the index
    /// into AirPlaneObjs.
    /// </summary>
    public static int AirPlaneNumber;
    public GameObject levelFailed, levelCompleted;

    public AudioClip youDashed;
    public AudioClip go321;
    public AudioClip planeContinousSound, planeCrash, planeIsReadyToTakeOff, indicationSound;
    int levelPlayed;

    public GameObject ProgressBar;
    public Transform MainProgressBar;
    public int ProgressID;
    static float Progress = 0;
    void OnEnable()
    {
        // The loop hides the first five planes before showing the chosen one, so AirPlaneObjs
        // needs at least five entries and the selection must fall within them.
        AirPlaneNumber = PlaneSelectionScript.planeSelected;
        AirPlane = AirPlaneObjs[AirPlaneNumber];
        for(int i=0; i<5; i++)
        {
            AirPlaneObjs[i].gameObject.SetActive(false);
        }
        AirPlaneObjs[AirPlaneNumber].gameObject.SetActive(true);

        SoundManager._Instance.PlayVocalForceWithForce(planeIsReadyToTakeOff);
        GameOverMenu.SetActive(false);
        // Resets the round state here because Button_ReplayButton restarts the round by re-running
        // OnEnable.
        MyClickedNumber =30;
        HaveTocheckNumber=0;
        Moving = false;
        StartCoroutine("CountDown");
        Dust.SetActive(false);
        for(int i=0; i < AllRoadBoxArray.Length; i++)
        {
            // Random.Range with int arguments excludes the upper bound, so each box gets type 0, 1
            // or 2.
            BoxGetNumber[i] = Random.Range(0,3);
            AllRoadBoxArray[i].GetComponent<Renderer>().material.mainTexture = AvailableBoxImage[BoxGetNumber[i]];
        }

        MovableObject.position = new Vector3(-1.163639f, 1.775967f, -0.8710938f);
        AirPlane.eulerAngles = new Vector3(0,0,0);
    }

    /// <summary>
    /// Waits 2 s, plays the indication sound, waits 4.3 s, then shows 3, 2, 1 at one-second steps,
    /// so movement starts about 9.3 s after enable.
    /// </summary>
    IEnumerator CountDown()
    {
        yield return new WaitForSeconds(2f);
        SoundManager._Instance.PlayVocalForceWithForce(indicationSound);
        yield return new WaitForSeconds(4.3f);
        SoundManager._Instance.PlayVocalForceWithForce(go321);
        
        Countertext.gameObject.SetActive(true);
        Countertext.text = "3";
        yield return new WaitForSeconds(1);
        Countertext.text = "2";
        yield return new WaitForSeconds(1);
        Countertext.text = "1";
        yield return new WaitForSeconds(1);
        Countertext.gameObject.SetActive(false);

        StartMethod();
        // Starts progress counting from zero; ShowProgressBar reads this count to choose the fill
        // level.
        ProgressID=0;
    }

    void StartMethod()
    {
        // Spins the materials of children 1 and 2 of the plane through their _RotationSpeed
        // property; both the crash branch and the win path set it back to 0.
        for(int i=1; i<3; i++)
            AirPlane.GetChild(i).GetComponent<Renderer>().material.SetFloat("_RotationSpeed", -500);
        Moving = true;
        SoundManager._Instance.PlayingFxSoundsWithForce(planeContinousSound);
        // Looping is set after playback starts so that the engine clip repeats until Update clears
        // it on arrival.
        SoundManager._Instance.Fx_AudioSource.loop = true;
    }
    void Update()
    {
        if(Moving)
        {
            // MoveTowards moves at most speed×deltaTime per frame and lands exactly on the target,
            // so the equality test eventually fails and the else branch runs. For example, speed 2
            // at 0.02 s per frame moves 0.04 units.
            if(TargetOfPlane.position != MovableObject.position)
                MovableObject.position = Vector3.MoveTowards(MovableObject.position, TargetOfPlane.position, Time.deltaTime*speed);
            else
            {
                // Clearing the clip and the loop flag stops the engine sound before the win
                // sequence plays.
                SoundManager._Instance.Fx_AudioSource.clip = null;
                SoundManager._Instance.Fx_AudioSource.loop = false;
                Moving = false;
                LevelCompletedSucessFully();
            }

            // Hard-coded to ten boxes, so AllRoadBoxArray needs at least ten entries. Once all ten
            // are matched, the index is never read again.
            if (HaveTocheckNumber<10)
            {
                Distance = Vector3.Distance(AirPlane.position, AllRoadBoxArray[HaveTocheckNumber].transform.position);
            }

            // The crash test uses the distance to the next unmatched box only, so matched boxes
            // are safe to pass.
            if(Distance < 1.7f)
            {
                for(int i=1; i<3; i++)
                    AirPlane.GetChild(i).GetComponent<Renderer>().material.SetFloat("_RotationSpeed", 0);
                SoundManager._Instance.Fx_AudioSource.loop = false;
                SoundManager._Instance.PlayingFxSoundsWithForce(planeCrash);
                SoundManager._Instance.PlayVocalForceWithoutForce(youDashed);
                Moving = false;
                Debug.Log("Crash Plane");
                AirPlane.eulerAngles = new Vector3(0,0,-9.8f);
                Dust.SetActive(true);
                levelCompleted.SetActive(false);
                levelFailed.SetActive(true);
                // Shows the game-over menu one second later, which leaves time for the crash
                // effects.
                Invoke("ShowMenu", 1);
            }
        }
    }
    void ShowMenu ()
    {
        GameOverMenu.SetActive(true);
        // Hides the settings buttons while the menu is showing; Button_ReplayButton shows them
        // again.
        PuzzleDriveScript.Instance.settingBtns.SetActive(false);
    }
    /// <summary>
    /// Box buttons are ignored unless the plane is moving, so presses during the countdown or after
    /// the round ends do nothing.
    /// </summary>
    public void Button_Box0()
    {
        if(Moving)
        {
            SoundManager._Instance.Button_AudioSource.Play();
            MyClickedNumber =0;
            CommonMethodForButtonClick();

            Debug.Log("Box0 Clicked");
        }
    }

    public void Button_Box1()
    {
        if(Moving)
        {
            SoundManager._Instance.Button_AudioSource.Play();
            MyClickedNumber = 1;
            CommonMethodForButtonClick();

            Debug.Log("Box1 Clicked");
        }
    }

    public void Button_Box2()
    {
        if(Moving)
        {
            SoundManager._Instance.Button_AudioSource.Play();
            MyClickedNumber = 2;
            CommonMethodForButtonClick();

            Debug.Log("Box2 Clicked");
        }
    }

    public void Button_MenuButton()
    {
        SoundManager._Instance.Button_AudioSource.Play();
        // Loads the level-selection scene by name, so a scene called "LevelSelection" must be in
        // the build.
        Application.LoadLevel("LevelSelection");
        Debug.Log("MenuButton Clicked plz load your Menu scene..");
    }

    public void Button_ReplayButton()
    {
        PuzzleDriveScript.Instance.particleCompletion[2].Stop();
        SoundManager._Instance.Button_AudioSource.Play();
        PuzzleDriveScript.Instance.settingBtns.SetActive(true);
        Debug.Log("ReplayButton Clicked");
        // Disabling and then re-enabling calls OnDisable and then OnEnable, which re-randomises
        // the boxes, resets the position and starts a new countdown.
        this.enabled =false;this.enabled = true;
    }

    void CommonMethodForButtonClick()
    {
        // A match only counts within 9.9 units of the next box, so the player cannot fill boxes
        // far ahead, and only while one of the ten boxes is left.
        if(HaveTocheckNumber<10 && MyClickedNumber == BoxGetNumber[HaveTocheckNumber] && Distance < 9.9f)
        {
            // Plays particle effect 0 one unit closer along negative z than the matched box.
            PuzzleDriveScript.Instance.particlePlay(0, AllRoadBoxArray[HaveTocheckNumber].transform.position + new Vector3(0, 0, -1));
            // The integer range gives indices 0–16, so appreciationSounds needs at least 17 clips.
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            // Swaps the box to its fitted texture of the same type, which marks it as matched.
            AllRoadBoxArray[HaveTocheckNumber].GetComponent<Renderer>().material.mainTexture = FitBoxImage[MyClickedNumber];
            // Clears the pressed type after it has been used.
            MyClickedNumber =30;
            HaveTocheckNumber++;
            ProgressID++;
            // Starts a new coroutine on every match, so fast matches can run several progress
            // animations at once.
            StartCoroutine(ShowProgressBar());
        }
    }

    void LevelCompletedSucessFully()
    {
        // Only when this call returns true and the stored value is below 7 does it raise
        // LevelPlayed and the level screen's ScrollId to 7 and save.
        if (PlayerPrefsX.GetInt("LevelPlayed", out levelPlayed))
        {
            if(levelPlayed<7)
            {
                PlayerPrefsX.SetInt("LevelPlayed", 7);
                LevelScreenScript.ScrollId = 7;
                PlayerPrefsX.Save();
            }
        }

        // Stops children 1 and 2, which StartMethod spins.
        for(int i=1; i<3; i++)
            AirPlane.GetChild(i).GetComponent<Renderer>().material.SetFloat("_RotationSpeed",0);
        SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
        // Plays particle effect 1 eight units along negative z from the target.
        PuzzleDriveScript.Instance.particlePlay(1, TargetOfPlane.position + new Vector3(0, 0, -8));
        levelCompleted.SetActive(true);
        levelFailed.SetActive(false);
        Debug.Log("Level Sucess");
        Invoke("ShowMenu", 1);
    }
    void OnDisable()
    {
    }
    /// <summary>
    /// Blocks InputX and the settings buttons, plays a sound, and waits 0.5 s. It then raises the
    /// bar material's _CutOff from its current value to ProgressID/10 in steps of 0.005, one step
    /// per frame, holds for 1 s, and restores input.
    /// </summary>
    IEnumerator ShowProgressBar()
    {
        InputX.enabled = false;
        ProgressBar.SetActive(true);
        PuzzleDriveScript.Instance.settingBtns.SetActive(false);

        SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.particles[Random.Range(0, 4)]);
        yield return new WaitForSeconds(0.5f);

        // ProgressID values 1 to 10 map to fill levels 0.1 to 1.0; any other value skips the
        // animation and only waits. For example, going from 0.1 to 0.2 takes about 20 frames.
        if(ProgressID==1)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for(float t=currentCutOff; t<=0.1f; t+=0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", t);
            }
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            // Sets the exact level after the loop, because summing 0.005 in floating point can
            // stop just short of it.
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.1f);
        }

        else if(ProgressID==2)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for(float t=currentCutOff; t<=0.2f; t+=0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", t);
            }
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.2f);
        }

        else if(ProgressID==3)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for(float t=currentCutOff; t<=0.3f; t+=0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", t);
            }
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.3f);
        }

        else if(ProgressID==4)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for(float t=currentCutOff; t<=0.4f; t+=0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", t);
            }
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.4f);
        }

        else if(ProgressID==5)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for(float t=currentCutOff; t<=0.5f; t+=0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", t);
            }
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.5f);
        }

        else if(ProgressID==6)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for(float t=currentCutOff; t<=0.6f; t+=0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", t);
            }
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.6f);
        }

        else if(ProgressID==7)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for(float t=currentCutOff; t<=0.7f; t+=0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", t);
            }
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.7f);
        }

        else if(ProgressID==8)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for(float t=currentCutOff; t<=0.8f; t+=0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", t);
            }
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.8f);
        }

        else if(ProgressID==9)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for(float t=currentCutOff; t<=0.9f; t+=0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", t);
            }
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 0.9f);
        }

        else if(ProgressID==10)
        {
            float currentCutOff = MainProgressBar.GetComponent<Renderer>().material.GetFloat("_CutOff");
            for(float t=currentCutOff; t<=1f; t+=0.005f)
            {
                yield return new WaitForEndOfFrame();
                MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", t);
            }
            SoundManager._Instance.PlayExtraSounds(SoundManager._Instance.appreciationSounds[Random.Range(0, 17)]);
            MainProgressBar.GetComponent<Renderer>().material.SetFloat("_CutOff", 1f);
        }

        // Holds the filled bar on screen for one second before hiding it.
        yield return new WaitForSeconds(1f);

        PuzzleDriveScript.Instance.settingBtns.SetActive(true);
        ProgressBar.SetActive(false);
        // Input comes back only when this coroutine finishes; while it runs, the countdown and the
        // plane continue.
        InputX.enabled = true;
    }
}
