/*
 * Drives a character that is either the player (id 0) or an NPC (any other id), run each frame
 * from Update while Vida is above 0. On the player side, clicks or touches set a target point, and
 * the string field estados then steps through moving, chasing, melee and power states;
 * bloqueoMouse shuts off input until an attack or cast ends. The NPC waits at the post found in
 * Start, walks back when pushed away and fights its target through atacandoEnemigo. Short
 * linecasts report walls or enemies ahead, and each hit subtracts damage from the target's
 * enemigosIA.Vida.
 */
using UnityEngine;

public class playersFunctions : MonoBehaviour
{
  /// <summary>
  /// Once this reaches 0 or below, Update does nothing at all, mana regeneration included.
  /// </summary>
  public double Vida = 100;
  public double Mana = 100;
  /// <summary>
  /// Zero selects the player paths in Start and Update. Any other value selects the NPC paths,
  /// which need encontrarPosicion assigned.
  /// </summary>
  public double id;
  public double damage = 50;
  public double velocidad = 8;
	public GameObject modelo;
	public GameObject modeloAnimado;
	public GameObject target;
	/// <summary>
	/// State name read by estadoPlayer or estadoNPC. A string that matches no branch of the method
	/// in use leaves the character doing nothing until the field changes.
	/// </summary>
	public string estados = "enPosicion";
	public Transform vistaPosicinoIni;
	public Transform vistaPosicinoFin1;
	public Transform vistaPosicinoFin2;
	public Transform vistaPosicinoFin3;
	public Transform posicionPoder;
	/// <summary>
	/// Idle wait in seconds at the start of each NPC attack cycle; the whole cycle lasts three
	/// times this value.
	/// </summary>
	public double tiempoAtaque = 2;
	public bool dobleArma;
	public GameObject efectoAtaque;
	public GameObject efectoAtaque2;
	public GameObject sonidoAtaque;
	public GameObject encontrarPosicion;
	/// <summary>
	/// The NPC's post. It is set only in Start when id is not 0, and estadoNPC reads it every
	/// frame.
	/// </summary>
	private Transform posicionTransf;
	private double distPosicionInicial;
	private string animacion = "Standbye";
	/// <summary>
	/// As a layer mask, -257 has every bit set except bit 8, so every raycast and linecast here
	/// ignores layer 8 and no other layer.
	/// </summary>
	private int layerMask = -257;
	/// <summary>
	/// Shared hit result written by each vision method; after a call it holds the last linecast
	/// that ran.
	/// </summary>
	private RaycastHit distanciaObjeto;
	/// <summary>
	/// NPC attack-cycle timer in seconds. atacandoEnemigo advances it, and the chase sets it to
	/// tiempoAtaque.
	/// </summary>
	private double tiempoAtaqueTemp;
	/// <summary>
	/// Limits a swing or power to one application per cycle; it is cleared when the cycle ends.
	/// </summary>
	private bool atacado = false;
	private bool atacadoDobleArma = false;
	private bool chocoEnemigo;
	public GameObject guiTextura;
	public GameObject guiTextura2;
	public GameObject guiTextura3;
	public GameObject efectoPosicionMarca;
	/// <summary>
	/// Seconds before the hit lands: measured into the atacando animation for the player, and past
	/// tiempoAtaque for the NPC.
	/// </summary>
	public double cuadrarEfecto = 0.2f;
	public double cuadrarEfectoPoder = 0.2f;
	private RaycastHit selected;
	private Vector3 targetPosition;
	public bool rotacionEfectoDisparoPropia = true;
	public GameObject balaProyectil;
	public bool crearProyectil;
	/// <summary>
	/// Id of the enemy last seen straight ahead by visionPlayer. An attack starts only when it
	/// equals targetTempTransform, the id of the clicked enemy.
	/// </summary>
	private double targetTemp;
	private double targetTempTransform;
	/// <summary>
	/// True while an attack or power plays; Update then skips input, so a click cannot change state
	/// in the middle of an animation.
	/// </summary>
	private bool bloqueoMouse;
	/// <summary>
	/// True when the touch that set the destination was moving, which suppresses the ground marker
	/// so that dragging does not spawn one per frame.
	/// </summary>
	private bool manteniendoBoton;
	/// <summary>
	/// Length in seconds of the player's atacando and non-instant poder states.
	/// </summary>
	public double tiempoAnimacion = 2;
	private double tiempoAnimacionTemp;
	public GameObject efectoEnArma;
	public GameObject poder1;
	public GameObject poder2;
	public GameObject poder3;
	private double contandoMana;
	public double distanciaAlcance = 2;
	/// <summary>
	/// Active touch count from the previous frame, because contandoDedos runs after
	/// presionandoMouse in Update.
	/// </summary>
	private double fingerCountTemp;
	/// <summary>
	/// Together with ataqueCopiado, fixes the ability type at the start of a cast.
	/// </summary>
	private bool copiarAtaque;
	private double ataqueCopiado;
	public GameObject efectoExtra;
	public Transform efectoExtraPosicion;
    public virtual void Start()
    {
        // The NPC jumps to its post and gives its model the post's rotation. The player instead
        // looks up the three on-screen buttons that poderesTouch hit-tests.
        if (id != 0)
        {
            posicionTransf = encontrarPosicion.transform;
            transform.position = posicionTransf.position;
            modelo.transform.rotation = posicionTransf.rotation;
        }
        else
        {
            guiTextura = GameObject.Find("GUIMagia1");
            guiTextura2 = GameObject.Find("GUIMagia2");
            guiTextura3 = GameObject.Find("GUIrecoverMagia");
        }
    }

