/*
 * Spawns one copy of the road prefab at start and destroys that copy when this manager is
 * destroyed, tying the road's lifetime to it.
 */
using UnityEngine;

public class PathManager : MonoBehaviour {

    public GameObject _goRoad;
    GameObject mgoRoad1;
    float RoadBoudSizeX;

    Vector3 RoadInitialPos;

	// Use this for initialization
	void Start () {
        initializeRoads();
        
	}

    void initializeRoads()
    {
        mgoRoad1 = Instantiate(_goRoad) as GameObject;
    }

    void OnDestroy()
    {
        if (mgoRoad1 != null)
        {
            Destroy(mgoRoad1);
        }
    }
}
