/*
 * Keeps a UI Image showing the sprite for the player's current energia: Start fills a six-entry
 * list whose index matches the energy level, and Update reads the player's
 * ControladorDeMovimientos each frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnergiasActualizar : MonoBehaviour {
    public List<Sprite> sprites;
    public Image image;
    public Sprite energia0, energia1, energia2, energia3, energia4, energia5;
    public GameObject player;


    void Start()
    {
        this.sprites = new List<Sprite>();
        // Lista de energias
        sprites.Add(energia0);
        sprites.Add(energia1);
        sprites.Add(energia2);
        sprites.Add(energia3);
        sprites.Add(energia4);
        sprites.Add(energia5);
        // Conseguimos el componente Image
        this.image = GetComponent<Image>();
        //Sustituimos la imagen
        image.sprite = sprites[0];
    }

    void Update()
    {
        int energiaPlayer = player.GetComponent<ControladorDeMovimientos>().energia;
        // Levels 0 to 5 pick their own sprite, while -1 and anything above 5 show sprite 0.
        if(energiaPlayer != -1 && energiaPlayer <= 5)
        {
            image.sprite = sprites[energiaPlayer];
        }
        else
        {
            image.sprite = sprites[0];
        }
    }
}
