using UnityEngine;

public class PlaneSimulator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only logs the press.
	/// </summary>
	void Action_Button()
	{
		print("Button Clicked");
	}
}
