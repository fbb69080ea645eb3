using UnityEngine;

public class Revivir : MonoBehaviour {
    public ControladorDeMovimientos controlador;
    public Transform posicion;

	
	
    // Initialization
    void Start () 
	{
		controlador = GetComponent<ControladorDeMovimientos>();
	}
	
	
    void Update () 
	{
		// IA only hits while energia is 0 or more, so -1 is the lowest value reached. That value
		// means death here.
		if(controlador.energia <= -1)
		{
			controlador.enabled = false;
			transform.position = posicion.position;
			transform.rotation = posicion.rotation;
			// One Aparecer at a time, so later ones don't undo what she gathers after coming back.
			if(!IsInvoking("Aparecer"))
				Invoke("Aparecer", 3);
		
		}
	}
	
	void Aparecer()
	{
		// Stops leftover motion before control returns.
		controlador.rb.velocity = new Vector3(0, 0, 0);
		controlador.energia = 0; 
		controlador.enabled = true;
	}
	
}
