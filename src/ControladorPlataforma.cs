/*
 * Delivery platform: a player entering banks the player's energia into guardadas and is stopped,
 * and once guardadas reaches capacidad each fixed step calls Ambiente.Terminar(true).
 */
using UnityEngine;

public class ControladorPlataforma : MonoBehaviour {
    public ControladorDeMovimientos cm;
    public int guardadas, capacidad;
    public Ambiente ambiente;


    void OnTriggerEnter(Collider col) {
        if (col.gameObject.CompareTag("Player"))
        {
            cm = col.gameObject.GetComponentInParent<ControladorDeMovimientos>();
            cm.entregarEnergia = true;
            cm.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);

            // The whole carried amount moves at once, e.g. 3 carried plus 2 stored gives 5 and
            // leaves the player at 0.
            guardadas += cm.energia;
            cm.energia = 0;
        }
    }

    /*****************************
    * Reduce en 1 la energia del Player y la guarda en la plataforma
    *****************************/
    private void DisminuirEnergia()
    {
        cm.energia -= 1;
        guardadas++;
    }

    private void Espera()
    {
        cm.enabled = true;
        cm.entregarEnergia = false;
    }

    // Use this for initialization
    void Start () {
        guardadas = 0;
    }
	
	void FixedUpdate ()
    {
        if(guardadas >= capacidad)
        {
            ambiente.Terminar(true);
        }
	}
}
