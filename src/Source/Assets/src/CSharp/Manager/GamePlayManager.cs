/*
 * Caps the frame rate at 60 and creates or removes the gameplay handler instance. Destroying that
 * handler also tears down the objects it spawned.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour {

    public GameObject _goGamePlayHandler;

    private GameObject mgoGamePlayHandler;

	// Use this for initialization
	void Start ()
    {
        Application.targetFrameRate = 60;
    }


    public void LoadGame()
    { 
        // Call UnLoadGame before loading again, because a second call overwrites the only stored
        // reference.
        mgoGamePlayHandler = Instantiate(_goGamePlayHandler) as GameObject;
    }

    public void UnLoadGame()
    {
        if (mgoGamePlayHandler != null)
        {
            Destroy(mgoGamePlayHandler);
            mgoGamePlayHandler = null;
        }
    }

}
