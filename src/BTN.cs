using UnityEngine ;

/// <summary>
/// Click handler that forwards to a method named "Action_" plus this object's name and briefly
/// shrinks the button as feedback.
/// </summary>
public class BTN : MonoBehaviour
{
	
	// This is the object in which the function is to be called from
	public GameObject Button_Reference ;
	
	// Bottom Normal Scale of the button
	private Vector3 Button_Default_scale ;
	
	// Scale of the button when it is pressed
	public Vector3 Button_Scale ;
		
	private string btn_name;
	
	// Register a mouse up event ###############
	void OnMouseUpAsButton ()
	{
		// Check if you have referenced the Button_Reference object
		if ( Button_Reference == null )
		{
			Debug.LogError ( "Error..! : Please assign the button Reference or button reference is not active" ) ;
		}
		else
		{
			// Getting the button normal scale
			Button_Default_scale =  gameObject.transform.localScale ;
			//Getting name of pressd button
			btn_name = name;
			// Calling the function from any desired object
			Button_Reference.SendMessage (  "Action_"+ btn_name) ;
		
			// Resetting the scale to the one specified in the editor
			transform.localScale =  new Vector3 ( Button_Scale.x , Button_Scale.y , transform.localScale.z ) ;
			
			// Working on the effect of the button now
			Invoke ("Button_Effect", 0.05f ) ;
		}
	}
	
	// Apply the button effect by changing the scale
	void Button_Effect ()
	{
		transform.localScale = Button_Default_scale ;
	}
}
