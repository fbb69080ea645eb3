/*
 * Button handler that loads the scene named Juego when clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class jugar: MonoBehaviour {

	// Use this for initialization
	void Start () {
    }

    public void click_Mouse ()
    {
        SceneManager.LoadScene("Juego");
	}
}
