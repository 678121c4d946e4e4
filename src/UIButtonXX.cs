/*
 * Makes a collider-based button grow while pressed and shrink back on release. On a click, it
 * sends "Action_" plus the object's name to Button_Reference, for example "Action_Play" for a
 * button named Play. Every mouse handler does nothing while InputX.enabled is false.
 */
using UnityEngine;
using PRIDALIN;

public class UIButtonXX : MonoBehaviour
{
		
		public GameObject Button_Reference;
		private	Vector3 Button_Default_scale;
		public Vector3 Button_Scale = new Vector3(1.2f,1.2f,1.2f);

		
		private Transform _transform = null;

		string btn_name;
    public  bool Reposition_Required = false;  // set it  true to reset the position of HUD  when doing camera based scale
		private Vector3 Down_Pos, Up_Pos;
		
		private float height_dataset;
		private float width_dataset;
		
		public float referenceAspect = 1.33333f;

        void Awake()
        {

            _transform = transform;

            if (Reposition_Required)
            {
                
                Vector3 pos = _transform.localPosition;
                // Example: with a 1920×1080 screen (aspect 1.777) and a reference aspect of 1.333,
                // an x of 3 becomes 3·1.777/1.333 ≈ 4.
                pos.x = ((float)Screen.width / Screen.height) * pos.x / referenceAspect;
                _transform.localPosition = pos;
            }
		
			width_dataset = Screen.width / 1500f;
			height_dataset = Screen.height / 1200f;
		
    		Button_Default_scale =  _transform.localScale;
			
        }


		
		void OnMouseDown()
		{
			if (!InputX.enabled)
				return;

			
			Down_Pos = _transform.position ;
			
			_transform.localScale = new Vector3(Button_Scale.x , Button_Scale.y  , _transform.localScale.z ) ;

			
		}		
		
		void OnMouseUpAsButton()
		{
			if (!InputX.enabled)
				return;
			
			Up_Pos = _transform.position ;
			
			if(Button_Reference == null)
			{
				Debug.Log("Error..! : Please assign the button Reference or button reference is not active") ;
			}
			else
			{
				float dist = Vector3.Distance(Down_Pos , Up_Pos) ;

                // The click fires only if the button moved less than 0.2 units between press and
                // release.
                if (dist < 0.2f)
				{
					// eg passing Action btn as   (Action_btn) .
					btn_name = name ;
					Button_Reference.SendMessage("Action_" + btn_name) ;
				}
				
				_transform.localScale = Button_Default_scale ;
				
			}		
		}
		

	void OnMouseUp()
	{
		if (!InputX.enabled)
			return;

		// This restores the scale even when the release happens off the button, where
		// OnMouseUpAsButton does not fire.
		_transform.localScale = Button_Default_scale ;
	}	

}
