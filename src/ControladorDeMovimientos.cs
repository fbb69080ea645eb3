using UnityEngine;

public class ControladorDeMovimientos : MonoBehaviour
{
    public float maxVelocidad, velocidad, velActual;
    public Animator anim;
    public Rigidbody rb;
    public int energia;
    public bool recogerEnergia, chat, reciviendoGolpe, entregarEnergia;
    public Light luzInterior;

    /// <summary>
    /// Any serialized Inspector values replace these defaults after construction.
    /// </summary>
    public ControladorDeMovimientos()
    {
        maxVelocidad = 10f;
        velocidad = 30f;
    }

    void Start()
    {
        this.anim = GetComponent<Animator>();   // Referencia al Animator
        this.rb = GetComponent<Rigidbody>();    // Referencia al Rigidbody
    }

    void Update()
    {
        // Calculamos la velocidad de Karen a partir de su componente "Velocity" del "Rigidbody"
        velActual = Mathf.Sqrt(Mathf.Pow(rb.velocity.x, 2) + Mathf.Pow(rb.velocity.z, 2));

        //Activa la animacion en función de la velocidad de Karen
        anim.SetFloat("Velocidad", velActual);

        anim.SetBool("RecogerEnergia", recogerEnergia);
        anim.SetBool("Chat", chat);
        anim.SetBool("ReciviendoGolpe", reciviendoGolpe);

        // The Animator must define these parameters with these exact names and types.
        anim.SetInteger("Energia", energia);

        if (luzInterior != null) {
            // Brightness rises 0.2 per orb: 0 energy gives 0.5, 5 gives 1.5, and -1 gives 0.3.
            luzInterior.intensity = 0.5f + (energia * 0.2f);
        }

    }

    void FixedUpdate() {
        float movimientoAdelanteAtras = Input.GetAxis("Vertical") * velocidad;
        float movimientoIzquierdaDerecha = Input.GetAxis("Horizontal") * velocidad;
        // Each unit of mouse X turns the body 9 degrees per fixed step.
        float movimientoMouseIzquierdaDerecha = Input.GetAxis("Mouse X");

        // Rotation
        transform.Rotate(new Vector3(0, movimientoMouseIzquierdaDerecha * 9, 0));

        // Movimiento respecto a la tecla de dirección que se ha pulsado
        rb.AddRelativeForce(Vector3.forward * movimientoAdelanteAtras);
        rb.AddRelativeForce(Vector3.right * movimientoIzquierdaDerecha);

        // Serie de condiciones para controlar la velocidad máxima posible de Karen (En este caso 10)
        float velocidadX = Mathf.Clamp(rb.velocity.x, -maxVelocidad, maxVelocidad);
        // Each axis is clamped on its own, so diagonal speed can reach about 14.1 (10√2). y is
        // left to gravity.
        float velocidadZ = Mathf.Clamp(rb.velocity.z, -maxVelocidad, maxVelocidad);
        rb.velocity = new Vector3(velocidadX, rb.velocity.y, rb.velocity.z);
        rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, velocidadZ);

    }
}
