/*
 * Fades a sprite in and then partly out one alpha step per frame, then loads the GamePlay scene.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
    int iAlpha;
    int iValSet = 1;

    void Start()
    {
    
    }

    void Update()
    {
        iAlpha += iValSet;
        if (iAlpha >= 255)
        {
            iValSet = -1;
        }

        // Alpha rises from 0 to 255 in 255 frames, then falls to 200 in 55 more, so the scene
        // loads after about 310 frames.
        if (iAlpha <= 200 && iValSet < 0)
        {
            Application.LoadLevel("GamePlay");
        }

        gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f,1.0f,1.0f,iAlpha / 255.0f);
    }
}
