/*
 * Spins this object 3 degrees clockwise each frame, even while paused.
 */
using UnityEngine;

public class TyreRotation : MonoBehaviour {

    void Update()
    {
        if(gameObject != null)
        {
            transform.Rotate(new Vector3(0f, 0f, -3.0f));
        }
    }
}
