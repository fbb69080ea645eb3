/*
 * Button handler that loads the scene named Escena de Prueba.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Inicio : MonoBehaviour {

    public void click_Mouse()
    {
        SceneManager.LoadScene("Escena de Prueba");
    }
}
