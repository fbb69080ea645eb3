/*
 * xUnit tests that build small scenes from the game's components and drive them frame by frame
 * through the stub's Engine, each frame being 0.02 s of scene time while time runs. The
 * constructor clears the one shared static scene and routes console output into a log, so each
 * test starts empty and can look for the "Win" and "Lose" lines Debug.Log prints. Helpers make
 * Karen, orbs, the ambient object, the HUD and message triggers. Frames runs Engine.Frame n times,
 * and Enter hands a trigger Karen's collider the way physics would. The assertions pin timing down
 * with frame counts, such as 150 frames for a 3 s Invoke.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Every test builds its scene in the engine stand-in's one static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    readonly StringWriter log = new StringWriter();

    public JobTests()
    {
        // Must run first: objects, pending Invokes, the clock, timeScale and input all live in
        // statics and would otherwise carry over from the previous test.
        Engine.Clear();
        // Debug.Log writes to the console, so this log collects everything the game prints during
        // the test.
        System.Console.SetOut(log);
    }

    /// <summary>
    /// Each frame moves Engine.now on by deltaTime: 0.02 s while timeScale is 1, and nothing while
    /// it is 0.
    /// </summary>
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame();
    }

    static GameObject Karen()
    {
        var karen = new GameObject("Karen") { tag = "Player" };
        karen.AddComponent<Rigidbody>();
        karen.AddComponent<Animator>();
        karen.AddComponent<AudioSource>();
        karen.AddComponent<Collider>();
        karen.AddComponent<ControladorDeMovimientos>().luzInterior = karen.AddComponent<Light>();
        return karen;
    }

    /// <summary>
    /// Skips the distance check the example's loop makes: every behaviour on the trigger gets the
    /// message at once, as long as the trigger is active and still in the scene.
    /// </summary>
    static void Enter(GameObject trigger, GameObject karen) => trigger.SendMessage("OnTriggerEnter", karen.GetComponent<Collider>());

    static GameObject Bolita()
    {
        var bolita = new GameObject("Bolita") { tag = "bolita" };
        bolita.AddComponent<Colisiones>();
        return bolita;
    }

    static Ambiente Ambiente(float tiempo)
    {
        var obj = new GameObject("Ambiente");
        obj.AddComponent<AudioSource>();
        var ambiente = obj.AddComponent<Ambiente>();
        ambiente.tiempo = tiempo;
        ambiente.ambiente = new AudioClip { name = "ambiente" };
        ambiente.ganar = new AudioClip { name = "ganar" };
        ambiente.perder = new AudioClip { name = "perder" };
        ambiente.luces = new GameObject("Luces");
        return ambiente;
    }

    [Fact]
    public void MenuButtonsLoadScenesAndQuit()
    {
        var menu = new GameObject("Menu");
        // The button handlers are called directly, as a click would call them; no frame is needed.
        menu.AddComponent<jugar>().click_Mouse();
        Assert.Equal("Juego", SceneManager.loadedScene);
        menu.AddComponent<Inicio>().click_Mouse();
        Assert.Equal("Escena de Prueba", SceneManager.loadedScene);
        menu.AddComponent<Salir>().click_Mouse();
        Assert.True(Application.quitCalled);
        // Reset so that the next assertion proves exit quits on its own, not through the flag
        // Salir left set.
        Application.quitCalled = false;
        menu.AddComponent<exit>().click_Mouse();
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void KarenTurnsWalksWithClampedSpeedAndFeedsAnimatorAndLight()
    {
        var karen = Karen();
        var mov = karen.GetComponent<ControladorDeMovimientos>();
        Input.axes["Mouse X"] = 1;
        // One frame runs Start, then Mouse X = 1, which the test expects to turn Karen 9 degrees
        // about y.
        Frames(1);
        Assert.Equal(9, karen.transform.rotation.eulerAngles.y, 3);

        Input.axes["Mouse X"] = 0;
        Input.axes["Vertical"] = 1;
        Input.axes["Horizontal"] = 1;
        mov.energia = 2;
        // 100 frames are 2 s. With x and z each expected at 10, the Velocidad parameter gets the
        // magnitude √(10² + 10²) = √200 ≈ 14.14.
        Frames(100);
        Assert.Equal(10, mov.rb.velocity.x, 3);
        Assert.Equal(10, mov.rb.velocity.z, 3);
        Assert.True(karen.transform.position.z > 10);
        var anim = karen.GetComponent<Animator>().parameters;
        Assert.Equal(System.MathF.Sqrt(200), (float)anim["Velocidad"], 3);
        Assert.Equal(2, anim["Energia"]);
        Assert.True(anim.ContainsKey("RecogerEnergia") && anim.ContainsKey("Chat") && anim.ContainsKey("ReciviendoGolpe"));
        Assert.Equal(0.9f, mov.luzInterior.intensity, 3);
    }

    [Fact]
    public void OrbGivesKarenOneEnergyAndIsGone()
    {
        var karen = Karen();
        var bolita = Bolita();
        var enemigo = new GameObject("Enemigo");
        enemigo.AddComponent<Collider>();
        // The enemy is not tagged Player, and its touch leaves the orb in place.
        Enter(bolita, enemigo);
        Assert.Single(GameObject.FindGameObjectsWithTag("bolita"));
        // The search runs without another frame, so the orb must be gone as soon as Karen touches
        // it.
        Enter(bolita, karen);
        Assert.Equal(1, karen.GetComponent<ControladorDeMovimientos>().energia);
        Assert.Empty(GameObject.FindGameObjectsWithTag("bolita"));
    }

    [Fact]
    public void PlatformStoresAllCarriedEnergyAndWinsAtCapacity()
    {
        var karen = Karen();
        var mov = karen.GetComponent<ControladorDeMovimientos>();
        // This orb is only there to show later that winning leaves it in place.
        Bolita();
        var ambiente = Ambiente(100);
        var plataforma = new GameObject("Plataforma").AddComponent<ControladorPlataforma>();
        plataforma.capacidad = 3;
        plataforma.ambiente = ambiente;
        // Runs Start on every behaviour before any trigger arrives.
        Frames(1);

        mov.energia = 2;
        karen.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        // Karen carries 2 toward a capacidad of 3. Both are stored, she is emptied,
        // entregarEnergia is set and her forward speed is stopped, but there is no win yet.
        Enter(plataforma.gameObject, karen);
        Assert.Equal(2, plataforma.guardadas);
        Assert.Equal(0, mov.energia);
        Assert.True(mov.entregarEnergia);
        Assert.Equal(0, mov.rb.velocity.z);
        // A frame later time still runs, since 2 < 3.
        Frames(1);
        Assert.Equal(1, Time.timeScale);

        mov.energia = 1;
        // One more makes 3, equal to capacidad; the win is only asserted after the next frame.
        Enter(plataforma.gameObject, karen);
        Frames(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(ambiente.ganar, ambiente.GetComponent<AudioSource>().played);
        Assert.Contains("Win", log.ToString());
        // A win leaves the orbs and the lights as they are.
        Assert.True(ambiente.luces.activeSelf);
        Assert.Single(GameObject.FindGameObjectsWithTag("bolita"));
    }

    [Fact]
    public void TimeRunningOutStopsAmbientHidesOrbsAndLightsAndLoses()
    {
        var bolita = Bolita();
        // 0.3 s of scene time is 15 frames of 0.02 s.
        var ambiente = Ambiente(0.3f);
        var audio = ambiente.GetComponent<AudioSource>();
        // 0.3 s in, tiempo has gone down by about 0.3 and the game still runs.
        Frames(15);
        Assert.True(audio.isPlaying);
        Assert.Equal(ambiente.ambiente, audio.clip);
        Assert.True(ambiente.tiempo < 0.3f && Time.timeScale == 1);

        // 15 more frames bring it to 0.6 s, past the limit: time freezes, the ambient loop stops,
        // the losing clip plays, and the orb and the lights are hidden.
        Frames(15);
        Assert.Equal(0, Time.timeScale);
        Assert.False(audio.isPlaying);
        Assert.Contains(ambiente.perder, audio.played);
        Assert.False(bolita.activeSelf);
        Assert.False(ambiente.luces.activeSelf);
        Assert.Contains("Lose", log.ToString());
    }

    [Fact]
    public void EnemyWandersChasesKarenWhenNearAndKnocksOutEnergy()
    {
        var karen = Karen();
        var mov = karen.GetComponent<ControladorDeMovimientos>();
        var ia = new GameObject("Enemigo").AddComponent<IA>();
        ia.destino = karen;
        ia.velocidad = 5;
        ia.distancia = 3;
        ia.transform.position = new Vector3(10, 0, 0);
        // Karen stays at the origin, 10 away, beyond distancia 3. One step is 5 × 0.02 = 0.1, so x
        // goes from 10 to 10.1.
        Frames(1);
        // Outside distancia it wanders: one step of velocidad x fixedDeltaTime a fixed step.
        Assert.Equal(10.1f, ia.transform.position.x, 3);

        // Now 2 from Karen, inside distancia, it steps 0.1 toward her: z goes from 2 to 1.9.
        ia.transform.position = new Vector3(0, 0, 2);
        Frames(1);
        Assert.Equal(1.9f, ia.transform.position.z, 3);

        mov.energia = 1;
        mov.rb.velocity = new Vector3(0, 0, 4);
        // The collision goes to the enemy's own behaviours, with Karen as the other object.
        ia.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = karen });
        Assert.Equal(0, mov.energia);
        Assert.True(mov.reciviendoGolpe);
        Assert.Equal(0, mov.rb.velocity.z);
    }

    [Fact]
    public void DeadKarenIsPutAtTheSpawnAndComesBackThreeSecondsLater()
    {
        var karen = Karen();
        var mov = karen.GetComponent<ControladorDeMovimientos>();
        var spawn = new GameObject("Aparicion").transform;
        spawn.position = new Vector3(5, 0, 5);
        karen.AddComponent<Revivir>().posicion = spawn;
        mov.energia = -1;
        // Energy below zero counts as dead: one frame disables the movement controller and puts
        // Karen at the spawn, at x = 5.
        Frames(1);
        Assert.False(mov.enabled);
        Assert.Equal(5, karen.transform.position.x);

        // Set while she is disabled, so the check after she comes back shows it was cleared.
        mov.rb.velocity = new Vector3(1, 0, 0);
        // Up to now 141 frames have run, 2.82 s, which is short of the 3 s (150 frames); the 20
        // more frames pass it.
        Frames(140);
        Assert.False(mov.enabled);
        Frames(20);
        Assert.True(mov.enabled);
        Assert.Equal(0, mov.energia);
        Assert.Equal(0, mov.rb.velocity.x);
        // Energy she gathers after coming back is kept.
        mov.energia = 1;
        Frames(10);
        Assert.Equal(1, mov.energia);
    }

    /// <summary>
    /// Only energia0 and energia3 get sprites; the others stay null.
    /// </summary>
    static EnergiasActualizar Hud(GameObject karen)
    {
        var hud = new GameObject("HUD");
        hud.AddComponent<Image>();
        var energias = hud.AddComponent<EnergiasActualizar>();
        energias.player = karen;
        energias.energia0 = new Sprite { name = "0" };
        energias.energia3 = new Sprite { name = "3" };
        return energias;
    }

    [Fact]
    public void HudShowsTheSpriteOfKarensEnergy()
    {
        var karen = Karen();
        var energias = Hud(karen);
        // One frame runs Start; at energia 0 the image shows energia0.
        Frames(1);
        Assert.Equal(energias.energia0, energias.image.sprite);
        karen.GetComponent<ControladorDeMovimientos>().energia = 3;
        Frames(1);
        Assert.Equal(energias.energia3, energias.image.sprite);
    }

    [Fact]
    public void EnergyMeterStartsEmptyAndStepsUpAndDown()
    {
        var meter = new GameObject("Medidor");
        var renderer = meter.AddComponent<SpriteRenderer>();
        var energia = meter.AddComponent<Energia>();
        energia.sprites = new[] { "0", "1", "2", "3", "4", "5" }.Select(n => new Sprite { name = n }).ToArray();
        // After Start, sprites[0] is shown. Each Encender steps one up and each Apagar one down,
        // taking effect without a frame.
        Frames(1);
        Assert.Equal(energia.sprites[0], renderer.sprite);
        energia.Encender();
        energia.Encender();
        Assert.Equal(energia.sprites[2], renderer.sprite);
        energia.Apagar();
        Assert.Equal(energia.sprites[1], renderer.sprite);
    }

    static Image Mensaje(out GameObject trigger)
    {
        var cartel = new GameObject("Cartel");
        var image = cartel.AddComponent<Image>();
        image.enabled = false;
        trigger = new GameObject("Aviso");
        trigger.AddComponent<Mensaje>().mensaje = cartel;
        return image;
    }

    [Fact]
    public void MessageShowsWhenKarenEntersAndHidesThreeSecondsLater()
    {
        var image = Mensaje(out var trigger);
        // Entering shows the sign at once.
        Enter(trigger, Karen());
        Assert.True(image.enabled);
        // 140 frames are 2.8 s, short of 3 s; the 20 after them pass 150 frames, and the sign
        // hides.
        Frames(140);
        Assert.True(image.enabled);
        Frames(20);
        Assert.False(image.enabled);
    }

    [Fact]
    public void FootstepsPlayWhileKarenMovesAndStopWhenSheStands()
    {
        var karen = Karen();
        karen.AddComponent<ControlSonido>();
        var audio = karen.GetComponent<AudioSource>();
        Input.axes["Vertical"] = 1;
        // 10 frames of walking leave a single entry in played, so Play was called once rather than
        // on every frame.
        Frames(10);
        Assert.True(audio.isPlaying);
        Assert.Single(audio.played);

        Input.axes["Vertical"] = 0;
        // Both the input and the body's velocity are zeroed, so Karen is really standing still.
        karen.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Frames(1);
        Assert.False(audio.isPlaying);
    }

    [Fact]
    public void CollectorPlaysItsClipAtStart()
    {
        var recolector = new GameObject("Recolector");
        var audio = recolector.AddComponent<AudioSource>();
        var sound = recolector.AddComponent<RecolectorSound>();
        sound.audio = new AudioClip { name = "recolector" };
        Frames(1);
        Assert.True(audio.isPlaying);
        Assert.Equal(new[] { sound.audio }, audio.played);
    }

    [Fact]
    public void PauseTogglesWithPOrReturnAndEscapeGoesToTheMainMenu()
    {
        var canvas = new GameObject("Canvas");
        var image = canvas.AddComponent<Image>();
        new GameObject("Pausa").AddComponent<pausar2>().canvas = canvas;
        // A scene entered frozen is unfrozen at Start.
        Time.timeScale = 0;
        // A frame still runs Start and Update while timeScale is 0; only FixedUpdate and the
        // physics step are skipped.
        Frames(1);
        Assert.Equal(1, Time.timeScale);
        Assert.False(image.enabled);

        // keysDown is cleared at the end of each frame, so "p" counts as pressed for this frame
        // only.
        Input.keysDown.Add("p");
        Frames(1);
        Assert.Equal(0, Time.timeScale);
        Assert.True(image.enabled);
        // With no key pressed, the pause holds.
        Frames(1);
        Assert.Equal(0, Time.timeScale);
        // Return held for two frames toggles once.
        Input.keys.Add(KeyCode.Return);
        Input.keysDown.Add("return");
        // "return" stays in keysDown for one frame while Return stays held in keys, so two frames
        // toggle once: time runs again and the canvas hides.
        Frames(2);
        Assert.Equal(1, Time.timeScale);
        Assert.False(image.enabled);

        Input.keys.Clear();
        // Escape held, without a press in keysDown, is enough to load the main menu.
        Input.keys.Add(KeyCode.Escape);
        Frames(1);
        Assert.Equal("Principal", SceneManager.loadedScene);
    }

    [Fact]
    public void EnergyEdges_FullKarenLeavesTheOrb_HudShowsEmptyOutsideZeroToFive_DeadKarenTakesNoHit()
    {
        var karen = Karen();
        var mov = karen.GetComponent<ControladorDeMovimientos>();
        // At the top of the scale, an orb is neither taken nor removed.
        mov.energia = 5;
        var bolita = Bolita();
        Enter(bolita, karen);
        Assert.Equal(5, mov.energia);
        Assert.Single(GameObject.FindGameObjectsWithTag("bolita"));

        var energias = Hud(karen);
        foreach (var energia in new[] { -1, 6 })
        {
            // Showing energia3 first means the check below proves that the out-of-range value
            // brings back energia0, rather than energia0 just staying on screen.
            mov.energia = 3;
            Frames(1);
            mov.energia = energia;
            Frames(1);
            Assert.Equal(energias.energia0, energias.image.sprite);
        }

        var ia = new GameObject("Enemigo").AddComponent<IA>();
        ia.destino = karen;
        // Runs the enemy's Start before the hit.
        Frames(1);
        // A dead Karen keeps energia -1 and is not marked as hit.
        mov.energia = -1;
        ia.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = karen });
        Assert.Equal(-1, mov.energia);
        Assert.False(mov.reciviendoGolpe);
    }

    [Fact]
    public void FrozenTimeHoldsRespawnAndMessage()
    {
        var karen = Karen();
        var mov = karen.GetComponent<ControladorDeMovimientos>();
        karen.AddComponent<Revivir>().posicion = new GameObject("Aparicion").transform;
        var image = Mensaje(out var trigger);
        mov.energia = -1;
        Frames(1);
        Enter(trigger, karen);
        // Frozen just after both timers are set: deltaTime is 0, so Engine.now never moves and
        // neither Invoke comes due, however many frames run.
        Time.timeScale = 0;
        Frames(300);
        Assert.False(mov.enabled);
        Assert.True(image.enabled);
    }
}
