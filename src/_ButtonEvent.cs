/*
 * Forwards mouse events on two named buttons to _GameScript through AllRefrence, choosing the
 * handler by this object's own name.
 */
using UnityEngine;

public class _ButtonEvent : MonoBehaviour {

	public AllRefrence Allref;

	/// <summary>
	/// Falls back to the scene object named "Allrefrence" when Allref is not assigned in the
	/// inspector.
	/// </summary>
	void Awake()
	{
		if(Allref == null)
		{
			Allref = GameObject.Find("Allrefrence").GetComponent<AllRefrence>();
		}
	}
	void OnMouseUpAsButton()
	{
		if(gameObject.name == "_ButtonScannerframe")
		{
			Allref.ScriptOfGame.Button_Scanner();
		}
		else if(gameObject.name == "_ButtonScrewdriver")
		{
			Allref.ScriptOfGame.Button_Screwdriver();
		}
	}

	void OnMouseDown()
	{
		if(gameObject.name == "_ButtonScannerframe")
		{
			Allref.ScriptOfGame.Button_ScannerMouseDown();
		}
	}

	void OnMouseUp()
	{

		if(gameObject.name == "_ButtonScannerframe")
		{
			Allref.ScriptOfGame.Button_ScannerMouseUp();
		}

	}
}
