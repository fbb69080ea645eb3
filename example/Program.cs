// The start: does the engine's part for the "Juego" scene. It builds the scene with the game's
// own components, holds "Vertical", delivers the triggers Karen walks into and runs the frames.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Karen is the only object tagged Player, which the orbs, the platform, the enemy and the HUD are
// set up to react to or point at.
var karen = new GameObject("Karen") { tag = "Player" };
karen.AddComponent<Rigidbody>();
karen.AddComponent<Animator>();
karen.AddComponent<AudioSource>().clip = new AudioClip { name = "pasos" };
// Kept so it can be passed as the argument of every OnTriggerEnter the loop delivers.
var collider = karen.AddComponent<Collider>();
var movimientos = karen.AddComponent<ControladorDeMovimientos>();
movimientos.luzInterior = karen.AddComponent<Light>();
karen.AddComponent<ControlSonido>();
// The spawn point is a fresh object, so it lies at the origin.
karen.AddComponent<Revivir>().posicion = new GameObject("Aparicion").transform;

var triggers = new List<GameObject>();
// Three orbs on the z axis, ahead of Karen as she walks with Vertical held.
foreach (var z in new[] { 3f, 6f, 9f })
{
    var bolita = new GameObject("Bolita") { tag = "bolita" };
    bolita.transform.position = new Vector3(0, 0, z);
    bolita.AddComponent<Colisiones>();
    triggers.Add(bolita);
}

var sonido = new GameObject("Ambiente");
sonido.AddComponent<AudioSource>();
var ambiente = sonido.AddComponent<Ambiente>();
// 30 s of scene time is 1500 frames at 0.02 s, well within the loop's 3000.
ambiente.tiempo = 30;
ambiente.ambiente = new AudioClip { name = "ambiente" };
ambiente.ganar = new AudioClip { name = "ganar" };
ambiente.perder = new AudioClip { name = "perder" };
ambiente.luces = new GameObject("Luces");

var plataforma = new GameObject("Plataforma");
// The platform at z 14 lies beyond the orbs, and its capacidad of 3 matches their count.
plataforma.transform.position = new Vector3(0, 0, 14);
var controlador = plataforma.AddComponent<ControladorPlataforma>();
controlador.capacidad = 3;
controlador.ambiente = ambiente;
triggers.Add(plataforma);

var enemigo = new GameObject("Enemigo");
// The enemy starts 30 away on x, far outside its distancia of 5.
enemigo.transform.position = new Vector3(30, 0, 0);
var ia = enemigo.AddComponent<IA>();
ia.destino = karen;
ia.velocidad = 2;
ia.distancia = 5;

var hud = new GameObject("HUD");
hud.AddComponent<Image>();
var energias = hud.AddComponent<EnergiasActualizar>();
energias.player = karen;
energias.energia0 = new Sprite { name = "energia0" };
energias.energia1 = new Sprite { name = "energia1" };
energias.energia2 = new Sprite { name = "energia2" };
energias.energia3 = new Sprite { name = "energia3" };
energias.energia4 = new Sprite { name = "energia4" };
energias.energia5 = new Sprite { name = "energia5" };

var canvas = new GameObject("Pausa");
canvas.AddComponent<Image>().enabled = false;
new GameObject("ControlPausa").AddComponent<pausar2>().canvas = canvas;

var recolector = new GameObject("Recolector");
recolector.AddComponent<AudioSource>();
recolector.AddComponent<RecolectorSound>().audio = new AudioClip { name = "recolector" };

Input.axes["Vertical"] = 1;
var inside = new HashSet<GameObject>();
// Runs at most 3000 frames and stops early once timeScale is 0, as after a pause, a win or a loss.
for (int frame = 1; frame <= 3000 && Time.timeScale != 0; frame++)
{
    Engine.Frame();
    // Physics' part: a trigger hears OnTriggerEnter when Karen comes within reach of it.
    var near = triggers.Where(t => Vector3.Distance(t.transform.position, karen.transform.position) <= 1).ToHashSet();
    // Only triggers newly within reach hear it, so staying near one sends the message once. Orbs
    // gone from the scene stay in the list, but SendMessage ignores objects no longer in the
    // scene.
    foreach (var t in near.Except(inside)) t.SendMessage("OnTriggerEnter", collider);
    inside = near;
    // Logs once per second of scene time (50 frames of 0.02 s), and on the last frame once time
    // has frozen.
    if (frame % 50 == 0 || Time.timeScale == 0)
        Debug.Log($"Karen {karen.transform.position}, energia {movimientos.energia}, guardadas {controlador.guardadas}, tiempo {ambiente.tiempo:F1}");
}
