/*
 * Scrolls this object's main texture offset while the game is unpaused.
 */
using UnityEngine;

public class BeltAnimation : MonoBehaviour {

    public Vector2 Scroll = new Vector2(0.0f, 0.0f);
    public Vector2 Offset = new Vector2(0.0f, 0.0f);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(Camera.main.GetComponent<CamaraScript>().OnPause == false)
        AnimationFunction();
	}

    void AnimationFunction()
    {
        // The offset moves by Scroll per second until x passes -0.5, then x snaps back to 0. For
        // example, Scroll.x = 1 wraps about every half second.
        if (Offset.x > -0.5f)
        {
            Offset -= Scroll * Time.deltaTime;
        }
        else
        {
            Offset.x = 0.0f;
        }
        gameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", Offset);
    }

}
