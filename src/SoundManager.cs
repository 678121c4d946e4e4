/*
 * Keeps one audio manager alive across scene loads and turns all sound on or off through the
 * global AudioListener.volume, storing the choice in PlayerPrefs. Each play method either
 * interrupts the clip on its source or skips the new clip while the source is busy.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public bool SoundON  ;
	public int sound_value_prefs ;

	public static bool IsLoaded  ;

	public  AudioSource Vocal_AudioSource ;
	public  AudioSource Fx_AudioSource ;
	public  AudioSource Button_AudioSource ;
	public  AudioSource BG_AudioSource ;
	public AudioSource Extra_AudioSource ;

	public AudioClip[] particles ;
	public AudioClip[] appreciationSounds ;

	public  static  SoundManager _Instance;

	public static bool showMoreBtn = false;

	private void Awake()
	{
		
		
		// FOR SINGLETON _>
		
		if(_Instance==null)
		{
			// The first instance claims the slot and survives scene loads. It then passes the next
			// check because _Instance equals this, while any later copy is destroyed.
			_Instance = this;
            DontDestroyOnLoad(gameObject);
            IsLoaded = true;
		}
		
		
		if(_Instance!=this)
		{
			Destroy(gameObject);
		}
	}

	void Start()
	{
		// FOR THE SOUND  PLAYERPREFS INT =1 IS SOUND ON , sound =0 is SOUNDOFF 
		
		if(PlayerPrefs.HasKey("sound_is"))
		{
			// A stored value other than 0 or 1 matches neither branch, so SoundON and the volume
			// keep their defaults.
			sound_value_prefs = PlayerPrefs.GetInt("sound_is") ;
			
			if(sound_value_prefs.Equals(0))
			{
				
				SoundON = false   ;
				
				AudioListener.volume = 0 ;
				
				PlayerPrefs.SetInt("sound_is" , 0 ) ;
				PlayerPrefs.Save() ;
			}
			else if(sound_value_prefs.Equals(1))
			{
				
				SoundON = true   ;
				
				AudioListener.volume = 1 ;
				
				PlayerPrefs.SetInt("sound_is" , 1 ) ;
				PlayerPrefs.Save() ;
				
				
			}
		}
		else
		{
			// On a first run, with no key saved, sound defaults to on and that choice is saved.
			PlayerPrefs.SetInt("sound_is" , 1 ) ;
			PlayerPrefs.Save() ;
			
			SoundON = true   ;
			
			AudioListener.volume = 1 ;
			
			
		}
		
	}
	
	
	public void Action_Sound_btn()
	{
		// this method is useful for Action and Sound btn .
		
		
		// SOUND  // FOR THE SOUND  PLAYERPREFS INT =1 IS SOUND ON , sound =0 is SOUNDOFF
		
		if(SoundON == true)
		{
			SoundON = false ;
			
			AudioListener.volume = 0 ;
			
			PlayerPrefs.SetInt("sound_is" , 0 ) ;
			PlayerPrefs.Save() ;
			
		}
		else if(SoundON == false)
		{
			SoundON = true ;
			
			AudioListener.volume = 1 ;
			
			PlayerPrefs.SetInt("sound_is" , 1 ) ;
			PlayerPrefs.Save() ;
			
			// Playing BG sound when SOund is on
			if(BG_AudioSource.isPlaying.Equals(false))
			{
				BG_AudioSource.Play() ;
			}
			
		}
	}
	
	public void PlayingFxSoundsWithForce(AudioClip ADClip )
	{
		// The clip is replaced and played whether or not something was playing, so the new clip
		// always takes over the effects source.
		if(Fx_AudioSource.isPlaying==true)
		{
			Fx_AudioSource.Stop();
			
			Fx_AudioSource.clip=ADClip;
			Fx_AudioSource.Play();
		}
		else
		{
			Fx_AudioSource.clip=ADClip;
			Fx_AudioSource.Play();
		}
	} 
	
	public void PlayingFxSoundsWithoutForce(AudioClip ADClip )
	{
		// While the effects source is busy, the new clip is dropped rather than queued.
		if(Fx_AudioSource.isPlaying==false)
		{
			
			Fx_AudioSource.clip=ADClip;
			Fx_AudioSource.Play();
		}
	}

	public void PlayVocalForceWithForce(AudioClip VocalClip)
	{
		if(Vocal_AudioSource.isPlaying==true)
		{
			Vocal_AudioSource.Stop();
			
			Vocal_AudioSource.clip=VocalClip;
			Vocal_AudioSource.Play();
		}
		else
		{
			Vocal_AudioSource.clip=VocalClip;
			Vocal_AudioSource.Play();
		}
	} 
	
	public void PlayVocalForceWithoutForce(AudioClip VocalClip)
	{
		// While the vocal source is busy, the new clip is ignored.
		if(Vocal_AudioSource.isPlaying==false)
		{
			
			Vocal_AudioSource.clip=VocalClip;
			Vocal_AudioSource.Play();
		}
	}



	public void PlayExtraSounds(AudioClip ExtraSounds  )
	{
		// The extra source always switches to the new clip.
		Extra_AudioSource.clip=ExtraSounds;
		Extra_AudioSource.Play();
	}
}
