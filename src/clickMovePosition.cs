/*
 * Moves and fights a player character each frame, reading touch input when
 * cerrarAplicacion.androidSo is set and mouse and keyboard otherwise. A raycast hit becomes a walk
 * target, and three linecasts between pairs of vision transforms stop the walk at enemies or
 * walls. The flags poderUsando and presionadoMonstruo and the shared segundos timer choose between
 * walking, a melee swing in atacando, and a projectile in ataque or magia; the static
 * tipoDehabilidad picks which projectile. Health and mana are static fields on cerrarAplicacion,
 * refilled here on timers, and every state is shown by writing the estados string of the
 * animacionPlayer component.
 */
using System;
using UnityEngine;

[Serializable]
public class clickMovePosition : MonoBehaviour
{
    /// <summary>
    /// Mode selector shared by all instances: when a power is triggered, 0 runs magia, 1 runs
    /// ataque, and any other value cancels it. The value 2 also turns on mana regeneration, and 10
    /// is the idle value on touch builds, which two of the GUI buttons in marcador require before
    /// they switch.
    /// </summary>
    [NonSerialized] public static double tipoDehabilidad = 1;
    public double Vida = 100;
    public GameObject modelo;
    public Transform posicionEfecto;
    /// <summary>
    /// Passed to MoveTowards as the largest step per second once scaled by Time.deltaTime, so 0.2
    /// moves 0.2 units each second.
    /// </summary>
    public double smooth = 0.2f;
    public double smoothRotation = 0.3f;
    public float distance = 5.0f;

    public GameObject efectoGolpe;
    public GameObject poder1;
    public GameObject poder2;
    public Transform posicionPoder;
    public Transform posicionAtaque;

    /// <summary>
    /// Raycast and linecast mask: -1 - 256 = -257, which has every bit set except bit 8, so only
    /// layer 8 is skipped.
    /// </summary>
    public int layerMask = -1 - (1 << 8);
    public int pickLayer = ~(1 << 3);
    /// <summary>
    /// Out target reused by every raycast in this class, so it always holds the most recent hit.
    /// </summary>
    private RaycastHit selected = new RaycastHit();

    public Transform vision1;
    public Transform vision2;
    public Transform vision3;
    public Transform vision4;
    public Transform vision5;
    public Transform vision6;

    private float yVelocity = 0.0f;
    private float yAngle = 0.0f;
    /// <summary>
    /// World point the character walks toward; setting it to transform.position is how the code
    /// stops walking.
    /// </summary>
    private Vector3 targetPosition;
    /// <summary>
    /// Shared out hit for the three linecasts in Update; because || stops early, it describes the
    /// first linecast that hit.
    /// </summary>
    private RaycastHit distanciaObjeto = new RaycastHit();
    private bool obstaculo;
    /// <summary>
    /// When true, Update follows objetivoMarcado and starts a melee swing when a linecast meets an
    /// enemy.
    /// </summary>
    private bool presionadoMonstruo;
    /// <summary>
    /// When true, Update skips movement and runs magia or ataque until that method clears it at 0.8
    /// seconds.
    /// </summary>
    private bool poderUsando;
    /// <summary>
    /// Seconds elapsed in the current swing or power, shared by atacando, ataque and magia; the
    /// input handlers only start an action while it is 0.
    /// </summary>
    private double segundos;
    /// <summary>
    /// Alternates between 1 and 2 after each melee swing, choosing the Atack1 or Atack2 animation.
    /// </summary>
    private double varianteAtaque = 1;
    /// <summary>
    /// Set to 1 while a melee swing is running; Update then calls atacando, and a left click is
    /// ignored.
    /// </summary>
    private double estadoAtaque;
    /// <summary>
    /// Makes each swing or cast spawn its effect or projectile once; cleared when the action ends.
    /// </summary>
    private bool creadoAfecto;

    private animacionPlayer animaciones;
    private GameObject objetivoMarcado;

    /// <summary>
    /// True while a GUI button is held on touch builds; a two-finger tap then triggers a power
    /// instead of moving, and clickMoveRotation reads it too.
    /// </summary>
    [NonSerialized] public static bool marcando;
    public GameObject guiTextura;
    public GameObject guiTextura2;
    public GameObject guiTextura3;
    public GameObject texto;
    public GameObject texto2;
    /// <summary>
    /// Touches still down this frame, recounted by contandoDedos before marcador and touschScreen
    /// read it.
    /// </summary>
    private int fingerCount;
    /// <summary>
    /// True while moviendose is walking; marcador will not arm a button during movement.
    /// </summary>
    [NonSerialized] public static bool moviendome;
    [NonSerialized] public static bool ensimaDePaneles;

