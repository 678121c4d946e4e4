/*
 * A switch that turns on only once. Every click plays SwitchSound, but only the first click swaps
 * to EngineButtonTexture[1] and adds one to the shared static ButtonOnCount. Each instance's Start
 * resets that count to 0.
 */
using UnityEngine;
using PRIDALIN;

public class CheckUperButtonClickScript : MonoBehaviour {
	
	public Texture2D[] EngineButtonTexture;

	public bool clicked;

	public AudioClip SwitchSound;

	public static int ButtonOnCount = 0;

	// Use this for initialization
	void Start () {
		transform.gameObject.GetComponent<Renderer>().material.mainTexture = EngineButtonTexture[0];
		ButtonOnCount = 0;

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseUpAsButton()
	{
		SoundManager._Instance.PlayingFxSoundsWithForce(SwitchSound);

		if (!clicked) {
			transform.gameObject.GetComponent<Renderer> ().material.mainTexture = EngineButtonTexture [1];
			ButtonOnCount++;
			clicked = true;
		}
	}

	}
