/*
 * Runs a selection screen. Start places the panel and back button high, plays a voice clip and
 * animates both into place, with the back button starting after 1.5 s. Each Action_PlaneN starts a
 * coroutine that disables five button colliders, plays particles at the chosen button, stores its
 * index in planeSelected and loads LevelSelection 1.5 s later. Escape and the back action load
 * HomeScreen.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class PlaneSelectionScript : MonoBehaviour {
	
	public PRIDALINAnimationCurve  animcurve ;
	public Transform panel;
	public Transform targetPanel;
	public Transform backBtn ;
	public static int planeSelected;
	public ParticleSystem tapParticles;
	public Transform buttonsObjs;
	public AudioClip choseFavPlane ;
	

	void Start () 
	{
		
		panel.position = new Vector3(panel.position.x,10,panel.position.z);
		backBtn.position = new Vector3(backBtn.position.x,6,backBtn.position.z);
		SoundManager._Instance.PlayVocalForceWithForce(choseFavPlane);
		Animation2D.DoAnimate (panel,targetPanel.position,Animation2D.AnimationMode.Position,false,0,animcurve,1.5f,Vector3.one);
		Animation2D.DoAnimate (backBtn,new Vector3(backBtn.position.x,4.18f,backBtn.position.z),Animation2D.AnimationMode.Position,false,1.5f,animcurve,1f,Vector3.one);
		
		// CheckMore runs half a second later, setting showMoreBtn and repositioning the persistent
		// MoreDontDestroy object if one exists.
		Invoke("CheckMore",0.5f);
		
		
	}
	
	void Update ()
	{
		if (InputX.GetKeyUp(KeyCode.Escape))
		{

			Action_BackBtn();

		}
	}
	
	
	
	void Action_LocaliztionBtn()
	{

		// Shows the language menu through its singleton and plays the shared button click.
		PRIDALINMultiLanguageMenu.Instance.Show ();
		SoundManager._Instance.Button_AudioSource.Play ();
	}


	void CheckMore()
	{
		SoundManager.showMoreBtn=true;
	    if(MoreDontDestroy._Instance)
	    MoreDontDestroy._Instance.RepositionEveryScene();
	}
	

	
	IEnumerator GoToLevelScreen(int index)
	{
		// Children 0 to 4 lose their colliders first, so buttonsObjs needs at least five children
		// or GetChild throws.
		for(int i=0;i<5;i++)
			{
				buttonsObjs.GetChild(i).GetComponent<Collider>().enabled=false;
			}
		SoundManager._Instance.Button_AudioSource.Play ();
		yield return new WaitForSeconds(0.0f);

		tapParticles.transform.position = buttonsObjs.GetChild(index).position+new Vector3(0,0f,-2);
		// Integer Random.Range excludes its upper bound, so one of particles[0] to particles[2] is
		// picked.
		SoundManager._Instance.PlayExtraSounds (SoundManager._Instance.particles[Random.Range(0,3)]);
		tapParticles.Play();
		// Static, so the chosen index is still readable after LevelSelection replaces this scene.
		planeSelected = index;
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("LevelSelection");
		
	}
	
	void Action_Plane1()
	{
		StartCoroutine( GoToLevelScreen(0));
	}
	
	void Action_Plane2()
	{
		StartCoroutine( GoToLevelScreen(1));
	}
	
	
	void Action_Plane3()
	{
		StartCoroutine( GoToLevelScreen(2));
	}
	
	void Action_Plane4()
	{
		StartCoroutine( GoToLevelScreen(3));
	}

	void Action_Plane5()
	{
		StartCoroutine( GoToLevelScreen(4));
		
		
	}

	void Action_BackBtn()
	{

		SoundManager._Instance.Button_AudioSource.Play();
		Application.LoadLevel("HomeScreen");
	}

}