    /// <summary>
    /// Casts one line from vistaPosicinoIni to vistaPosicinoFin1. Returns true only when the first
    /// thing hit is tagged EnemigosTag, and stores that enemy's idMonstruo in targetTemp; the hit
    /// object must carry an enemigosIA.
    /// </summary>
    public virtual bool visionPlayer()
    {
        bool estaEnCampoVisual = false;
        var posicionInicial = vistaPosicinoIni.position;
        var posicionFinal = vistaPosicinoFin1.position;
        if (Physics.Linecast(posicionInicial, posicionFinal, out distanciaObjeto, layerMask))
            if (distanciaObjeto.collider.gameObject.tag == "EnemigosTag")
            {
                enemigosIA monstruosAI = (enemigosIA)distanciaObjeto.collider.gameObject.GetComponent(typeof(enemigosIA));
                targetTemp = monstruosAI.idMonstruo;
                chocoEnemigo = true;
                estaEnCampoVisual = true;
            }
            else estaEnCampoVisual = false;
        else {
            chocoEnemigo = true;
            estaEnCampoVisual = false;
        }

        return estaEnCampoVisual;
    }

    /// <summary>
    /// Returns true when the first of the three lines that hits anything hits a collider tagged
    /// muro. Because the OR short-circuits, a non-wall hit on an earlier line skips the later
    /// lines, so a wall on a later line is not reported.
    /// </summary>
    public virtual bool visionPlayerMoviendose()
    {
        bool estaEnCampoVisual = false;
        var posicionInicial = vistaPosicinoIni.position;
        var posicionFinal = vistaPosicinoFin1.position;
        var posicionFinal2 = vistaPosicinoFin2.position;
        var posicionFinal3 = vistaPosicinoFin3.position;
        if ((Physics.Linecast(posicionInicial, posicionFinal, out distanciaObjeto, layerMask) || Physics.Linecast(posicionInicial, posicionFinal2, out distanciaObjeto, layerMask) || Physics.Linecast(posicionInicial, posicionFinal3, out distanciaObjeto, layerMask)))
            if (distanciaObjeto.collider.gameObject.tag == "muro")
                estaEnCampoVisual = true;
            else estaEnCampoVisual = false;
        else estaEnCampoVisual = false;
        return estaEnCampoVisual;
    }

    /// <summary>
    /// Same three-line check as visionPlayerMoviendose, but it looks for EnemigosTag. estadoPlayer
    /// uses it to stop a walk in front of an enemy.
    /// </summary>
    public virtual bool visionPlayercorreindo()
    {
        bool estaEnCampoVisual = false;
        var posicionInicial = vistaPosicinoIni.position;
        var posicionFinal = vistaPosicinoFin1.position;
        var posicionFinal2 = vistaPosicinoFin2.position;
        var posicionFinal3 = vistaPosicinoFin3.position;
        if ((Physics.Linecast(posicionInicial, posicionFinal, out distanciaObjeto, layerMask) || Physics.Linecast(posicionInicial, posicionFinal2, out distanciaObjeto, layerMask) || Physics.Linecast(posicionInicial, posicionFinal3, out distanciaObjeto, layerMask)))
            if (distanciaObjeto.collider.gameObject.tag == "EnemigosTag")
                estaEnCampoVisual = true;
            else estaEnCampoVisual = false;
        else estaEnCampoVisual = false;
        return estaEnCampoVisual;
    }

