/*
 * Slides this object's local x from 0 towards 3 at 0.07 units per second, restarted by StartMove.
 */
using UnityEngine;

public class MShadowMove : MonoBehaviour {

    Vector3 vPos;
    bool mbChangePos;
    public GameObject _goMoon;
	// Use this for initialization
	void Start () {
        mbChangePos = false;
	}
	
	// Update is called once per frame
	void Update () {

        MoveFunction();
	}

    void MoveFunction()
    {
        Debug.Log(vPos);
        // A full slide from 0 to 3 takes about 43 seconds (3 / 0.07), after which x is held at 3.
        if (vPos.x < 3.0f)
        {
            vPos.x += 0.07f * Time.deltaTime;
            transform.localPosition= vPos;
        }
        else
        {
            vPos.x = 3.0f;
            transform.localPosition = vPos;
            mbChangePos = false;
        }

    }

    public void StartMove()
    {
        Debug.Log("StartMove");
        mbChangePos = true;
        // Keeps the current local y and z and resets only x to the start.
        vPos = transform.localPosition;
        vPos.x = 0.0f;
        transform.localPosition = vPos;
    }
}
