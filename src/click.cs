/*
 * Button handler target whose click_Mouse does nothing when called.
 */
using UnityEngine;

public class click : MonoBehaviour {


    public void click_Mouse()
    {

    }
}
