/*
 * Rescales and repositions this object once at start by the ratio between the screen's aspect and
 * a fixed reference aspect (1.3334 in landscape, 0.75 in portrait), with three inspector flags
 * choosing which adjustments apply.
 */
using UnityEngine;

public class AdjustSizeandPos : MonoBehaviour {

    public bool _bAdjustSizeAccordingToScreenOnlyInX;
    public bool _bAdjustSizeAccordingToScreen;
    public bool _bAdjustPositionAccordingToScreen;
    // Use this for initialization
    void Start () {
        float __Ratio =1.3334f;
        if (Screen.width < Screen.height)
        {
            __Ratio = 0.75f;
        }
        // The float casts avoid integer division; for example 1920x1080 gives 1.7778, and 1.7778 /
        // 1.3334 ≈ 1.333, so scaled values grow by about a third.
        float __CurrentRatio = (float)Screen.width / (float)Screen.height;
        float __FactorDiffer = __CurrentRatio / __Ratio;
        Vector3 __Position = gameObject.transform.position;
        Vector3 __Scale = gameObject.transform.localScale;

        if (_bAdjustSizeAccordingToScreenOnlyInX == true)
        {
            __Scale.x = (__Scale.x * __FactorDiffer);
            gameObject.transform.localScale = __Scale;
        }

        if (_bAdjustSizeAccordingToScreen == true)
        {
            __Scale.x = (__Scale.x * __FactorDiffer);
            __Scale.y = (__Scale.y * __FactorDiffer);
            gameObject.transform.localScale = __Scale;
        }

        if(_bAdjustPositionAccordingToScreen == true)
        { 
            // Only the world x position is scaled, so y and z stay where they were.
            __Position.x = (__Position.x * __FactorDiffer);

            gameObject.transform.position = __Position;
        }
        
    }

}
