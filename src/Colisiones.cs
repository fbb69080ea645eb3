/*
 * Energy pickup: a Player-tagged collider entering adds one energia to its parent
 * ControladorDeMovimientos and destroys this object.
 */
using UnityEngine;

public class Colisiones : MonoBehaviour {

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.CompareTag("Player"))
        {
            ControladorDeMovimientos controlador = col.gameObject.GetComponentInParent<ControladorDeMovimientos>();
            // Only below 5, so energia is capped at 5 and a full player leaves the pickup in
            // place.
            if (controlador.energia<5)
            { 
                controlador.energia++;
                Destroy(this.gameObject);
            }
       }
    }
}
