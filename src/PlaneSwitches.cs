using UnityEngine;

public class PlaneSwitches : MonoBehaviour {
	/// <summary>
	/// Static flag reset in Start and set on release, read by other scripts.
	/// </summary>
	public static bool PlaneSwitchFlag;
	
	// Use this for initialization
	void Start () {
	PlaneSwitchFlag = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUpAsButton()
	{
		PlaneSwitchFlag = true;
		SoundManager._Instance.Button_AudioSource.Play();
	}
}
