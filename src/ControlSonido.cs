/*
 * Plays this object's AudioSource while the sibling ControladorDeMovimientos rigidbody moves
 * horizontally, stops it when still, and p mirrors that state.
 */
using UnityEngine;

public class ControlSonido : MonoBehaviour {
    public ControladorDeMovimientos mov;
    public bool p;



	// Use this for initialization
	void Start () {
        mov = GetComponent<ControladorDeMovimientos>();
	}
	
	void FixedUpdate () {
        // The y speed is left out, so falling or jumping alone does not start the sound.
        float velActual = Mathf.Sqrt(Mathf.Pow(mov.rb.velocity.x, 2) + Mathf.Pow(mov.rb.velocity.z, 2));
        if(velActual > 0)
        {
            p = true;
            if (!GetComponent<AudioSource>().isPlaying)
                GetComponent<AudioSource>().Play();
        }
        else
        {
            p = false;
            GetComponent<AudioSource>().Stop();
        }
	}
}
