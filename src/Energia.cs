/*
 * Changes this SpriteRenderer's sprite by a counter: Encender steps one index up in sprites,
 * Apagar one down, and Start resets it to index 0.
 */
using UnityEngine;

public class Energia : MonoBehaviour {
    public Sprite energia0, energia1, energia2, energia3, energia4, energia5;
    public int ultimaEncendida;

    public Sprite[] sprites; 

    public Energia() {
        this.sprites = new Sprite[] { energia0, energia1, energia2, energia3, energia4, energia5 };
    }

    void Start() {
        GetComponent<SpriteRenderer>().sprite = sprites[0];
        this.ultimaEncendida = 0;
    }

    public void Encender() {
        // Callers must keep ultimaEncendida within 0 to 5, the array's indexes, or the lookup
        // throws.
        this.ultimaEncendida++;
        GetComponent<SpriteRenderer>().sprite = sprites[ultimaEncendida];
    }

    public void Apagar() {
        this.ultimaEncendida--;
        GetComponent<SpriteRenderer>().sprite = sprites[ultimaEncendida];
    }
}