    public virtual void estadoPlayer()
    {
        var caso = estados;
        if (caso == "enPosicion")
        {
            cambiarEstadoAnimacion("Standbye");
        }
        else if (caso == "alejado")
        {
            bool estaAlejado = visionPlayerMoviendose();
            bool estaAlejado2 = visionPlayercorreindo();
            // A wall or an enemy ahead collapses the destination to the current position, so the
            // next MoveTowards lands on it and the state returns to enPosicion.
            if (estaAlejado || estaAlejado2)
                targetPosition = transform.position;
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, (float)(velocidad * Time.deltaTime));
            cambiarEstadoAnimacion("Run");
            modelo.transform.LookAt(targetPosition);
            // Exact equality works because MoveTowards returns the target itself once the
            // remaining distance fits in one step. For example, 0.1 left with velocidad 8 at 0.02
            // s per frame gives a step of 0.16.
            if (transform.position == targetPosition)
                estados = "enPosicion";
        }
        else if (caso == "persiguiendoObjetivo")
        {
            bool estaAlejado = visionPlayerMoviendose();
            bool puedoAtacar = visionPlayer();
            // Only a wall stops the chase; an enemy ahead is handled by the attack check below.
            if (estaAlejado)
                targetPosition = transform.position;
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, (float)(velocidad * Time.deltaTime));
            cambiarEstadoAnimacion("Run");
            modelo.transform.LookAt(targetPosition);
            if (puedoAtacar)
            {
                // An enemy in front that is not the clicked one stops the player instead of
                // starting an attack on it.
                if (targetTemp == targetTempTransform)
                    estados = "atacando";
                else
                {
                    targetPosition = transform.position;
                    estados = "enPosicion";
                }
            }

