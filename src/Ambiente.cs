using UnityEngine;

public class Ambiente : MonoBehaviour {
    public float tiempo;
    public AudioClip ambiente, ganar, perder;
    public GameObject luces;

    // Use this for initialization
    void Start () {
        // Needs an AudioSource on this object. The ambient clip starts once when the scene starts.
        this.gameObject.GetComponent<AudioSource>().clip = ambiente;
        this.gameObject.GetComponent<AudioSource>().Play();
	}
	
	void FixedUpdate () {

        // While tiempo is above -0.1 and none is pending, a fixed step queues one ReducirTiempo
        // call 0.1 s later. Each call subtracts 0.1, so tiempo counts down in seconds.
        if (tiempo > -0.1f && !IsInvoking("ReducirTiempo"))
        {
            Invoke("ReducirTiempo", 0.1f);
        }

        if (tiempo <= -0.1)
        {
            this.gameObject.GetComponent<AudioSource>().Stop();
            Terminar(false);
        }
    }
    public void ReducirTiempo()
    {
        tiempo -= 0.1f;
    }
    public void Terminar(bool completo)
    {
        // timeScale 0 freezes physics and scaled Invoke timers. PlayOneShot still plays.
        Time.timeScale = 0;
        if (completo)
        {
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(ganar);
            Debug.Log("Win");
        }
        else
        {
            // A loss hides every object tagged "bolita" and the luces object.
            GameObject[] bolitas;
            bolitas = GameObject.FindGameObjectsWithTag("bolita"); // Buscamos todos los objetos de la escena con la etiqueta "bolita"
            foreach (GameObject obj in bolitas) // Recorremos la lista
            {
                obj.SetActive(false); // Desactivamos cada uno de los encontrados
            }

            luces.SetActive(false);

            this.gameObject.GetComponent<AudioSource>().PlayOneShot(perder);
            Debug.Log("Lose");
        }
    }
}
