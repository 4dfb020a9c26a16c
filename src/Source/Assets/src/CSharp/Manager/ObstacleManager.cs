using UnityEngine;

public class ObstacleManager : MonoBehaviour {

    public GameObject[] _goObjacle;
    GameObject mgoObstacles;

    int miObjNo;
    float miGenTime;
    float miTimeGap;

	// Use this for initialization
	void Start () {
        miTimeGap = Random.Range(1.0f, 3.0f);
	}
	
	// Update is called once per frame
	void Update () {

        if (Camera.main.GetComponent<CamaraScript>().OnPause == false)
        {
            miGenTime += Time.deltaTime;
            
            if((int)miGenTime > miTimeGap)
            {
                GenearateObstacle();
                miGenTime = 0;
               
            }
            else
            {
                miGenTime += Time.deltaTime;
            }
        }
	}

    void GenearateObstacle()
    {
        miTimeGap = Random.Range(1.0f, 3.0f);
        miObjNo = Random.Range(0, _goObjacle.Length);
        mgoObstacles = GameObject.Instantiate(_goObjacle[miObjNo]) as GameObject;
        mgoObstacles.transform.parent = gameObject.transform;
    }
}