    /// <summary>
    /// Seconds counted toward the next health tick.
    /// </summary>
    private double contandoRegener;

    public float chargeDifficultyFactor = 3.4F;
    private Vector3 previousPos;
    private int chargePercentage;

    /// <summary>
    /// Seconds of device motion counted toward the next mana tick.
    /// </summary>
    private double contandoRegenerMana;
    public GameObject animacionMagia;

    //Por defecto la variable es 1 
    //para activar regeneracion de mana hay asignar el numero 2 en esta variable

    public virtual void Start()
    {
        // The HitTest calls in touschScreen and marcador depend on these objects being found by
        // name.
        guiTextura = GameObject.Find("GUIMagia");
        guiTextura2 = GameObject.Find("GUIataque");
        guiTextura3 = GameObject.Find("GUIrecoverMagia");
        texto = GameObject.Find("GUI Text");
        texto2 = GameObject.Find("New Text");
        targetPosition = transform.position;
        // Touch builds start in the idle mode 10, so a GUI button has to be pressed before a power
        // can be chosen.
        if (cerrarAplicacion.androidSo) tipoDehabilidad = 10;
    }

    /// <summary>
    /// Sums acceleration times deltaTime over this frame's accelerometer events and treats any
    /// nonzero x as motion. While mana is below 100, motion time builds up, and each time it passes
    /// 0.5 seconds mana gains 5 and a magic animation spawns; at 60 frames per second that takes 31
    /// frames of motion.
    /// </summary>
    public virtual void regenerandoMana()
    {
        var dir = Vector3.zero;
        foreach (var evt in Input.accelerationEvents)
            dir += evt.acceleration*evt.deltaTime;

        // Writes the summed x and y to the GUI Text object found in Start.
        texto.guiText.text = "aceleracion " + dir.x + " " + dir.y;
        if (dir.x != 0)
            if (cerrarAplicacion.capelordMana < 100)
            {
                contandoRegenerMana += 1*Time.deltaTime;
                if (contandoRegenerMana > 0.5f)
                {
                    cerrarAplicacion.capelordMana += 5;
                    Instantiate(animacionMagia, transform.position, animacionMagia.transform.rotation);
                    contandoRegenerMana = 0;
                }
            }
    }

    /// <summary>
    /// Desktop selection: key 1 picks ataque, key 2 picks magia, and key 3 picks mana regeneration;
    /// GetKey reapplies the choice on every frame the key is held.
    /// </summary>
    public virtual void presionandoBotones()
    {
        if (Input.GetKey("1")) tipoDehabilidad = 1;
        if (Input.GetKey("2")) tipoDehabilidad = 0;
        if (Input.GetKey("3")) tipoDehabilidad = 2;
    }

    public virtual void autoRegenerar()
    {
        // Checked before regeneration, so health at or below zero loads the GameOver level.
        if (cerrarAplicacion.capelordVida <= 0) Application.LoadLevel("GameOver");

        if (cerrarAplicacion.capelordVida < 100)
        {
            // Adds 10 health every 5 seconds while below 100; for example, starting at 80 it takes
            // 10 seconds to reach 100.
            contandoRegener += 1*Time.deltaTime;
            if (contandoRegener > 5)
            {
                cerrarAplicacion.capelordVida += 10;
                contandoRegener = 0;
            }
        }
    }

    /// <summary>
    /// Ignores every touch while the pointer is over any of the three GUI textures. Each touch that
    /// began this frame is raycast: while marcando, exactly two fingers with no action running
    /// start the chosen power; otherwise a hit on anything other than walls, the player or enemy
    /// powers becomes the walk target.
    /// </summary>
    public virtual void touschScreen()
    {
        if (!guiTextura.guiTexture.HitTest(Input.mousePosition) &&
            !guiTextura2.guiTexture.HitTest(Input.mousePosition) &&
            !guiTextura3.guiTexture.HitTest(Input.mousePosition))
            for (var touchCount = 0; touchCount < Input.touchCount; touchCount++)
            {
                if (Input.GetTouch(touchCount).phase == TouchPhase.Began)
                {
                    var ray1 = Camera.main.ScreenPointToRay(Input.GetTouch(touchCount).position);
                    if (Physics.Raycast(ray1, out selected, float.PositiveInfinity, layerMask))
                    {
                        if (marcando)
                        {
                            if (fingerCount == 2 && !poderUsando && !presionadoMonstruo && segundos == 0)
                            {
                                // Rewinding all three attack clips makes the next swing start from
                                // its first frame.
                                animaciones.animation.Rewind(animaciones.atack1Animacion.name);
                                animaciones.animation.Rewind(animaciones.atack2Animacion.name);
                                animaciones.animation.Rewind(animaciones.atack3Animacion.name);
                                creadoAfecto = false;
                                // Pinning the target to the current position stops walking while
                                // the power plays.
                                targetPosition = transform.position;
                                presionadoMonstruo = false;
                                segundos = 0;
                                poderUsando = true;
                            }
                        }
                        else if (selected.collider.gameObject.tag != "muro" && selected.collider.gameObject.tag != "JugadorTag" &&
                                 selected.collider.gameObject.tag != "PoderEnemigosTag" && !marcando)
                        {
                            // Uses the character's own height so movement stays horizontal.
                            targetPosition = new Vector3(selected.point.x, transform.position.y, selected.point.z);
                            poderUsando = false;
                            presionadoMonstruo = false;
                            // Spawns the click effect at the new target.
                            Instantiate(efectoGolpe, targetPosition, efectoGolpe.transform.rotation);
                        }
                    }
                }
            }
    }

