using UnityEngine;
using System.Collections.Generic;
public class UIHandler : MonoBehaviour
{

    /********* The Main Functions And Variables Used In the Class ******/
    GameObject mgoCurrentScreen;
    public List<GameObject> _lsUIList = new List<GameObject> ();
    static UIHandler mUIHandler;

    /**** This Function Is used to 
		   ***  1. Sets the Instance Of the class
           ***  2. Destroys the ShowScreen GameObject is it is Already Showing
           ***  3. Instantiate the MemuScreen.This is done because the Game is staring with MenuScreen
           ***/
    void Awake ()
    {
        mUIHandler = this;
        if (mgoCurrentScreen != null) {
            Destroy (mgoCurrentScreen);
        }
        mgoCurrentScreen = Instantiate (_lsUIList [0]) as GameObject;
    }

    /***** This Function is used to Show a partcular Screen When , this Function is called from ***
           Different another classes ***/
    public static void ShowScreen (string str)
    {
        mUIHandler.DisplayScreen (str);
    }

    /***** Finally used to show the screen when the other class calls the ShowScreen Function by passing a string
           Corresponding to that screen's name****/
    void DisplayScreen (string str)
    {
        for (int i=0; i<_lsUIList.Count; i++) {
            if (_lsUIList [i].gameObject.name == str) {
                if (mgoCurrentScreen != null) {
                    Destroy (mgoCurrentScreen);
                }
                mgoCurrentScreen = Instantiate (_lsUIList [i]) as GameObject;
            }
        }
    }
}
