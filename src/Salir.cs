/*
 * Button handler that quits the application, ignored in the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Salir : MonoBehaviour {

    public void click_Mouse()
    {
        Application.Quit();
    }
}
