/*
 * On start, reads the last score from PlayerPrefs, raises the stored high score if it was beaten,
 * sends the score out through UnityInteractor, fills the labels and the sound toggle, and hides
 * the banner ad. Every eighth visit shows a rate popup instead of a full-screen ad. Buttons are
 * told apart by GameObject name. Restart and Escape both show the menu, unload the game and
 * unpause the camera. The Sound preference (0 off, 1 on) is the same key the menu screen uses.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

    public GameObject _goGameManger;
    public GameObject _goMenuTruckEffect;
        
    public UnityEngine.UI.Text Score;
    public UnityEngine.UI.Text HighScore;
    public GameObject _goSoundOn;
    public GameObject _goSoundOff;

	// Use this for initialization
	void Start () {

        int __Score = PlayerPrefs.GetInt("Score");

        // The compare runs before the high-score label is filled, so the label already shows a
        // newly beaten score.
        if (__Score > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", __Score);
        }

        UnityInteractor.Send(eInteractionType.eSUBMIT_SCORE, "1", __Score.ToString());
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUD_camara").GetComponent<Camera>();
        _goGameManger = GameObject.Find("GameManager");

        Score.text = __Score.ToString();
        HighScore.text = PlayerPrefs.GetInt("HighScore").ToString();
            
        soundButton();

        UnityInteractor.Send(eInteractionType.eHIDE_BANNER_AD);

        PlayerPrefs.SetInt("RateCount", PlayerPrefs.GetInt("RateCount") + 1);
     
        // The counter reads 0 when unset: visits 1 to 7 show a full-screen ad, and the 8th resets
        // it to 0 and shows the rate popup.
        if (PlayerPrefs.GetInt("RateCount") == 8)
        {
            PlayerPrefs.SetInt("RateCount", 0);
            UnityInteractor.Send(eInteractionType.eSHOW_RATE_POPUP);
        }
        else
        {
            UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD);
        }
        
	}

    public void OnMoseButtonClick(GameObject goButton)
    {
        SoundHandler.Instance.PlayClickSound();
        string __Name = goButton.name;
        if (__Name == "Restart")
        {
            UIHandler.ShowScreen("MenuScreen");
            _goGameManger.GetComponent<GamePlayManager>().UnLoadGame();
            Camera.main.GetComponent<CamaraScript>().OnPauseButtonClick(false);
        }

        else if (__Name == "SoundOn")
        {
            // The SoundOn button is the visible one while sound is on, so clicking it turns sound
            // off.
            PlayerPrefs.SetInt("Sound", 0);
            soundButton();

        }

        else if (__Name == "SoundOff")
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

    /// <summary>
    /// A Sound value other than 0 or 1 leaves the music and both toggles untouched.
    /// </summary>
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
            UIHandler.ShowScreen("MenuScreen");
            _goGameManger.GetComponent<GamePlayManager>().UnLoadGame();
            Camera.main.GetComponent<CamaraScript>().OnPauseButtonClick(false);
        }
    }
}
