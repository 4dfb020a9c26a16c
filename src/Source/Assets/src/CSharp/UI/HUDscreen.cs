/*
 * Points the canvas at the HUD camera, shows an instruction object that fades out from 2 s to 3 s
 * and is destroyed at 3 s, requests a top banner ad, and looks up the Player-tagged object after
 * 0.2 s. Each frame it then copies that player's score into the label.
 */
using UnityEngine;

public class HUDscreen : MonoBehaviour {

    public GameObject _goInstruction;
    public UnityEngine.UI.Text TScore;
    public GameObject _goPlayer;

    // Use this for initialization
    void Start () {
        GetComponent<Canvas>().worldCamera = GameObject.Find("HUD_camara").GetComponent<Camera>();
        Invoke("FindPlayer", 0.2f);
        GameObject __goInst =  Instantiate(_goInstruction) as GameObject;
        iTween.FadeTo(__goInst, iTween.Hash("alpha", 0, "delay", 2, "time", 1.0f));

        Destroy(__goInst, 3.0f);

        UnityInteractor.Send(eInteractionType.eSHOW_BANNER_TOP_AD);
	}
	
	// Update is called once per frame
	void Update () {

        // Skips until FindPlayer has run and found a tagged player, and again once that player is
        // destroyed.
        if (!_goPlayer)
            return;
        TScore.text = _goPlayer.GetComponent<PlayerBall>().miScore.ToString("0");
    }

    public void OnMoseButtonClick(GameObject goButton)
    {
        string __Name = goButton.name;
        if (__Name == "Pause")
        {
        

            Camera.main.GetComponent<CamaraScript>().OnPauseButtonClick(true);
            UIHandler.ShowScreen("PauseScreen");
        }

    }

    void FindPlayer()
    {
        _goPlayer = GameObject.FindWithTag("Player");

    }

    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UIHandler.ShowScreen("MenuScreen");
            GameObject.Find("GameManager").GetComponent<GamePlayManager>().UnLoadGame();
        }
    }
}
