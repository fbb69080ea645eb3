using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Both callbacks are empty. Pausing is handled by pausar2.
/// </summary>
public class pausar : MonoBehaviour {

    // Use this for initialization
    void Start () {
       
    }

    // Update is called once per frame
    void Update () {
        

	}

}
