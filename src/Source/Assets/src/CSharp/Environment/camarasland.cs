using UnityEngine;

public class camarasland : MonoBehaviour {

    public float _fRotVal;
    Vector3 mvCamRot;
    float mfCamZVal;
	// Use this for initialization
	void Start () {
        mvCamRot = gameObject.transform.eulerAngles;
        mfCamZVal = 0;

    }
	
	// Update is called once per frame
	void Update () {
        mfCamZVal += _fRotVal;
        mvCamRot.z = mfCamZVal;
        if (mfCamZVal > 9 || mfCamZVal < -9)
        {
            _fRotVal = -1 * _fRotVal;
        }
        gameObject.transform.eulerAngles = mvCamRot;
	}
}
