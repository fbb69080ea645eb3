/*
 * When the player enters this trigger, the mensaje object's Image is shown, and desactivar hides
 * it again three seconds later through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mensaje : MonoBehaviour {
    public GameObject mensaje;


    void OnTriggerEnter(Collider col) {
        if (col.gameObject.CompareTag("Player"))
        {
            mensaje.GetComponent<Image>().enabled = true;
            Invoke("desactivar", 3f);
        }
    }

    void desactivar()
    {
        mensaje.GetComponent<Image>().enabled = false;
    }
    // Update is called once per frame
    void Update () {
		
	}
}
