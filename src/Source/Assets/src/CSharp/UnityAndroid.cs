/*
 * Static bridge to a Java interactor class. Its fields bind that class and the Unity player's
 * current activity once, and Send forwards a request type, an id and a value along with that
 * activity.
 */
using UnityEngine;

public class UnityAndroid
{
    public static AndroidJavaClass interactor = new AndroidJavaClass("com.welnetra.unityandroid.Interactor");
    public static AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    public static AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

    public static void Send(int iReqType, string strId, string strVal)
    {
        interactor.CallStatic("Send", activity, iReqType, strId, strVal);
    }
}
