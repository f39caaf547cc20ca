/// <summary>
/// Runs one arena scene from a single component. After a two-second countdown it spawns the player
/// party and the monsters. Then, each frame, it drives every unit's AI, the camera, energy pickups
/// and the game-over sequence. Both sides share one AI routine, seguirAlJugadorMonstruos, which is
/// called with the arrays swapped, so "own side" and "opposing side" depend on the caller. Most
/// state lives in public static fields that other scripts can read and write, alongside the pause
/// flag on cerrarAplicacion. Units are told apart by tag, by layer and by the id on their players
/// component, which ponerIdUnidad sets to the unit's index in jugadores or monstruos.
/// </summary>
[System.Serializable]
public class generalesArea : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Number of party members spawned, used as a loop bound and as the size of jugadores. It must
    /// not exceed the length of modelos or posicionesPlayers.
    /// </summary>
    public double numeroPlayers = 3;
    [System.NonSerialized]
    public static UnityEngine.Transform[] posicionMerc = new UnityEngine.Transform[3];
    [System.NonSerialized]
    public static UnityEngine.GameObject[] monstruos = new UnityEngine.GameObject[100];
    [System.NonSerialized]
    public static UnityEngine.GameObject[] energias = new UnityEngine.GameObject[200];
    [System.NonSerialized]
    public static double numeroMonstruos;
    public UnityEngine.GameObject[] modelos;
    public UnityEngine.GameObject[] modelosMonstruos;
    public UnityEngine.Transform[] posicionesPlayers;
    public UnityEngine.Transform[] posicionesMonstruos;
    private UnityEngine.Vector3 posicionNuevaCamara;
    [System.NonSerialized]
    public static UnityEngine.GameObject[] jugadores;
    private double lanzando;
    /// <summary>
    /// Scratch buffer of per-enemy distances, passed to verificarDistanciasEnemigos when party
    /// units search for targets. distanciasPlayers plays the same role for monsters and is sized
    /// for three party members.
    /// </summary>
    private double[] distanciasEnemigos = new double[100];
    private double[] distanciasPlayers = new double[3];
    [System.NonSerialized]
    public static bool cambiarJugadores = true;
    [System.NonSerialized]
    public static bool creandoPlayers;
    [System.NonSerialized]
    public static bool activandoSecuencias;
    [System.NonSerialized]
    public static bool cambiarPoder;
    [System.NonSerialized]
    public static int contandoMuerte = 0;
    [System.NonSerialized]
    public static bool seguirCamara;
    [System.NonSerialized]
    public static bool seguirCamara2;
    [System.NonSerialized]
    public static string Seleccionado = "Player";
    public UnityEngine.GameObject[] panelesTemp;
    [System.NonSerialized]
    public static UnityEngine.GameObject[] paneles = new UnityEngine.GameObject[3];
    [System.NonSerialized]
    public static double muertesPlayers;
    public UnityEngine.GameObject luces;
    public double intensidadLuz = 0.68f;
    [System.NonSerialized]
    public static double jugadoresActuales = 1;
    [System.NonSerialized]
    public static bool gameOver;
    public UnityEngine.GameObject spotLigh;
    /// <summary>
    /// Seconds since game over. Start resets it to 0, and Update loads cargarEscenario once it
    /// passes 6.
    /// </summary>
    private double gameOverCount = 8;
    [System.NonSerialized]
    public static bool cambiandoCamaras;
    [System.NonSerialized]
    public static int cambiarId = 0;
    /// <summary>
    /// Index the camera last settled on. Starting at 1000, which differs from any party index,
    /// forces the first camera move.
    /// </summary>
    public int cambiarIdTemp = 1000;
    /// <summary>
    /// When true, play starts right after spawning. Otherwise activandoSecuencias and
    /// creandoPlayers stay set after spawning.
    /// </summary>
    public bool sinintro = true;
    public bool sinluces;
    public int numeroDeMonstruosCrear;
    /// <summary>
    /// Detection radius for monsters looking for party targets. Party units use a fixed 12 instead.
    /// </summary>
    public int distanciaEnemiDetect = 100;
    /// <summary>
    /// Offsets added to the controlled unit's camaraPosicion to get the camera's resting position.
    /// </summary>
    public double YCamara;
    public double ZCamara;
    /// <summary>
    /// Copied into jugadoresActuales, the death count at which the game ends.
    /// </summary>
    public int jugadoresControlables = 1;
    public string cargarEscenario = "menu";
    public UnityEngine.GameObject energia;
    private bool empezando = false;
    private double countParaEmpezar = 0;
    private double cantidadEnergia;
    private double randomNumber;
    private double randomNumber2;
    private UnityEngine.Vector3 temporalPosicion;
    private int transPosition;
    /// <summary>
    /// 10000 is the "no target" value returned by verificarDistanciasEnemigos and tested throughout
    /// seguirAlJugadorMonstruos.
    /// </summary>
    private int enemigoId = 10000;
    private int idMenor;
    private double idMenorDis = 10000;
    private bool enemigoChocoCP;
    private UnityEngine.RaycastHit distanciaObjetoCP;
    /// <summary>
    /// Never assigned in this class, so it holds a default RaycastHit. Copying it into a hit field
    /// clears the previous linecast result before each check.
    /// </summary>
    private UnityEngine.RaycastHit distanciaObjetoCPNull;
    private bool enemigoChoco;
    private UnityEngine.RaycastHit distanciaObjeto;
    private players obtenerAtributo;
    private bool aliadoMuyserca;
    private double distanciaPunto;
    private players obtenerAtributosAliados2;
    /// <summary>
    /// -257 equals ~(1 &lt;&lt; 8): every layer except 8, the layer ponerIdUnidad gives to party
    /// units. Wall checks therefore pass through party members.
    /// </summary>
    private int layerMask = -257;
    private bool enemigoChocoCM;
    private UnityEngine.RaycastHit distanciaObjetoCM;
    private players obtenerAtributosAliados;
    private UnityEngine.Vector3 posicion;
    private int icontinuo;
    private double[] distanciasTemp = new double[10];
    private int distanciaMenorId;
    private players jugador;
    private players propiedades;
    private players propiedades1;
    private players propiedades2;
    private players propiedades3;
    private players obtenerId;
    private int idMonstruo;
    private double distanciaPlayer;
    private double distanciaEnemigo;
    private double distanciaEnemigo2;
    private double distanciaEnemigoX;
    private double distanciaEnemigoXX;
    private players enemigoPlayer;
    private double distanciaMinima;
    private bolasEnergia bola;
    private double distancia1;
    private UnityEngine.Vector3 posicionNueva;
        public generalesArea() {
                    }
        /// <summary>
        /// Resets every static flag, because statics keep their values across scene loads. The game
        /// stays paused and empezando starts the two-second countdown in Update, so nothing is
        /// spawned here.
        /// </summary>
        public virtual void Start() {
                    jugadoresActuales = jugadoresControlables;
                    cambiandoCamaras = false;
                    gameOver = false;
                    gameOverCount = 0;
                    // Skipped when sinluces is set, so luces may be left unassigned in that case.
                    if (!sinluces)
                        luces.light.intensity = (float)intensidadLuz;
                    muertesPlayers = 0;
                    activandoSecuencias = false;
                    cambiarJugadores = false;
                    cambiarPoder = false;
                    contandoMuerte = 0;
                    numeroMonstruos = numeroDeMonstruosCrear;
                    Seleccionado = "Player";
                    cambiarPoder = true;
                    seguirCamara = true;
                    seguirCamara2 = false;
                    activandoSecuencias = true;
                    paneles = panelesTemp;
                    cerrarAplicacion.JuegoPausado = true;
                    // Must exist before crearPlayers runs at the end of the countdown.
                    jugadores = new UnityEngine.GameObject[(int) numeroPlayers];
                    cerrarAplicacion.JuegoPausado = true;
                    this.posicionNuevaCamara.x = 0;
                    this.posicionNuevaCamara.y = 0;
                    this.posicionNuevaCamara.z = 0;
                    countParaEmpezar = 0;
                    empezando = true;
                }
        /// <summary>
        /// Spawns one unit per model at the matching start point, all with JugadorTag on layer 8.
        /// Index 0 becomes "personaje" and the rest "mercenario"; ponerOrdenMerc can reassign these
        /// roles later.
        /// </summary>
        public virtual void crearPlayers() {
                    for (int a = 0; a < numeroPlayers; a++) {
                        jugadores[a] = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(this.modelos[a], this.posicionesPlayers[a].position, this.posicionesPlayers[a].rotation);
                        if (a == 0)
                            ponerIdUnidad(a, "JugadorTag", 8, "personaje", false);
                        else
                            ponerIdUnidad(a, "JugadorTag", 8, "mercenario", false);
                    }
                }
        /// <summary>
        /// Spawns the first numeroMonstruos enemies, all from the first monster model, at the
        /// matching spawn points. posicionesMonstruos needs at least that many entries.
        /// </summary>
        public virtual void crearMonstruos() {
                    for (int a = 0; a < numeroMonstruos; a++) {
                        monstruos[a] = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(this.modelosMonstruos[0], this.posicionesMonstruos[a].position, this.posicionesMonstruos[a].rotation);
                        ponerIdUnidad(a, "EnemigosTag", 9, "enemigo", false);
                    }
                }
        /// <summary>
        /// Appends cantidadT orbs at posicion, starting at cantidadEnergia so earlier orbs are
        /// kept. Each orb gets an explosion impulse plus one of four horizontal pushes.
        /// </summary>
        public virtual void pushEnergia(int cantidadT, UnityEngine.Transform posicion) {
                    for (double a = cantidadEnergia; a < cantidadEnergia + cantidadT; a += 1) {
                        energias[(int) a] = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(this.energia, posicion.position, posicion.rotation);
                        this.temporalPosicion = posicion.position;
                        this.temporalPosicion.y = this.temporalPosicion.y + 1.5f;
                        energias[(int) a].gameObject.rigidbody.AddExplosionForce(350, this.temporalPosicion, 300, 4.0f);
                        // The int overload of Random.Range excludes the maximum, so this yields 1
                        // to 4 and exactly one of the four pushes below is applied.
                        randomNumber2 = UnityEngine.Random.Range(1, 5);
                        if (randomNumber2 == 1)
                            energias[(int) a].rigidbody.AddForce(100, 0, 50);
                        if (randomNumber2 == 2)
                            energias[(int) a].rigidbody.AddForce(-100, 0, 50);
                        if (randomNumber2 == 3)
                            energias[(int) a].rigidbody.AddForce(50, 0, -100);
                        if (randomNumber2 == 4)
                            energias[(int) a].rigidbody.AddForce(-50, 0, -100);
                    }
                    // The counter advances only after the loop, and bolasDeEnergiaSeguir iterates
                    // up to it.
                    cantidadEnergia += cantidadT;
                }
        /// <summary>
        /// Adds cantidad enemies of model tipo after the existing ones, taking positions from
        /// posiciones in order from index 0. Example: with numeroMonstruos at 5 and cantidad 3,
        /// slots 5, 6 and 7 are filled from posiciones[0..2] and the count becomes 8. evento is
        /// stored on each unit, and movrMonstruos skips the shared AI for those units.
        /// </summary>
        public virtual void pushMonster(int cantidad, UnityEngine.Transform[] posiciones, bool evento, int tipo) {
                    this.transPosition = 0;
                    for (double a = numeroMonstruos; a < numeroMonstruos + cantidad; a += 1) {
                        monstruos[(int) a] = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(this.modelosMonstruos[tipo], posiciones[this.transPosition].position, posiciones[this.transPosition].rotation);
                        ponerIdUnidad((int) a, "EnemigosTag", 9, "enemigo", evento);
                        this.transPosition++;
                    }
                    numeroMonstruos += cantidad;
                }
        /// <summary>
        /// Finds the nearest living, non-event opponent within distanciaEnemi of personaje[id],
        /// storing each measured distance in distanciasPlay at that opponent's index. Returns that
        /// opponent's players id, or 10000 if none qualifies; idMenor keeps its array index.
        /// </summary>
        public virtual int verificarDistanciasEnemigos(UnityEngine.GameObject[] personaje, UnityEngine.GameObject[] enemigos, int id, double distanciaEnemi, double[] distanciasPlay) {
                    enemigoId = 10000;
                    idMenor = 0;
                    idMenorDis = 10000;
                    for (int a = 0; a < enemigos.Length; a++)
                        if (enemigos[a] != null) {
                            obtenerId = ((players) enemigos[a].gameObject.GetComponent(typeof(players)));
                            if (!obtenerId.evento && obtenerId.vida > 0) {
                                distanciasPlay[a] = (UnityEngine.Vector3.Distance(enemigos[a].transform.position, personaje[id].transform.position));
                                // Both comparisons are strict, so an opponent exactly at the
                                // radius is ignored and, on equal distances, the earlier index
                                // wins.
                                if (distanciasPlay[a] < distanciaEnemi && distanciasPlay[a] < idMenorDis) {
                                    idMenor = a;
                                    idMenorDis = distanciasPlay[a];
                                    enemigoId = (int) obtenerId.id;
                                }
                            }
                        }
                    return enemigoId;
                }
        /// <summary>
        /// Casts a line between the two points, each raised 1 unit, and returns true only when the
        /// first collider hit carries the tag opposing tipo. Anything else hit first, such as a
        /// wall, gives false.
        /// </summary>
        public virtual bool verificarcolisionPlayer(UnityEngine.Vector3 punto1, UnityEngine.Vector3 punto2, string tipo) {
                    enemigoChocoCP = false;
                    this.distanciaObjetoCP = this.distanciaObjetoCPNull;
                    punto1.y = punto1.y + 1;
                    punto2.y = punto2.y + 1;
                    if (UnityEngine.Physics.Linecast(punto1, punto2, out this.distanciaObjetoCP)) {
                        if (tipo == "JugadorTag" && this.distanciaObjetoCP.collider.gameObject.tag == "EnemigosTag")
                            enemigoChocoCP = true;
                        if (tipo == "EnemigosTag" && this.distanciaObjetoCP.collider.gameObject.tag == "JugadorTag")
                            enemigoChocoCP = true;
                    }
                    return enemigoChocoCP;
                }
        /// <summary>
        /// Same raised linecast, but returns true when the first hit has tipo's own tag and a
        /// players id other than id.
        /// </summary>
        public virtual bool verificarcolisionIntermedio(UnityEngine.Vector3 punto1, UnityEngine.Vector3 punto2, int id, string tipo) {
                    enemigoChoco = false;
                    this.distanciaObjeto = this.distanciaObjetoCPNull;
                    punto1.y = punto1.y + 1;
                    punto2.y = punto2.y + 1;
                    if (UnityEngine.Physics.Linecast(punto1, punto2, out this.distanciaObjeto)) {
                        this.obtenerAtributo = ((players) this.distanciaObjeto.collider.gameObject.GetComponent(typeof(players)));
                        if (tipo == "JugadorTag" && this.distanciaObjeto.collider.gameObject.tag == "JugadorTag" && this.obtenerAtributo.id != id)
                            enemigoChoco = true;
                        if (tipo == "EnemigosTag" && this.distanciaObjeto.collider.gameObject.tag == "EnemigosTag" && this.obtenerAtributo.id != id)
                            enemigoChoco = true;
                    }
                    return enemigoChoco;
                }
        /// <summary>
        /// Returns true if another living, non-event unit of personaje is closer than distant to
        /// punto, counting only units whose raised line to punto is not first blocked by an
        /// opposing unit. rutaAlternativa and seguirAlJugadorMonstruos use it to reject spots
        /// already taken by an ally.
        /// </summary>
        public virtual bool verificarDistanciasAliados(UnityEngine.GameObject[] personaje, UnityEngine.Transform punto, int id, double distant) {
                    aliadoMuyserca = false;
                    for (int a = 0; a < personaje.Length; a++)
                        if (personaje[a] != null) {
                            this.obtenerAtributosAliados2 = ((players) personaje[a].gameObject.GetComponent(typeof(players)));
                            if (this.obtenerAtributosAliados2.id != id && !this.obtenerAtributosAliados2.evento && this.obtenerAtributosAliados2.vida > 0) {
                                this.distanciaPunto = (UnityEngine.Vector3.Distance(punto.position, personaje[a].transform.position));
                                if (!(verificarcolisionPlayer(punto.position, personaje[a].transform.position, personaje[id].tag)))
                                    if (this.distanciaPunto < distant)
                                        aliadoMuyserca = true;
                            }
                        }
                    return aliadoMuyserca;
                }
        /// <summary>
        /// True only when a raised linecast that ignores layer 8 first hits an object tagged muro.
        /// </summary>
        public virtual bool verificarcolisionMuro(UnityEngine.Vector3 punto1, UnityEngine.Vector3 punto2) {
                    this.distanciaObjetoCM = this.distanciaObjetoCPNull;
                    enemigoChocoCM = false;
                    punto1.y = punto1.y + 1;
                    punto2.y = punto2.y + 1;
                    if (UnityEngine.Physics.Linecast(punto1, punto2, out this.distanciaObjetoCM, this.layerMask) && this.distanciaObjetoCM.collider.gameObject.tag == "muro")
                        enemigoChocoCM = true;
                    return enemigoChocoCM;
                }
        /// <summary>
        /// Picks an approach point from the target enemy's puntosClaveEnemigos. A point qualifies
        /// when no muro lies between it and the enemy and no ally is within 1.5 of it. A qualifying
        /// point at icontinuo is taken outright; later points replace the choice only when closer
        /// to personaje[id]. If none qualifies, the unit's own position comes back, which
        /// seguirAlJugadorMonstruos reads as already being in place.
        /// </summary>
        public virtual UnityEngine.Vector3 rutaAlternativa(UnityEngine.GameObject[] personaje, UnityEngine.GameObject[] enemigos, int id, int idenemigos) {
                    this.posicion = personaje[id].transform.position;
                    this.icontinuo = 0;
                    this.obtenerAtributosAliados = ((players) enemigos[idenemigos].gameObject.GetComponent(typeof(players)));
                    this.distanciaMenorId = 0;
                    // distanciasTemp holds ten entries, which caps how many key points an enemy
                    // can offer.
                    for (int a = 0; a < ((this.obtenerAtributosAliados.puntosClaveEnemigos).Length); a++) {
                        distanciasTemp[a] = (UnityEngine.Vector3.Distance(this.obtenerAtributosAliados.puntosClaveEnemigos[a].position, personaje[id].transform.position));
                        if (!(verificarcolisionMuro(this.obtenerAtributosAliados.puntosClaveEnemigos[a].position, enemigos[idenemigos].transform.position)))
                            if (a == this.icontinuo) {
                                if (!(verificarDistanciasAliados(personaje, this.obtenerAtributosAliados.puntosClaveEnemigos[a], id, 1.5f))) {
                                    this.distanciaMenorId = a;
                                    this.posicion = this.obtenerAtributosAliados.puntosClaveEnemigos[a].position;
                                }
                                else this.icontinuo++;
                            }
                            else {
                                // Example: if the current best is 6 units away, a free candidate 4
                                // units away replaces it, while one 7 units away does not.
                                if ((!(verificarDistanciasAliados(personaje, this.obtenerAtributosAliados.puntosClaveEnemigos[a], id, 1.5f))) && distanciasTemp[a] < distanciasTemp[this.distanciaMenorId]) {
                                    this.distanciaMenorId = a;
                                    this.posicion = this.obtenerAtributosAliados.puntosClaveEnemigos[a].position;
                                }
                            }
                    }
                    return this.posicion;
                }
        /// <summary>
        /// Per-frame AI for one unit of either side. personaje is the unit's own array, enemigos
        /// the opposing one, and distanciasPlay a buffer sized for the opposing array. It picks the
        /// nearest target within alcance, then advances the string state machine on the unit's
        /// players component through espera, corriendo, corriendo2, atacando, atacando2, magia and
        /// atrapado.
        /// </summary>
        public virtual void seguirAlJugadorMonstruos(UnityEngine.GameObject[] personaje, UnityEngine.GameObject[] enemigos, int id, double[] distanciasPlay, double alcance) {
                    this.jugador = ((players) personaje[id].gameObject.GetComponent(typeof(players)));
                    this.idMonstruo = verificarDistanciasEnemigos(personaje, enemigos, id, alcance, distanciasPlay);
                    // A trapped unit is only set to atrapado and does nothing else.
                    if (!(this.jugador.atrapado)) {
                        // Only party units keep formation around their posicionMerc slot.
                        if (personaje[id].tag == "JugadorTag") {
                            this.distanciaPlayer = (UnityEngine.Vector3.Distance(posicionMerc[id].position, personaje[id].transform.position));
                            if (!(this.jugador.atacando) && posicionMerc[id].position != personaje[id].transform.position) {
                                // An idle party unit starts running back when more than 12 units
                                // away, or more than 5 when it has no target. While attacking or
                                // casting it keeps its current target position.
                                if (this.distanciaPlayer > 12 && this.jugador.estados == "espera") this.jugador.estados = "corriendo";
                                else if (this.idMonstruo == 10000 && this.jugador.estados == "espera" && this.distanciaPlayer > 5) this.jugador.estados = "corriendo";
                                if (this.jugador.estados != "atacando2" && this.jugador.estados != "atacando" && this.jugador.estados != "magia") this.jugador.targetPosition = posicionMerc[id].position;
                            }
                            // Beyond 20 units the unit is reset and teleported to its slot,
                            // cancelling any attack in progress.
                            if (this.jugador.vida > 0 && this.distanciaPlayer > 20) {
                                this.jugador.estados = "espera";
                                this.jugador.targetPosition = personaje[id].transform.position;
                                this.jugador.tiempoAnimacion = 0;
                                this.jugador.atacando = false;
                                this.jugador.ocacionarDano = false;
                                personaje[id].transform.position = posicionMerc[id].position;
                            }
                        }
                        // atacando is set by lanzarAtaques. Once the unit is within alcanceRango
                        // of the target, it faces the target, binds it and switches to atacando2.
                        if (this.jugador.estados == "atacando" && this.idMonstruo != 10000) {
                            this.jugador.objetivoID = this.idMonstruo;
                            this.jugador.targetPosition = new UnityEngine.Vector3(enemigos[((int) this.jugador.objetivoID)].transform.position.x, personaje[id].transform.position.y, enemigos[((int) this.jugador.objetivoID)].transform.position.z);
                            this.distanciaEnemigo = (UnityEngine.Vector3.Distance(enemigos[((int) this.jugador.objetivoID)].transform.position, personaje[id].transform.position));
                            if (!(this.distanciaEnemigo >= this.jugador.alcanceRango)) {
                                this.jugador.modelo.transform.LookAt(this.jugador.targetPosition);
                                this.jugador.modeloAnimado.animation.Rewind();
                                this.jugador.objetivoID = this.idMonstruo;
                                this.jugador.targetObject = enemigos[idMonstruo];
                                this.jugador.estados = "atacando2";
                            }
                        }
                        if (!(this.jugador.atacando)) {
                            if (this.jugador.estados == "espera" && this.idMonstruo != 10000)
                                if (this.jugador.distacia) {
                                    this.jugador.atacando = true;
                                    inciarAtaque(personaje, enemigos, id, distanciasPlay, alcance, this.idMonstruo);
                                    this.jugador.atacando = true;
                                }
                                else {
                                    this.distanciaEnemigo2 = (UnityEngine.Vector3.Distance(enemigos[this.idMonstruo].transform.position, personaje[id].transform.position));
                                    // Melee example: with alcanceRango 2, a target 1.8 away is
                                    // attacked at once; at 2 or more the unit switches to
                                    // corriendo2 and heads for the target.
                                    if (!(this.distanciaEnemigo2 >= this.jugador.alcanceRango)) {
                                        this.jugador.objetivoID = this.idMonstruo;
                                        this.jugador.modelo.transform.LookAt(this.jugador.targetPosition);
                                        this.jugador.modeloAnimado.animation.Rewind();
                                        this.jugador.targetObject = enemigos[idMonstruo];
                                        this.jugador.estados = "atacando2";
                                    }
                                    else {
                                        this.jugador.targetPosition = enemigos[this.idMonstruo].transform.position;
                                        this.jugador.estados = "corriendo2";
                                    }
                                }
                            // Either attack state falls back to espera when the target's slot is
                            // null.
                            if (this.jugador.estados == "atacando" && enemigos[((int) this.jugador.objetivoID)] == null)
                                this.jugador.estados = "espera";
                            if (this.jugador.estados == "atacando2" && enemigos[((int) this.jugador.objetivoID)] == null)
                                this.jugador.estados = "espera";
                        }
                        // corriendo2 approach: within 8 units the unit heads for a free key point
                        // around the target and attacks when close enough; farther out it only
                        // keeps rerouting.
                        if (this.jugador.estados == "corriendo2")
                            if (this.idMonstruo != 10000) {
                                this.distanciaEnemigoX = (UnityEngine.Vector3.Distance(enemigos[this.idMonstruo].transform.position, personaje[id].transform.position));
                                if (!(this.distanciaEnemigoX >= 8)) {
                                    this.jugador.modelo.transform.LookAt(enemigos[this.idMonstruo].transform);
                                    this.jugador.targetPosition = rutaAlternativa(personaje, enemigos, id, this.idMonstruo);
                                    distanciaEnemigoXX = (UnityEngine.Vector3.Distance(this.jugador.targetPosition, personaje[id].transform.position));
                                    this.enemigoPlayer = ((players) enemigos[this.idMonstruo].gameObject.GetComponent(typeof(players)));
                                    distanciaMinima = 0;
                                    // Reach is the larger of the two units' ranges, so a
                                    // short-range unit may strike from the target's longer reach:
                                    // ranges 2 and 3 give 3.
                                    if (this.jugador.alcanceRango > this.enemigoPlayer.alcanceRango)
                                        this.distanciaMinima = this.jugador.alcanceRango;
                                    else
                                        this.distanciaMinima = this.enemigoPlayer.alcanceRango;
                                    // rutaAlternativa returning the unit's own position means no
                                    // key point was usable, so the unit attacks from where it is.
                                    if (this.distanciaMinima >= this.distanciaEnemigoX && this.jugador.targetPosition == personaje[id].transform.position) {
                                        this.jugador.objetivoID = this.idMonstruo;
                                        this.jugador.modelo.transform.LookAt(this.jugador.targetPosition);
                                        this.jugador.modeloAnimado.animation.Rewind();
                                        this.jugador.targetObject = enemigos[idMonstruo];
                                        this.jugador.modeloAnimado.animation.Rewind();
                                        this.jugador.tiempoAnimacion = 0;
                                        this.jugador.efectoExtraDoble = false;
                                        this.jugador.estados = "atacando2";
                                    } else if (this.distanciaMinima >= this.distanciaEnemigoX && !(verificarcolisionIntermedio(personaje[id].transform.position, enemigos[this.idMonstruo].transform.position, this.idMonstruo, personaje[id].tag)) && !(verificarDistanciasAliados(personaje, personaje[id].transform, id, (this.jugador.alcanceRango - 0.2f)))) {
                                        this.jugador.objetivoID = this.idMonstruo;
                                        this.jugador.modelo.transform.LookAt(this.jugador.targetPosition);
                                        this.jugador.modeloAnimado.animation.Rewind();
                                        this.jugador.targetObject = enemigos[idMonstruo];
                                        this.jugador.modeloAnimado.animation.Rewind();
                                        this.jugador.tiempoAnimacion = 0;
                                        this.jugador.efectoExtraDoble = false;
                                        this.jugador.estados = "atacando2";
                                    }
                                }
                                else {
                                    this.jugador.targetPosition = rutaAlternativa(personaje, enemigos, id, this.idMonstruo);
                                    this.jugador.modelo.transform.LookAt(enemigos[this.idMonstruo].transform);
                                }
                            }
                            else this.jugador.estados = "espera";
                    }
                    else this.jugador.estados = "atrapado";
                }
        /// <summary>
        /// Units with usaMagias cast a spell when Random.Range(0, 11) gives 7 to 10, which is 4 of
        /// the 11 outcomes; otherwise they make a normal attack.
        /// </summary>
        public virtual void inciarAtaque(UnityEngine.GameObject[] personaje, UnityEngine.GameObject[] enemigos, int id, double[] distanciasPlay, double alcance, int idMonstruo) {
                    this.jugador = ((players) personaje[id].gameObject.GetComponent(typeof(players)));
                    if (this.jugador.usaMagias) {
                        randomNumber = UnityEngine.Random.Range(0, 11);
                        if (this.randomNumber > 6)
                            lanzarMagias(personaje, enemigos, id, idMonstruo);
                        else
                            lanzarAtaques(personaje, enemigos, id, idMonstruo);
                    }
                    else lanzarAtaques(personaje, enemigos, id, idMonstruo);
                }
        /// <summary>
        /// Aims at the enemy's x and z but at the caster's own height, so the target point stays
        /// level. crearMagia on the unit then handles the spell itself.
        /// </summary>
        public virtual void lanzarMagias(UnityEngine.GameObject[] personaje, UnityEngine.GameObject[] enemigos, int id, int idMonstruo) {
                    this.jugador = ((players) personaje[id].gameObject.GetComponent(typeof(players)));
                    this.jugador.estados = "magia";
                    this.jugador.targetPosition = new UnityEngine.Vector3(enemigos[idMonstruo].transform.position.x, personaje[id].transform.position.y, enemigos[idMonstruo].transform.position.z);
                    this.jugador.objetivoID = idMonstruo;
                    this.jugador.atacando = true;
                    this.jugador.crearMagia();
                }
        /// <summary>
        /// Starts a plain attack with ability 0. seguirAlJugadorMonstruos later turns atacando into
        /// atacando2 once the unit is in range.
        /// </summary>
        public virtual void lanzarAtaques(UnityEngine.GameObject[] personaje, UnityEngine.GameObject[] enemigos, int id, int idMonstruo) {
                    this.jugador = ((players) personaje[id].gameObject.GetComponent(typeof(players)));
                    this.jugador.HabilidadActual = 0;
                    this.jugador.targetPosition = new UnityEngine.Vector3(enemigos[idMonstruo].transform.position.x, personaje[id].transform.position.y, enemigos[idMonstruo].transform.position.z);
                    this.jugador.objetivoID = idMonstruo;
                    this.jugador.estados = "atacando";
                }
        /// <summary>
        /// Tags and layers a freshly spawned unit and stores its array index as its id, which lets
        /// other code map ids back to array slots. Enemies are looked up in monstruos[unidad],
        /// anything else in jugadores[unidad].
        /// </summary>
        public virtual void ponerIdUnidad(int unidad, string tipo, int layer, string tipoUnidad, bool evento) {
                    if (tipo == "EnemigosTag") {
                        propiedades = ((players) monstruos[unidad].gameObject.GetComponent(typeof(players)));
                        monstruos[unidad].tag = tipo;
                        monstruos[unidad].layer = layer;
                        propiedades.evento = evento;
                    }
                    else {
                        propiedades = ((players) jugadores[unidad].gameObject.GetComponent(typeof(players)));
                        jugadores[unidad].tag = tipo;
                        jugadores[unidad].layer = layer;
                        propiedades.evento = evento;
                    }
                    propiedades.id = unidad;
                    propiedades.tipoUnidad = tipoUnidad;
                }
        /// <summary>
        /// Makes jugadores[merc1] the controlled unit and the other two mercenaries. The new leader
        /// drops its current action unless it is in magia2. Changing cambiarId here is what makes
        /// cameraNuevaPoscion start moving.
        /// </summary>
        public virtual void ponerOrdenMerc(int merc1, int merc2, int merc3) {
                    if (jugadores[merc1] != null) {
                        this.propiedades1 = ((players) jugadores[merc1].gameObject.GetComponent(typeof(players)));
                        this.propiedades1.tipoUnidad = "personaje";
                        cambiarId = merc1;
                        if (this.propiedades1.estados != "magia2") {
                            this.propiedades1.targetPosition = jugadores[merc1].transform.position;
                            this.propiedades1.estados = "espera";
                            this.propiedades1.tiempoAnimacion = 0;
                            this.propiedades1.atacando = false;
                            this.propiedades1.ocacionarDano = false;
                        }
                        if (paneles[0] != null)
                            paneles[0].guiTexture.texture = this.propiedades1.habilidadesIcon[(int) this.propiedades1.HabilidadActual];
                        this.propiedades1.funcionesGenerales();
                    }
                    // merc2 and merc3 are touched only when at least that many party members
                    // exist.
                    if (numeroPlayers > 1) {
                        this.propiedades2 = ((players) jugadores[merc2].gameObject.GetComponent(typeof(players)));
                        this.propiedades2.tipoUnidad = "mercenario";
                    }
                    if (numeroPlayers > 2) {
                        this.propiedades3 = ((players) jugadores[merc3].gameObject.GetComponent(typeof(players)));
                        this.propiedades3.tipoUnidad = "mercenario";
                    }
                }
        /// <summary>
        /// Party dispatch: mercenaries get the shared AI when not paused and not in a sequence,
        /// plus their own state update. Event units only update their state, and the controlled
        /// unit runs personajeFunciones. Targets are searched within 12 units.
        /// </summary>
        public virtual void movrPlayers() {
                    for (int a = 0; a < numeroPlayers; a++)
                        if ((jugadores[a] != null)) {
                            jugador = ((players) jugadores[a].gameObject.GetComponent(typeof(players)));
                            if ((!(jugador.evento)) && jugador.tipoUnidad != "personaje") {
                                if ((!cerrarAplicacion.JuegoPausado) && (!activandoSecuencias))
                                    seguirAlJugadorMonstruos(jugadores, monstruos, a, this.distanciasEnemigos, 12);
                                if (!cerrarAplicacion.JuegoPausado)
                                    jugador.estadoPlayer();
                            }
                            else if (jugador.evento)
                                jugador.estadoPlayer();
                            else if (jugador.tipoUnidad == "personaje")
                                if (!cerrarAplicacion.JuegoPausado)
                                    jugador.personajeFunciones();
                        }
                }
        /// <summary>
        /// Same as movrPlayers but for monsters, except that event monsters still run estadoPlayer
        /// and the search radius is distanciaEnemiDetect.
        /// </summary>
        public virtual void movrMonstruos() {
                    for (int a = 0; a < numeroMonstruos; a++)
                        if ((monstruos[a] != null)) {
                            jugador = ((players) monstruos[a].gameObject.GetComponent(typeof(players)));
                            if ((!(jugador.evento)) && jugador.tipoUnidad != "personaje") {
                                if ((!cerrarAplicacion.JuegoPausado) && (!activandoSecuencias))
                                    seguirAlJugadorMonstruos(monstruos, jugadores, a, this.distanciasPlayers, distanciaEnemiDetect);
                            }
                            if (!cerrarAplicacion.JuegoPausado)
                                jugador.estadoPlayer();
                        }
                }
        /// <summary>
        /// Orbs react only to the controlled unit. A loose orb within 3 units of it, while its mana
        /// is below manaTotal, loses its rigidbody so physics no longer moves it, and is flagged as
        /// attached.
        /// </summary>
        public virtual void bolasDeEnergiaSeguir() {
                    for (int a = 0; a < cantidadEnergia; a++)
                        if ((energias[a] != null)) {
                            this.jugador = ((players) jugadores[cambiarId].gameObject.GetComponent(typeof(players)));
                            this.bola = ((bolasEnergia) energias[a].gameObject.GetComponent(typeof(bolasEnergia)));
                            if (!(this.bola.fijadoPlayer)) {
                                this.distancia1 = (UnityEngine.Vector3.Distance(jugadores[cambiarId].transform.position, energias[a].transform.position));
                                if (this.distancia1 < 3 && (this.jugador.mana != this.jugador.manaTotal)) {
                                    UnityEngine.Object.Destroy(energias[a].rigidbody);
                                    this.bola.fijadoPlayer = true;
                                }
                            }
                            else {
                                this.posicion = new UnityEngine.Vector3(jugadores[cambiarId].transform.position.x, jugadores[cambiarId].transform.position.y + 1.5f, jugadores[cambiarId].transform.position.z);
                                // Attached orbs move at 9 units per second to a point 1.5 above
                                // the unit. MoveTowards lands exactly on the target, so the
                                // equality check below can succeed and call aumentarMana.
                                energias[a].transform.position = UnityEngine.Vector3.MoveTowards(energias[a].transform.position, posicion, 9 * UnityEngine.Time.deltaTime);
                                if (this.posicion == energias[a].transform.position)
                                    this.bola.aumentarMana(cambiarId);
                            }
                        }
                }
        /// <summary>
        /// Moves this object toward the controlled unit's camaraPosicion, offset by YCamara and
        /// ZCamara, at 12 units per second. It stays unparented meanwhile, so the unit's movement
        /// does not drag it. On arrival it parents itself to the unit and records cambiarIdTemp, so
        /// later frames only clear cambiandoCamaras.
        /// </summary>
        public virtual void cameraNuevaPoscion() {
                    if ((jugadores[cambiarId] != null))
                        if (cambiarIdTemp != cambiarId) {
                            cambiandoCamaras = true;
                            this.transform.parent = null;
                            this.jugador = ((players) jugadores[cambiarId].gameObject.GetComponent(typeof(players)));
                            this.posicionNuevaCamara = new UnityEngine.Vector3(this.jugador.camaraPosicion.position.x, (float) (this.jugador.camaraPosicion.position.y + YCamara), (float) (this.jugador.camaraPosicion.position.z + ZCamara));
                            if (this.transform.position != this.posicionNuevaCamara)
                                this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, this.posicionNuevaCamara, 12 * UnityEngine.Time.deltaTime);
                            else {
                                this.transform.parent = jugadores[cambiarId].transform;
                                cambiarIdTemp = cambiarId;
                            }
                        }
                        else cambiandoCamaras = false;
                }
        /// <summary>
        /// Accumulates seconds of frame time; after 2 it spawns everything, then either starts play
        /// with unit 0 in control or leaves the intro flags set. In both cases it unpauses and
        /// clears empezando, so the spawn runs once.
        /// </summary>
        public virtual void contandoParaEmpezar() {
                    countParaEmpezar += 1 * UnityEngine.Time.deltaTime;
                    if (countParaEmpezar > 2) {
                        crearPlayers();
                        crearMonstruos();
                        if (sinintro) {
                            ponerOrdenMerc(0, 1, 2);
                            activandoSecuencias = false;
                            creandoPlayers = false;
                            cambiarJugadores = true;
                        }
                        else {
                            activandoSecuencias = true;
                            creandoPlayers = true;
                        }
                        cerrarAplicacion.JuegoPausado = false;
                        empezando = false;
                    }
                }
        /// <summary>
        /// Per-frame order: countdown, input and camera, party AI then monster AI, loss check, orb
        /// pickup. After game over, only the camera and the exit timer run.
        /// </summary>
        public virtual void Update() {
                    if (empezando)
                        contandoParaEmpezar();
                    if (!gameOver) {
                        if ((!cerrarAplicacion.JuegoPausado) && (!activandoSecuencias)) {
                            // Tab toggles control between units 0 and 1, but not while the camera
                            // is still travelling.
                            if (cambiarJugadores && (!cambiandoCamaras))
                                if (UnityEngine.Input.GetKeyDown("tab"))
                                    if (cambiarId == 0)
                                        ponerOrdenMerc(1, 0, 2);
                                    else
                                        ponerOrdenMerc(0, 1, 2);
                            if (seguirCamara)
                                cameraNuevaPoscion();
                        }
                        movrPlayers();
                        movrMonstruos();
                        if (seguirCamara2)
                            cameraNuevaPoscion();
                        // All controllable units are down: play stops, the spotlight moves above
                        // unit 0 at the spotlight's own height, and the scene lights are turned
                        // off.
                        if (muertesPlayers == jugadoresActuales) {
                            gameOver = true;
                            activandoSecuencias = true;
                            this.posicionNueva = new UnityEngine.Vector3(jugadores[0].transform.position.x, spotLigh.transform.position.y, jugadores[0].transform.position.z);
                            spotLigh.transform.position = this.posicionNueva;
                            spotLigh.active = true;
                            if (!sinluces)
                                luces.light.intensity = 0;
                        }
                        bolasDeEnergiaSeguir();
                    }
                    if (gameOver) {
                        cameraNuevaPoscion();
                        gameOverCount += 1 * UnityEngine.Time.deltaTime;
                        // After six seconds, unit 0 is made the leader again and cargarEscenario
                        // is loaded.
                        if (gameOverCount > 6) {
                            ponerOrdenMerc(0, 1, 2);
                            UnityEngine.Application.LoadLevel(cargarEscenario);
                        }
                    }
                }
}
