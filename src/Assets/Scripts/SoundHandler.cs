using UnityEngine;

public class SoundHandler : MonoBehaviour
{
	/******  The Main Variables Used In our code *********/ 
	
	public AudioClip _AudGameBGM;
	public AudioClip _audClick;
	public AudioClip _audCrash;
	public AudioClip _audBlast;
	public AudioClip _audStep;
	public static SoundHandler mInstance;

	/****** The Instance In the Class *******/
	public static SoundHandler Instance {
		get{ return mInstance; }
	}

	void Start () 
	{
		mInstance=this;
	}
	
	void Update () {
	
	}

	/****** This Function is used to Pause the BG Music ********/
	public void PauseBackGroundSound()
	{
		Camera.main.GetComponent<AudioSource>().Pause();
	}

	/**** This Function is used To Play Back Ground Music *****/
	public void PLayBackGroundSound()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			Camera.main.GetComponent<AudioSource>().clip=_AudGameBGM;
			Camera.main.GetComponent<AudioSource>().Play();
		}
		else{
			Camera.main.GetComponent<AudioSource>().Stop();
		}
	}
	/***** Function which Plays the Click Sound  after we Press any Of The UIButtons ***/
	public void PlayClickSound()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			Camera.main.GetComponent<AudioSource>().PlayOneShot(_audClick);
		}
	}

	/**** Function Which Plays the Truck Crash Sound ****/
	public void PlayCrashSound()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			Camera.main.GetComponent<AudioSource>().PlayOneShot(_audCrash);
		}
	}

	/**** Function which Plays the Truck Blasts Sound after The Crash ***/
	public void PlayBlastSound()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			Camera.main.GetComponent<AudioSource>().PlayOneShot(_audBlast);
		}
	}

	/**** Fucntion Which Plays the Player's Step/jump Sound ***/
	public void PlayJumpSound()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			Camera.main.GetComponent<AudioSource>().PlayOneShot(_audStep);
		}
	}
}
