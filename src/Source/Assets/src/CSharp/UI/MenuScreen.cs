/*
 * On first launch, seeds the FirstTime, Sound and HighScore preferences, then binds the canvas to
 * the HUD camera, finds the game manager, spawns a truck effect and syncs the sound toggle. Play
 * hides every child, triggers the blast effect and sound, and one second later StartGame destroys
 * the effect, reloads the game unpaused and switches to the HUD screen. The first Escape press
 * sends a quit request out; later presses quit the app.
 */
using UnityEngine;

public class MenuScreen : MonoBehaviour {

    public GameObject _goGameManger;
    public GameObject _goTruckEffect;

    GameObject mgoTruckEffect;
    public GameObject _goSoundOn;
    public GameObject _goSoundOff;

    int Soundsate;
    int iQuit;
    // Use this for initialization

    void Start ()
    {
        // FirstTime reads 0 when unset, so these defaults are written only once, with sound
        // starting enabled.
        if (PlayerPrefs.GetInt("FirstTime") != 1)
        {
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("HighScore", 0);
        }
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUD_camara").GetComponent<Camera>();
        _goGameManger = GameObject.Find("GameManager");
        mgoTruckEffect = Instantiate(_goTruckEffect) as GameObject;
        soundButton();

        UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnMoseButtonClick(GameObject goButton)
    {
        SoundHandler.Instance.PlayClickSound();
        string __Name = goButton.name;
        if (__Name == "Play")
        {
            // The one second delay lets the blast play before StartGame destroys the effect
            // object.
            Invoke("StartGame", 1.0f);
            PlayEffect();
            foreach (Transform trans in transform)
                trans.gameObject.SetActive(false);
        }

        else if (__Name == "SoundOn")
        {
            PlayerPrefs.SetInt("Sound", 0);
            soundButton();

        }

        else if(__Name == "SoundOff")
        {
            PlayerPrefs.SetInt("Sound", 1);
            soundButton();
        }

        else if (__Name == "LeaderBoard")
        {
            UnityInteractor.Send(eInteractionType.eSHOW_SCORE);
        }

        else if (__Name == "More")
        {
            UnityInteractor.Send(eInteractionType.eMORE_GAMES);
        }
    }

    void PlayEffect()
    {
        mgoTruckEffect.GetComponent<TruckBlast>().blast();
        SoundHandler.Instance.PlayBlastSound();
    }

    void StartGame()
    {
        Destroy(mgoTruckEffect);
        // Unload runs before load, and the camera is unpaused in between, so the new game starts
        // unpaused.
        _goGameManger.GetComponent<GamePlayManager>().UnLoadGame();
        Camera.main.GetComponent<CamaraScript>().OnPauseButtonClick(false);
        _goGameManger.GetComponent<GamePlayManager>().LoadGame();
        UIHandler.ShowScreen("HUD_Screen");
    }

    void soundButton()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            SoundHandler.Instance.PauseBackGroundSound();
            _goSoundOn.SetActive(false);
            _goSoundOff.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Sound") == 1)
        {
            SoundHandler.Instance.PLayBackGroundSound();
            _goSoundOn.SetActive(true);
            _goSoundOff.SetActive(false);
        }
    }

    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (iQuit < 1)
            {
                // Sends a random 0 or 1, since the int upper bound of Random.Range is exclusive;
                // prefixing an empty string turns the number into a string.
                UnityInteractor.Send(eInteractionType.eAPP_QUIT, string.Empty, string.Empty + Random.Range(0, 2));
            }
            else
            {
                Application.Quit();
            }

            iQuit++;
        }
    }
}
