using UnityEngine;

public class FlashScreen : MonoBehaviour {

    // Use this for initialization
    void Start () {
        iTween.FadeTo(gameObject, 0.0f, 0.5f);
        Destroy(gameObject, 1.0f);
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }
}
