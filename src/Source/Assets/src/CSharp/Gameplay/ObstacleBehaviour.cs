/*
 * Moves this obstacle left and removes it at the edge, scoring one point for the player.
 */
using UnityEngine;

public class ObstacleBehaviour : MonoBehaviour {

    Vector3 vPos;
    public GameObject _goPlayer;

	// Use this for initialization
	void Start () {
        // Uses its own copy of the position, so y and z stay fixed at their spawn values.
        vPos = transform.position;
        _goPlayer = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
        if (Camera.main.GetComponent<CamaraScript>().OnPause == false)
        {
            MoveFunction();
        }
	}

    void MoveFunction()
    {
        if (vPos.x > -4.50f)
        {
            vPos.x -= 6.0f * Time.deltaTime;
            transform.position = vPos;
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the Scoring call below still runs.
            Destroy(gameObject);

            _goPlayer.GetComponent<PlayerBall>().Scoring(1);
        }
    }
}
