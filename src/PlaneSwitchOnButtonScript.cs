/*
 * Moves a plane switch to x 3.5 when clicked, playing SwitchSound and adding to a shared count
 * that Start resets.
 */
using UnityEngine;
using PRIDALIN;
public class PlaneSwitchOnButtonScript : MonoBehaviour {
	public static bool PlaneSwitchPressedFlag = false;
	
	public Vector3 targetPos;
	public static int SwitchOnCount;
	public PRIDALINAnimationCurve ac;
	public AudioClip SwitchSound;
	// Use this for initialization
	void Start () {
	PlaneSwitchPressedFlag = false;
	SwitchOnCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUpAsButton()
	{
		
		// Disabling the collider first means each switch takes only one click.
		transform.GetComponent<Collider>().enabled = false;
		if(!PlaneSwitchPressedFlag)
		{
			SoundManager._Instance.PlayingFxSoundsWithForce(SwitchSound);
#region Move switch on Up
			targetPos = new Vector3(3.5f,transform.position.y,transform.position.z);
			Animation2D.DoAnimate(transform, targetPos, Animation2D.AnimationMode.Position,false,0.1f,ac,0.8f,Vector3.one);
			// SwitchOnCount is static, so it counts presses across all switches.
			SwitchOnCount +=1;
#endregion
		}
	}
}
