/*
 * Like Salir, the click handler quits the running application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class exit : MonoBehaviour {

    public void click_Mouse()
    {
        Application.Quit();
    }
}
