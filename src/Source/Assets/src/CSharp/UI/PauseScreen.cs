/*
 * Buttons are matched by GameObject name. Menu shows the menu and unloads the game. Restart
 * unloads, unpauses, loads and shows the HUD. Continue shows the HUD and unpauses the camera.
 * Escape acts like Continue.
 */
using UnityEngine;

public class PauseScreen : MonoBehaviour {

    public GameObject _goGameManger;
	// Use this for initialization
	void Start ()
    {
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUD_camara").GetComponent<Camera>();
        _goGameManger = GameObject.Find("GameManager");
    }

    public void OnMoseButtonClick(GameObject goButton)
    {
        string __Name = goButton.name;

        // Menu leaves the camera paused; the menu's StartGame unpauses it when a new game begins.
        if (__Name == "Menu")
        {
            UIHandler.ShowScreen("MenuScreen");
            _goGameManger.GetComponent<GamePlayManager>().UnLoadGame();
        }

        if(__Name == "Restart")
        {
            _goGameManger.GetComponent<GamePlayManager>().UnLoadGame();
            Camera.main.GetComponent<CamaraScript>().OnPauseButtonClick(false);
            _goGameManger.GetComponent<GamePlayManager>().LoadGame();
            UIHandler.ShowScreen("HUD_Screen");

        }

        if(__Name == "Continue")
        {
            UIHandler.ShowScreen("HUD_Screen");
            Camera.main.GetComponent<CamaraScript>().OnPauseButtonClick(false);
        }
    }
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UIHandler.ShowScreen("HUD_Screen");
            Camera.main.GetComponent<CamaraScript>().OnPauseButtonClick(false);
        }
    }
}
