using UnityEngine;

public class Colisiones : MonoBehaviour {

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.CompareTag("Player"))
        {
            ControladorDeMovimientos ego = col.gameObject.GetComponentInParent<Transform>().GetComponentInParent<ControladorDeMovimientos>();
            // The carry cap is 5. At 5 the orb is left in the scene.
            if (ego.energia<5)
            { 
                ego.energia++;
                Destroy(this.gameObject);
            }
       }
    }
}
