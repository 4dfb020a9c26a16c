/*
 * Switches the background between a bright look and a night look, and flashes the screen on every
 * switch. Start sets mbMode to false and then calls ChangeMode, so the scene opens on the bright
 * look with its own flash. After that, each call flips to the other look. PlayerBall.Scoring
 * triggers a switch at every score that is a multiple of 10.
 */
using UnityEngine;

public class ChangeTheme : MonoBehaviour {

    public GameObject mgoBg;
    public GameObject mgoClouds;
    public  Texture2D tStar;
    public Texture2D tClouds;

    public Texture2D _tBg;
    public GameObject _goFlashScreen;
    public GameObject _goMoon;
    public Color[] _colorBright;

    public Color[] _colorDark;
    private GameObject _goPlayer;

    private GameObject mgoFlashScreen;

    /// <summary>
    /// True while the bright look is showing, so the next ChangeMode goes to night.
    /// </summary>
    bool mbMode;


    void Start()
    {
        mgoBg.GetComponent<Renderer>().material.mainTexture = _tBg;
      _goMoon.GetComponent<Renderer>().enabled = false;
        // Looks up the Player-tagged object a tenth of a second after Start.
        Invoke("FindPlayer", 0.1f);
        mbMode = false;
        ChangeMode();
    }

    public void ChangeMode()
    {
        FlashScreen();
     
        // Night look: star texture, visible moon, a restarted moon shadow slide, a dark colour and
        // 16-wide clouds.
        if (mbMode == true)
        {
          
            mbMode = false;
            mgoBg.GetComponent<Renderer>().material.mainTexture = _tBg;
            mgoClouds.GetComponent<Renderer>().material.mainTexture = tStar;
           
            _goMoon.SetActive(true);
            _goMoon.GetComponent<Renderer>().enabled = true;
            print("Night");

            _goMoon.transform.GetComponentInChildren<MShadowMove>().StartMove();
            
            // _colorDark must hold at least one colour, because the index comes from
            // Random.Range(0, Length).
            mgoBg.GetComponent<Renderer>().material.color = _colorDark[Random.Range(0, _colorDark.Length)];
            // Tints the moon's first child with the colour just picked for the background.
            _goMoon.transform.GetChild(0).GetComponent<Renderer>().material.color = mgoBg.GetComponent<Renderer>().material.color;

            mgoClouds.transform.localScale = new Vector3(16.0f, mgoClouds.transform.localScale.y, mgoClouds.transform.localScale.z);
        }
        else
        {
            mbMode = true;
            // Bright look: cloud texture, hidden moon, a random bright colour and clouds widened
            // to 20.
            mgoBg.GetComponent<Renderer>().material.mainTexture = _tBg;
            mgoClouds.GetComponent<Renderer>().material.mainTexture = tClouds;
            _goMoon.SetActive(false);
            mgoBg.GetComponent<Renderer>().material.color = _colorBright[Random.Range(0, _colorBright.Length)];
            mgoClouds.transform.localScale = new Vector3(20.0f, mgoClouds.transform.localScale.y, mgoClouds.transform.localScale.z);
        }
    }

    void FindPlayer()
    {
        _goPlayer = GameObject.FindWithTag("Player");
    }

    void FlashScreen()
    {
        // Each call spawns a new flash overlay and replaces the stored reference to the previous
        // one.
        mgoFlashScreen = Instantiate(_goFlashScreen) as GameObject;
    }

}