            // Gives up once stopped by a wall with no enemy in view.
            if ((estaAlejado && transform.position == targetPosition && !puedoAtacar))
            {
                estados = "enPosicion";
            }
        }
        else if (caso == "atacando")
        {
            bloqueoMouse = true;
            cambiarEstadoAnimacion("Atack1");
            modelo.transform.LookAt(targetPosition);
            // With tiempoAnimacion 2 and cuadrarEfecto 0.2, the hit lands on the first frame past
            // 0.2 s, and the state resets on the first frame at or past 2 s.
            tiempoAnimacionTemp = tiempoAnimacionTemp + 1 * Time.deltaTime;
            if (!(tiempoAnimacion <= tiempoAnimacionTemp))
            {
                if ((!atacado && !(tiempoAnimacionTemp <= cuadrarEfecto)))
                {
                    // The effect is parented to the weapon so it follows the swing; target must
                    // still hold an enemigosIA component.
                    GameObject efecto = (GameObject)Instantiate(efectoAtaque, efectoEnArma.transform.position, efectoEnArma.transform.rotation);
                    efecto.transform.parent = efectoEnArma.transform;
                    Instantiate(sonidoAtaque, posicionPoder.position, transform.rotation);
                    enemigosIA monstruosAI = (enemigosIA)target.GetComponent(typeof(enemigosIA));
                    monstruosAI.Vida = monstruosAI.Vida - damage;
                    atacado = true;
                }
            }
            else
            {
                // Clears the timer and atacado so the next attack starts a fresh cycle, and gives
                // input back.
                targetPosition = transform.position;
                tiempoAnimacionTemp = 0;
                bloqueoMouse = false;
                estados = "enPosicion";
                atacado = false;
                regresarAnimacion("atacando");
            }

        }
        else if (caso == "poder")
        {
            bloqueoMouse = true;

            // Ability 3 resolves at once below; abilities 1 and 2 first play the attack animation.
            if (EscenarioDatos.tipoDehabilidad != 3)
            {
                // Copying the shared ability type once per cast keeps the spawned power the same
                // even if EscenarioDatos.tipoDehabilidad changes during the animation.
                if (!copiarAtaque)
                {
                    ataqueCopiado = EscenarioDatos.tipoDehabilidad;
                    copiarAtaque = true;
                }
                cambiarEstadoAnimacion("Atack1");
                modelo.transform.LookAt(targetPosition);
                tiempoAnimacionTemp = tiempoAnimacionTemp + 1 * Time.deltaTime;
                if (!(tiempoAnimacion <= tiempoAnimacionTemp))
                {
                    if ((!atacado && !(tiempoAnimacionTemp <= cuadrarEfectoPoder)))
                    {
                        // Abilities 1 and 2 cost 5 mana each. With under 5 mana the animation
                        // still plays and atacado is still set, but nothing spawns.
                        if (ataqueCopiado == 1)
                        {
                            if (!(Mana < 5))
                            {
                                GameObject podero = (GameObject)Instantiate(poder1, posicionPoder.position, posicionPoder.rotation);
                                // VelocityChange adds 20 units per second along posicionPoder's
                                // forward axis at once, ignoring mass; the prefab needs a
                                // Rigidbody.
                                podero.rigidbody.AddRelativeForce(new Vector3(0, 0, 20), ForceMode.VelocityChange);
                                Mana = Mana - 5;
                            }
                        }

                        if (ataqueCopiado == 2)
                        {
                            if (!(Mana < 5))
                            {
                                GameObject podero = (GameObject)Instantiate(poder2, posicionPoder.position, posicionPoder.rotation);
                                podero.rigidbody.AddRelativeForce(new Vector3(0, 0, 20), ForceMode.VelocityChange);
                                Mana = Mana - 5;
                            }
                        }

                        if (ataqueCopiado == 3)
                        {
                            if (!(Mana >= 100))
                            {
                                Instantiate(poder3, transform.position, transform.rotation);
                                Mana = Mana + 10;
                            }
                        }

                        atacado = true;
                    }

                }
                else
                {
                    targetPosition = transform.position;
                    tiempoAnimacionTemp = 0;
                    bloqueoMouse = false;
                    estados = "enPosicion";
                    atacado = false;
                    regresarAnimacion("atacando");
                    copiarAtaque = false;
                }
            }
            else if (EscenarioDatos.tipoDehabilidad == 3)
            {
                // Restores 5 mana when Mana is below 100 and returns to enPosicion in the same
                // frame, with no animation wait.
                if (!(Mana >= 100))
                {
                    Instantiate(poder3, transform.position, transform.rotation);
                    Mana = Mana + 5;
                }
                cambiarEstadoAnimacion("Standbye");
                targetPosition = transform.position;
                tiempoAnimacionTemp = 0;
                bloqueoMouse = false;
                estados = "enPosicion";
                atacado = false;
                regresarAnimacion("atacando");
            }
        }
    }

    /// <summary>
    /// Casts a ray from the main camera through the given touch on Android, or through the mouse
    /// elsewhere, and picks the player's next state from what it hits. On Android, indiceToque must
    /// be a valid touch index.
    /// </summary>
    public virtual void presionandoConMouse1(double indiceToque)
    {
        Ray ray;
        if ((cerrarAplicacion.androidSo))
        {
            ray = Camera.main.ScreenPointToRay(Input.GetTouch((int)indiceToque).position);
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }

        if (Physics.Raycast(ray, out selected, Mathf.Infinity, layerMask))
        {
            if (selected.collider.gameObject.tag == "EnemigosTag")
            {
                // Keeping the player's own height keeps both movement and LookAt horizontal.
                targetPosition = new Vector3(selected.collider.gameObject.transform.position.x, transform.position.y, selected.collider.gameObject.transform.position.z);
                enemigosIA monstruosAI = (enemigosIA)selected.collider.gameObject.GetComponent(typeof(enemigosIA));
                targetTempTransform = monstruosAI.idMonstruo;
                target = selected.collider.gameObject;
                modelo.transform.LookAt(targetPosition);
                // visionPlayer also refreshes targetTemp, which the id comparison below relies on.
                bool estaAlejado = visionPlayer();
                bool estaAlejado2 = visionPlayerMoviendose();
                // With neither an enemy nor a wall ahead, the player walks toward the enemy. With
                // only a wall ahead, the state is left as it was.
                if (!estaAlejado && !estaAlejado2)
                    estados = "persiguiendoObjetivo";
                if (estaAlejado)
                {
                    if (targetTemp == targetTempTransform)
                        estados = "atacando";
                    else
                    {
                        targetPosition = transform.position;
                        estados = "enPosicion";
                    }
                }
            }
            else if ((selected.collider.gameObject.tag != "muro" && selected.collider.gameObject.tag != "JugadorTag" && selected.collider.gameObject.tag != "PoderEnemigosTag"))
            {
                targetPosition = new Vector3(selected.point.x, transform.position.y, selected.point.z);
                modelo.transform.LookAt(targetPosition);
                if ((!manteniendoBoton))
                    Instantiate(efectoPosicionMarca, targetPosition, efectoPosicionMarca.transform.rotation);
                estados = "alejado";
            }
        }
    }

    /// <summary>
    /// Uses the same ray as presionandoConMouse1, but any hit, walls included, sets the aim point
    /// and starts poder. Enemies are aimed at their centre at player height rather than at the hit
    /// point.
    /// </summary>
    public virtual void presionandoConMouse2(double indiceToque)
    {
        Ray ray;
        if ((cerrarAplicacion.androidSo))
        {
            ray = Camera.main.ScreenPointToRay(Input.GetTouch((int)indiceToque).position);
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }

        if (Physics.Raycast(ray, out selected, Mathf.Infinity, layerMask))
        {
            if (selected.collider.gameObject.tag == "EnemigosTag")
            {
                Vector3 puntoObjetivo = new Vector3(selected.collider.gameObject.transform.position.x, transform.position.y, selected.collider.gameObject.transform.position.z);
                modelo.transform.LookAt(puntoObjetivo);
                targetPosition = puntoObjetivo;
                estados = "poder";
            }
            else
            {
                Vector3 puntoObjetivo = new Vector3(selected.point.x, transform.position.y, selected.point.z);
                modelo.transform.LookAt(puntoObjetivo);
                targetPosition = puntoObjetivo;
                estados = "poder";
            }
        }
    }

    /// <summary>
    /// Runs when the pointer is over panels or two or more fingers were down last frame. Each touch
    /// that has just begun outside the three GUI buttons casts toward its point; the guiTextura
    /// objects come from Start and must exist.
    /// </summary>
    public virtual void poderesTouch()
    {
        int i = 0;
        while (i < Input.touchCount)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if ((guiTextura.guiTexture.HitTest(Input.GetTouch(i).position) || guiTextura2.guiTexture.HitTest(Input.GetTouch(i).position) || guiTextura3.guiTexture.HitTest(Input.GetTouch(i).position)))
                { }
                else
                {
                    manteniendoBoton = false;
                    presionandoConMouse2(i);
                }
            }

            i++;
        }
    }

    /// <summary>
    /// On desktop, a left click moves or attacks and a right click casts. On Android with fewer
    /// than two fingers, each new or moving touch is a move command, repeated every frame while
    /// dragging.
    /// </summary>
    public virtual void presionandoMouse()
    {
        if ((!EscenarioDatos.ensimaDePaneles && !(fingerCountTemp >= 2)))
        {
            if (!(cerrarAplicacion.androidSo))
            {
                if ((Input.GetKeyDown(KeyCode.Mouse0)))
                    presionandoConMouse1(0);
                if ((Input.GetKeyDown(KeyCode.Mouse1)))
                    presionandoConMouse2(0);
            }
            else
            {
                int i = 0;
                while (i < Input.touchCount)
                {
                    if ((Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved))
                    {
                        if (!(Input.GetTouch(i).phase == TouchPhase.Moved))
                            manteniendoBoton = false;
                        else manteniendoBoton = true;
                        presionandoConMouse1(i);
                    }

                    i++;
                }
            }
        }
        else poderesTouch();
    }

    /// <summary>
    /// Keys 1 to 3 set the shared ability type. If several are held, the later check wins, so 3
    /// beats 2 and 2 beats 1.
    /// </summary>
    public virtual void presionandoBotones()
    {
        if ((Input.GetKey("1")))
            EscenarioDatos.tipoDehabilidad = 1;
        if ((Input.GetKey("2")))
            EscenarioDatos.tipoDehabilidad = 2;
        if ((Input.GetKey("3")))
            EscenarioDatos.tipoDehabilidad = 3;
    }

    /// <summary>
    /// Passes the animation name to the animacionPlayer on modeloAnimado, which must have that
    /// component; several states call this every frame.
    /// </summary>
    public virtual void cambiarEstadoAnimacion(string animacio)
    {
        animacionPlayer animaciones = (animacionPlayer)modeloAnimado.gameObject.GetComponent(typeof(animacionPlayer));
        animaciones.estados = animacio;
    }

    /// <summary>
    /// Rewinds the named clip on modeloAnimado's legacy Animation component.
    /// </summary>
    public virtual void regresarAnimacion(string animacio)
    {
        modeloAnimado.animation.Rewind(animacio);
    }

    /// <summary>
    /// NPC melee cycle driven by tiempoAtaqueTemp. With tiempoAtaque 2 and cuadrarEfecto 0.2, it
    /// idles until 2 s, lands the first hit just past 2.2 s and a second weapon's hit just past 2.8
    /// s, then restarts after 6 s.
    /// </summary>
    public virtual void atacandoEnemigo()
    {
        tiempoAtaqueTemp = tiempoAtaqueTemp + 1 * Time.deltaTime;
        if ((!(tiempoAtaqueTemp <= tiempoAtaque)))
        {
            if (target != null)
            {
                enemigosIA monstruosAI = (enemigosIA)target.GetComponent(typeof(enemigosIA));
                if (!(monstruosAI.Vida <= 0))
                {
                    cambiarEstadoAnimacion("Atack1");
                    modelo.transform.LookAt(target.transform);
                    // atacado limits this to one hit per cycle.
                    if ((!atacado && !(tiempoAtaqueTemp <= tiempoAtaque + cuadrarEfecto)))
                    {
                        monstruosAI.Vida = monstruosAI.Vida - damage;
                        Instantiate(sonidoAtaque, posicionPoder.position, transform.rotation);
                        // When rotacionEfectoDisparoPropia is set, the effect keeps the prefab's
                        // own rotation. Otherwise it takes posicionPoder's rotation and
                        // efectoExtra spawns as well, so efectoExtra and efectoExtraPosicion must
                        // be set in that case.
                        if ((rotacionEfectoDisparoPropia))
                            Instantiate(efectoAtaque, posicionPoder.position, efectoAtaque.transform.rotation);
                        else
                        {
                            Instantiate(efectoAtaque, posicionPoder.position, posicionPoder.rotation);
                            Instantiate(efectoExtra, efectoExtraPosicion.position, efectoExtraPosicion.rotation);
                        }

                        if ((crearProyectil))
                        {
                            GameObject proyectil = (GameObject)Instantiate(balaProyectil, posicionPoder.position, posicionPoder.rotation);
                            // The projectile gets a velocity change of 50 along posicionPoder's
                            // forward axis and must have a Rigidbody.
                            proyectil.rigidbody.AddRelativeForce(new Vector3(0, 0, 50), ForceMode.VelocityChange);
                        }

                        atacado = true;
                    }

                    if ((dobleArma && !atacadoDobleArma && !(tiempoAtaqueTemp <= tiempoAtaque + 0.8f)))
                    {
                        monstruosAI.Vida = monstruosAI.Vida - damage;
                        Instantiate(sonidoAtaque, posicionPoder.position, transform.rotation);
                        Instantiate(efectoAtaque2, posicionPoder.position, efectoAtaque2.transform.rotation);
                        atacadoDobleArma = true;
                    }
                }
                else
                {
                    cambiarEstadoAnimacion("Standbye");
                }

                // The reset runs whether the target is alive or dead, as long as target is not
                // null.
                if ((!(tiempoAtaqueTemp <= tiempoAtaque * 3)))
                {
                    tiempoAtaqueTemp = 0;
                    atacado = false;
                    atacadoDobleArma = false;
                }
            }
            else
            {
                cambiarEstadoAnimacion("Standbye");
            }
        }
        else
        {
            cambiarEstadoAnimacion("Standbye");
        }
    }

    /// <summary>
    /// Keeps the NPC near its post: it idles there, walks back when moved away, and fights only
    /// while estados is persiguiendoObjetivo and target is set. This method never enters that state
    /// itself.
    /// </summary>
    public virtual void estadoNPC()
    {
        // Measured before this frame's movement, for the leash check at the end.
        float distanciaPersonaje = Vector3.Distance(transform.position, posicionTransf.position);
        var caso = estados;
        if (caso == "enPosicion")
        {
            cambiarEstadoAnimacion("Standbye");
            distPosicionInicial = Vector3.Distance(transform.position, posicionTransf.position);
            modelo.transform.rotation = posicionTransf.rotation;
            // The NPC leaves the post when more than 5 units away but keeps walking until it is
            // under 1 unit, so small nudges do not cause repeated walks. For example, pushed 6
            // units away, it walks back to within 1.
            if ((!(distPosicionInicial <= 5)))
                estados = "alejado";
        }
        else if (caso == "alejado")
        {
            cambiarEstadoAnimacion("Run");
            modelo.transform.LookAt(posicionTransf);
            transform.position = Vector3.MoveTowards(transform.position, posicionTransf.position, (float)(velocidad * Time.deltaTime));
            distPosicionInicial = Vector3.Distance(transform.position, posicionTransf.position);
            if ((!(distPosicionInicial >= 1)))
            {
                estados = "enPosicion";
                cambiarEstadoAnimacion("Standbye");
            }
        }
        else if (caso == "persiguiendoObjetivo")
        {
            if (target != null)
            {
                enemigosIA monstruosAI = (enemigosIA)target.GetComponent(typeof(enemigosIA));
                if ((!(monstruosAI.Vida <= 0)))
                {
                    bool persiguiendoEnemigo = visionPlayer();
                    double distanciaEnemigoPlayer = Vector3.Distance(target.transform.position, transform.position);
                    // Being closer than distanciaAlcance counts as in reach even when the view
                    // line misses the enemy.
                    if ((!(distanciaEnemigoPlayer >= distanciaAlcance)))
                        persiguiendoEnemigo = true;
                    modelo.transform.LookAt(target.transform);
                    if ((!persiguiendoEnemigo))
                    {
                        // Setting the timer to tiempoAtaque makes the first swing begin as soon as
                        // the enemy is reached, instead of after a full idle wait.
                        tiempoAtaqueTemp = tiempoAtaque;
                        atacado = false;
                        atacadoDobleArma = false;
                        cambiarEstadoAnimacion("Run");
                        // Moves toward the enemy's true position, height included, unlike the
                        // player's flattened targets.
                        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, (float)(velocidad * Time.deltaTime));
                    }
                    else atacandoEnemigo();
                }
                else estados = "enPosicion";

            }
            else estados = "enPosicion";
            // Leash: being more than 18 units from the post at the start of the frame overrides
            // the chase and sends the NPC back.
            if ((!(distanciaPersonaje <= 18)))
                estados = "alejado";
        }
    }

    /// <summary>
    /// While Mana is below 100, adds 5 each time more than 5 seconds build up. At 100 or above the
    /// counter pauses and keeps its progress.
    /// </summary>
    public virtual void regenerarMana()
    {
        if (!(Mana >= 100))
        {
            contandoMana = contandoMana + 1 * Time.deltaTime;
            if ((!(contandoMana <= 5)))
            {
                Mana = Mana + 5;
                contandoMana = 0;
            }
        }
    }

    /// <summary>
    /// Counts touches still down, skipping Ended and Canceled ones, for next frame's two-finger
    /// check.
    /// </summary>
    public virtual void contandoDedos()
    {
        int fingerCount = 0;
        foreach (Touch touch in Input.touches)
            if ((touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled))
                fingerCount++;
        fingerCountTemp = fingerCount;
    }

    /// <summary>
    /// Order matters: input writes estados before estadoPlayer acts on it in the same frame, and
    /// contandoDedos runs last, so presionandoMouse sees the previous frame's finger count.
    /// </summary>
    public virtual void Update()
    {
        if (!(Vida <= 0))
        {
            if (id != 0)
                estadoNPC();
            else
            {
                if ((!bloqueoMouse))
                {
                    presionandoMouse();
                    presionandoBotones();
                }

                estadoPlayer();
                if ((cerrarAplicacion.androidSo))
                    contandoDedos();
            }

            regenerarMana();
        }
    }
}