    /// <summary>
    /// Desktop input, skipped while EscenarioDatos.ensimaDePaneles is set. A left click moves only
    /// when no swing, timer or power is active; a right click starts the power picked by
    /// tipoDehabilidad, like the two-finger tap on touch.
    /// </summary>
    public virtual void presionandoMouse()
    {
        if (!EscenarioDatos.ensimaDePaneles)
        {
            if (Input.GetKeyDown(KeyCode.Mouse0) && estadoAtaque != 1 && segundos == 0 && !poderUsando)
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                segundos = 0;
                poderUsando = false;
                if (Physics.Raycast(ray, out selected, float.PositiveInfinity, layerMask))
                    if (selected.collider.gameObject.tag != "muro" && selected.collider.gameObject.tag != "JugadorTag" &&
                        selected.collider.gameObject.tag != "PoderEnemigosTag" && !marcando)
                    {
                        targetPosition = new Vector3(selected.point.x, transform.position.y, selected.point.z);
                        poderUsando = false;
                        presionadoMonstruo = false;
                        Instantiate(efectoGolpe, targetPosition, efectoGolpe.transform.rotation);
                    }
            }

            if (Input.GetKeyDown(KeyCode.Mouse1) && !poderUsando && !presionadoMonstruo && segundos == 0)
            {
                animaciones.animation.Rewind(animaciones.atack1Animacion.name);
                animaciones.animation.Rewind(animaciones.atack2Animacion.name);
                animaciones.animation.Rewind(animaciones.atack3Animacion.name);
                creadoAfecto = false;
                targetPosition = transform.position;
                presionadoMonstruo = false;
                segundos = 0;
                poderUsando = true;
            }
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Mana only regenerates in mode 2.
        if (tipoDehabilidad == 2) regenerandoMana();
        autoRegenerar();
        // Fetched every frame before the input handlers because they all read or write
        // animaciones.
        animaciones = (animacionPlayer) modelo.gameObject.GetComponent(typeof (animacionPlayer));
        if (cerrarAplicacion.androidSo)
        {
            contandoDedos();
            marcador();
            touschScreen();
        }
        else
        {
            presionandoBotones();
            presionandoMouse();
        }

        // This local distance hides the field; it is 0 once the target is reached or pinned, which
        // moviendose treats as a stop.
        var distance = Vector3.Distance(targetPosition, transform.position);

        if (!poderUsando)
        {
            var inicio1 = vision1.position;
            var fin1 = vision2.position;

            var inicio2 = vision3.position;
            var fin2 = vision4.position;

            var inicio3 = vision5.position;
            var fin3 = vision6.position;
            // The three linecasts run between the vision1–2, vision3–4 and vision5–6 pairs.
            if ((Physics.Linecast(inicio1, fin1, out distanciaObjeto, layerMask)) ||
                (Physics.Linecast(inicio2, fin2, out distanciaObjeto, layerMask)) ||
                (Physics.Linecast(inicio3, fin3, out distanciaObjeto, layerMask)))
            {
                // An enemy in the way stops the walk; if it was being chased, a melee swing
                // starts; otherwise the character goes idle.
                if (distanciaObjeto.collider.gameObject.tag == "EnemigosTag")
                {
                    if (presionadoMonstruo)
                    {
                        targetPosition = transform.position;
                        estadoAtaque = 1;
                        presionadoMonstruo = false;
                    }
                    else
                    {
                        targetPosition = transform.position;
                        moviendose(0);
                    }
                }
                else if (distanciaObjeto.collider.gameObject.tag == "muro")
                {
                    targetPosition = transform.position;
                    moviendose(0);
                }
            }
            else
            {
                // With nothing in the way, a chase follows objetivoMarcado's current position;
                // otherwise the walk to the clicked point continues.
                if (presionadoMonstruo)
                {
                    distance = Vector3.Distance(objetivoMarcado.transform.position, transform.position);
                    targetPosition = objetivoMarcado.transform.position;
                }
                moviendose(distance);
            }
            // atacando runs every frame until it sets estadoAtaque back to 0.
            if (estadoAtaque == 1) atacando();
        }

        else
        {
            // Power dispatch: values other than 0 or 1, such as 2 or 10, cancel the power in the
            // same frame.
            if (tipoDehabilidad == 0)
                magia();
            else if (tipoDehabilidad == 1)
                ataque();
            else
            {
                segundos = 0;
                poderUsando = false;
            }
        }
    }

