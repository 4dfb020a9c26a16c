/*
 * While the main camera's script is not paused, frame time is accumulated, and once it passes a
 * random 1 to 3 second gap, a random prefab from the array is spawned as a child of this object
 * and a new gap is picked.
 */
using UnityEngine;

public class ObstacleManager : MonoBehaviour {

    public GameObject[] _goObjacle;
    GameObject mgoObstacles;

    int miObjNo;
    float mfGenTime;
    float mfTimeGap;

	// Use this for initialization
	void Start () {
        mfTimeGap = Random.Range(1.0f, 3.0f);
	}
	
	// Update is called once per frame
	void Update () {

        if (Camera.main.GetComponent<CamaraScript>().OnPause == false)
        {
            mfGenTime += Time.deltaTime;
            
            // The timer is truncated to whole seconds, so a gap of 2.4 fires only once the timer
            // reaches 3.
            if((int)mfGenTime > mfTimeGap)
            {
                GenerateObstacle();
                mfGenTime = 0;
               
            }
            else
            {
                mfGenTime += Time.deltaTime;
            }
        }
	}

    void GenerateObstacle()
    {
        mfTimeGap = Random.Range(1.0f, 3.0f);
        miObjNo = Random.Range(0, _goObjacle.Length);
        mgoObstacles = GameObject.Instantiate(_goObjacle[miObjNo]) as GameObject;
        mgoObstacles.transform.parent = gameObject.transform;
    }
}
