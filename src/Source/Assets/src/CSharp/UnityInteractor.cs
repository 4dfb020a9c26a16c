/*
 * Acts as a scene-persistent singleton that forwards requests to UnityAndroid.Send. Ad requests
 * are dropped when the RemoveAds preference is 1. Full-screen ads are further limited to one per
 * _fTimeGapForEachAd seconds. Each Send stores a callback, and CallBackReceiver invokes it with a
 * string.
 */
using UnityEngine;

public class UnityInteractor : MonoBehaviour
{
    public delegate void CallBackDel(string strVal);
    public float _fTimeGapForEachAd;

    public CallBackDel callBack;
    static UnityInteractor mUnityInteractor;

    bool mbShowAd = true;
    float fTime;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // The static instance is the last one to run Awake, and Send uses it without a check.
        mUnityInteractor = this;
    }

    public static void Send(eInteractionType reqType,string strId = null,string strValue = null,CallBackDel callBackFunc = null)
    {
        // Every Send replaces the stored callback, even with null, so only the latest request's
        // callback is kept.
        mUnityInteractor.callBack = callBackFunc;
        if (((eInteractionType)reqType == eInteractionType.eSHOW_FULL_SCREEN_AD) ||
            ((eInteractionType)reqType == eInteractionType.eSHOW_BANNER_BOTTOM_AD) ||
            ((eInteractionType)reqType == eInteractionType.eSHOW_BANNER_TOP_AD))
        {
            if (PlayerPrefs.GetInt("RemoveAds") == 1)
            {
                return;
            }

            if ((eInteractionType)reqType == eInteractionType.eSHOW_FULL_SCREEN_AD)
            {
                if(mUnityInteractor.mbShowAd == false)
                {
                    return;
                }

                // Blocks further full-screen ads until Update's timer reopens the gate.
                mUnityInteractor.mbShowAd = false;
            }
        }
        
        UnityAndroid.Send((int)reqType,strId,strValue);
    }

    void Update()
    {
        if (mbShowAd == false)
        {
            // The timer advances only while full-screen ads are blocked. With a gap of 30, the
            // next full-screen ad is allowed about 30 seconds after the last one.
            fTime += Time.deltaTime;
        }

        if (fTime >= _fTimeGapForEachAd)
        {
            mbShowAd = true;
            fTime = 0;
        }
    }

    public void CallBackReceiver(string strVal)
    {
        // Invokes whichever callback the most recent Send stored.
        callBack(strVal);
    }
}