    /// <summary>
    /// A distance of 0 means arrived or stopped. While chasing with distance 0, neither branch
    /// runs, so the current attack animation is left as it is.
    /// </summary>
    public virtual void moviendose(double dist)
    {
        if (!poderUsando && dist != 0)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, (float) (smooth*Time.deltaTime));

            animaciones.estados = "Run";
            moviendome = true;
        }
        else if (!presionadoMonstruo)
        {
            animaciones.estados = "Standbye";
            moviendome = false;
        }
    }

    /// <summary>
    /// A swing lasts 0.8 seconds. The hit check can only pass on the frame when segundos first goes
    /// past 0.8; for example, 0.79 plus 0.02 gives 0.81, and the effect spawns if objetivoMarcado
    /// is within 3 units. The next frame takes the reset branch, which flips the variant and clears
    /// estadoAtaque.
    /// </summary>
    public virtual void atacando()
    {
        transform.position = Vector3.MoveTowards(transform.position, transform.position, (float) (smooth*Time.deltaTime));
        float distancia = 0;
        if (segundos < 0.8f)
        {
            segundos += 1*Time.deltaTime;
            if (varianteAtaque == 1) animaciones.estados = "Atack1";
            if (varianteAtaque == 2) animaciones.estados = "Atack2";

            if (varianteAtaque == 1 && segundos > 0.8f && !creadoAfecto)
            {
                distancia = Vector3.Distance(objetivoMarcado.transform.position, transform.position);
                if (distancia < 3)
                {
                    Debug.Log("persecucion " + distancia);
                    Instantiate(efectoGolpe, posicionEfecto.position, posicionEfecto.rotation);
                    creadoAfecto = true;
                }
            }

            if (varianteAtaque == 2 && segundos > 0.8f && !creadoAfecto)
            {
                distancia = Vector3.Distance(objetivoMarcado.transform.position, transform.position);
                if (distancia < 3)
                {
                    Debug.Log("persecucion " + distancia);
                    Instantiate(efectoGolpe, posicionEfecto.position, posicionEfecto.rotation);
                    creadoAfecto = true;
                }
            }
        }

        else
        {
            creadoAfecto = false;
            segundos = 0;
            animaciones.animation.Rewind(animaciones.atack1Animacion.name);
            animaciones.animation.Rewind(animaciones.atack2Animacion.name);
            animaciones.animation.Rewind(animaciones.atack3Animacion.name);
            if (varianteAtaque == 1) varianteAtaque = 2;
            else varianteAtaque = 1;
            estadoAtaque = 0;
        }
    }

    /// <summary>
    /// The timer is incremented before it is checked. One projectile spawns once segundos passes
    /// 0.3. At 0.8 seconds everything resets, and clearing poderUsando hands control back to
    /// movement in Update.
    /// </summary>
    public virtual void ataque()
    {
        segundos += 1*Time.deltaTime;
        if (segundos < 0.8f)
        {
            animaciones.estados = "Atack1";
            if (!creadoAfecto && segundos > 0.3f)
            {
                var poderAtaque = (GameObject) Instantiate(poder2, posicionAtaque.position, posicionAtaque.rotation);
                // VelocityChange adds 20 units per second along the projectile's own forward axis,
                // whatever its mass.
                poderAtaque.rigidbody.AddRelativeForce(new Vector3(0, 0, 20), ForceMode.VelocityChange);
                creadoAfecto = true;
            }
        }

        else
        {
            creadoAfecto = false;
            estadoAtaque = 0;
            segundos = 0;
            presionadoMonstruo = false;
            animaciones.animation.Rewind(animaciones.atack1Animacion.name);
            animaciones.animation.Rewind(animaciones.atack2Animacion.name);
            animaciones.animation.Rewind(animaciones.atack3Animacion.name);
            poderUsando = false;
        }
    }

    /// <summary>
    /// Same timing as ataque, but the projectile fires after 0.5 seconds and only when at least 5
    /// mana is available, and it costs 5. With less mana the animation still plays to 0.8 seconds
    /// with nothing spawned; for example, 7 mana allows one cast and leaves 2.
    /// </summary>
    public virtual void magia()
    {
        segundos += 1*Time.deltaTime;
        if (segundos < 0.8f)
        {
            animaciones.estados = "Atack1";
            if (!creadoAfecto && segundos > 0.5f)
            {
                if (cerrarAplicacion.capelordMana >= 5)
                {
                    var poderAtaque = (GameObject) Instantiate(poder1, posicionPoder.position, posicionPoder.rotation);
                    poderAtaque.rigidbody.AddRelativeForce(new Vector3(0, 0, 20), ForceMode.VelocityChange);
                    cerrarAplicacion.capelordMana -= 5;
                    creadoAfecto = true;
                }
            }
        }

        else
        {
            creadoAfecto = false;
            estadoAtaque = 0;
            segundos = 0;
            presionadoMonstruo = false;
            animaciones.animation.Rewind(animaciones.atack1Animacion.name);
            animaciones.animation.Rewind(animaciones.atack2Animacion.name);
            animaciones.animation.Rewind(animaciones.atack3Animacion.name);
            poderUsando = false;
        }
    }

    /// <summary>
    /// Touch builds: while the pointer is held, GUIMagia selects 0 at any time, while GUIataque and
    /// GUIrecoverMagia select 1 and 2 only from the idle value 10. Each one arms marcando when the
    /// character is not walking and cancels any running action.
    /// </summary>
    public virtual void marcador()
    {
        if (Input.GetKey(KeyCode.Mouse0))
        {
            if (guiTextura.guiTexture.HitTest(Input.mousePosition))
            {
                tipoDehabilidad=0;
                targetPosition = transform.position;
                if (!moviendome)
                    if (!marcando)
                    {
                        marcando = true;
                        Debug.Log("marcando");
                        creadoAfecto = false;
                        estadoAtaque = 0;
                        segundos = 0;
                        presionadoMonstruo = false;
                        animaciones.animation.Rewind(animaciones.atack1Animacion.name);
                        animaciones.animation.Rewind(animaciones.atack2Animacion.name);
                        animaciones.animation.Rewind(animaciones.atack3Animacion.name);
                        poderUsando = false;
                    }
            }
            else if (guiTextura2.guiTexture.HitTest(Input.mousePosition))
            {
                if (tipoDehabilidad == 10)
                {
                    tipoDehabilidad = 1;
                    targetPosition = transform.position;
                    if (!moviendome)
                        if (!marcando)
                        {
                            marcando = true;
                            Debug.Log("marcando");
                            creadoAfecto = false;
                            estadoAtaque = 0;
                            segundos = 0;
                            presionadoMonstruo = false;
                            animaciones.animation.Rewind(animaciones.atack1Animacion.name);
                            animaciones.animation.Rewind(animaciones.atack2Animacion.name);
                            animaciones.animation.Rewind(animaciones.atack3Animacion.name);
                            poderUsando = false;
                        }
                }
            }
            else if (guiTextura3.guiTexture.HitTest(Input.mousePosition))
            {
                if (tipoDehabilidad == 10)
                {
                    tipoDehabilidad = 2;
                    targetPosition = transform.position;
                    if (!moviendome)
                        if (!marcando)
                        {
                            marcando = true;
                            Debug.Log("marcando");
                            creadoAfecto = false;
                            estadoAtaque = 0;
                            segundos = 0;
                            presionadoMonstruo = false;
                            animaciones.animation.Rewind(animaciones.atack1Animacion.name);
                            animaciones.animation.Rewind(animaciones.atack2Animacion.name);
                            animaciones.animation.Rewind(animaciones.atack3Animacion.name);
                            poderUsando = false;
                        }
                }
            }
        }

        // Once every finger is lifted, marcando ends, and the mode returns to idle unless a power
        // is still playing.
        if (fingerCount == 0)
        {
            if (!poderUsando) tipoDehabilidad = 10;
            marcando = false;
        }
    }

    /// <summary>
    /// Counts touches that have neither ended nor been cancelled.
    /// </summary>
    public virtual void contandoDedos()
    {
        fingerCount = 0;
        foreach (var touch in Input.touches)
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                fingerCount++;
    }


    public virtual void Main()
    {
    }
}
