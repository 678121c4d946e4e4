/*
 * Keeps a single instance of this component alive across scene loads and moves its object between
 * two fixed positions chosen by SoundManager.showMoreBtn.
 */
using UnityEngine;

public class MoreDontDestroy : MonoBehaviour
{

	public static MoreDontDestroy _Instance;
	public static bool IsLoaded=false;

	// Use this for initialization
	void Awake ()
	{
	
	 if(_Instance==null)
		{
		_Instance=this;

		DontDestroyOnLoad(this.gameObject);
		IsLoaded = true;
		}
		
 	   // Only a later copy, which finds _Instance already set to the first one, reaches Destroy
 	   // here.
 	   if(_Instance!=this)
		{
		Destroy(gameObject);
		}


	}
	
   public void RepositionEveryScene()
	{
		if(SoundManager.showMoreBtn==true)
			{
				transform.position = new Vector3(4.48f,4.23f,-0.61f);
			}
		else
			{
				transform.position = new Vector3(-104.48f,4.23f,-0.61f);
			}
	}
}
