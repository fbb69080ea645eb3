/*
 * Pause toggle: p or Return switches Time.timeScale between 1 and 0 and shows the canvas Image
 * while paused, and holding Escape loads the Principal scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pausar2 : MonoBehaviour {
    public GameObject canvas;


    // Use this for initialization
    void Start () {

        // Entering the scene with time stopped, e.g. after Ambiente.Terminar set it to 0, restarts
        // time and hides the overlay.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
            canvas.GetComponent<Image>().enabled=false;
        }
    }

    void OnGUI()
    {
        
    }

    // Update is called once per frame
    void Update () {
        // p and Return toggle once per press.
        if (Input.GetKeyDown("p") || Input.GetKeyDown(KeyCode.Return))
        {
            if(Time.timeScale==1)
            {
                Time.timeScale = 0;
                canvas.GetComponent<Image>().enabled = true;
            }else if(Time.timeScale == 0)
            {
                print("aui1");
                Time.timeScale = 1;
                canvas.GetComponent<Image>().enabled = false;
            }
        }
        if (Input.GetKey(KeyCode.Escape))
            SceneManager.LoadScene("Principal");
	}
}
