/*
 * Holds the pause flag that other scripts read from the main camera.
 */
using UnityEngine;

public class CamaraScript : MonoBehaviour {

    public bool OnPause;

	void Start () {
        OnPause = false;
	}
	
	void Update () {
	}

    public void OnPauseButtonClick(bool val)
    {
        OnPause = val;
    }
}
