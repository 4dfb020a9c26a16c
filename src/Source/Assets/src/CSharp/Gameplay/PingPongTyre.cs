using UnityEngine;

public class PingPongTyre : MonoBehaviour {

    Vector3 mvInitialPos;
	// Use this for initialization
	void Start () {
        mvInitialPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector3(transform.position.x, mvInitialPos.y + (Mathf.PingPong(Time.time * 3, 1.5f)), transform.position.z);
	}
}
