/*
 * Sets a static flag on click and plays the button sound; Start resets the flag to false.
 */
using UnityEngine;

public class UperButtonClick : MonoBehaviour {
	public static bool UperButtonclickFlag;
	void Start () {
		UperButtonclickFlag = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUpAsButton()
	{
		SoundManager._Instance.Button_AudioSource.Play();
		UperButtonclickFlag = true;
	}
}
