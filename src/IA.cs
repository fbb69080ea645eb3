/*
 * Enemy movement: each fixed step it drifts along its right axis and turns by y degrees, with
 * random turn bursts. Each frame it moves toward destino when within distancia. Touching the
 * player costs one energia and stops the player.
 */
using UnityEngine;

public class IA : MonoBehaviour
{
    public ControladorDeMovimientos energia;
    public GameObject destino;
    public float velocidad, distancia;
    public int tiempo, y;
    public bool tiempoDeGiro;

    void Start() {
        energia = destino.GetComponent<ControladorDeMovimientos>();
    }

    private void Update()
    {
        float step = velocidad * Time.deltaTime;
       
        // Inside distancia the enemy chases destino. Unity runs the wander step each fixed step.
        if (Vector3.Distance(destino.transform.position, transform.position) <= distancia)
        {
            transform.position = Vector3.MoveTowards(transform.position, destino.transform.position, step);
        }
    }

    private void FixedUpdate()
    {
        tiempo++;

        transform.Translate(transform.right * velocidad * Time.fixedDeltaTime);
        transform.Rotate(new Vector3(0, y, 0));

        // A new threshold is drawn every step, so a turn starts no sooner than 100 steps after the
        // last reset.
        if (tiempo >= Random.Range(100, 2500))
        {
            Girar();
            tiempo = 0;
            tiempoDeGiro = true;
        }
        if (tiempoDeGiro && tiempo >= Random.Range(50, 100))
        {
            y = 0;
            tiempoDeGiro = false;
        }
        
     }

    public void Girar()
    {
        // The integer overload excludes the maximum, so y is -3 to 2 degrees per step.
        y = Random.Range(-3, 3);
    }

    private void OnCollisionEnter(Collision col)
    {
        // Since the check allows 0, a hit at 0 takes energia to -1, the value Revivir reacts to.
        if (col.gameObject.CompareTag("Player") && energia.energia >= 0)
        {
            energia.reciviendoGolpe = true;
            energia.energia = energia.energia - 1;
            destino.GetComponent<Rigidbody>().AddForce(Vector3.back * 100, ForceMode.Impulse);
            destino.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        }
    }
}
