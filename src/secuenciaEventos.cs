/*
 * Runs a scripted, multi-step in-level scene as a state machine that advances one step at a time.
 * Update calls moviendoMerc2 every frame while the game runs at normal time scale, players exist
 * and the game is not over; the integer secuencias picks the current step. Each step moves
 * characters by setting their targetPosition and estados, shows dialogue images and waits for a
 * left click, counts seconds in esperarSiguiente, or spawns monster waves and waits on
 * generalesArea.contandoMuerte, then increments secuencias. State is shared through static fields
 * on generalesArea (jugadores, monstruos, activandoSecuencias, seguirCamara, seguirCamara2,
 * cambiarPoder). The last step loads the level "mapa2".
 */
using System;
using UnityEngine;

[Serializable]
public class secuenciaEventos : MonoBehaviour
{
	/// <summary>
	/// Waypoints indexed 0 to 13 by the steps; several steps reuse the same index, for example 8, 9
	/// and 10.
	/// </summary>
	public Transform[] posiciones;

	public Transform[] posicionesMonstruos;

	/// <summary>
	/// Current step of moviendoMerc2; each step writes the next value itself, so steps run strictly
	/// in numeric order.
	/// </summary>
	public int secuencias;

	/// <summary>
	/// Slots used by index: 0 right portrait, 1 left portrait, 2 dialogue text, 3 and 4 the
	/// background and button of the click prompt, 5 an extra image shown in steps 59 to 62.
	/// </summary>
	public GameObject[] guiImagenes;

	/// <summary>
	/// Indexed by the idimagen argument of mostrandoDialogos; the steps use values 0 to 3 and 6 to
	/// 8.
	/// </summary>
	public Texture2D[] portaretratos;

	/// <summary>
	/// Indexed by the idTexto argument of mostrandoDialogos; the steps use 0 to 30.
	/// </summary>
	public Texture2D[] guiTextos;

	/// <summary>
	/// Start and end points of the linecast in lasersEventos; index 1 must exist.
	/// </summary>
	public Transform[] laser;

	public GameObject sonidoRugido;

	public GameObject sonidoFondo;

	/// <summary>
	/// Targets for moverMonstruosVarios, read from index 0 upward for each batch, so it needs at
	/// least as many entries as the widest batch (four).
	/// </summary>
	public Transform[] nuevasPosicionesMonstruos;

	public Transform[] posicionesMonstruos2;

	public Transform[] posicionesMonstruosObelisk;

	private GameObject sonidoFondoIsnt;

	/// <summary>
	/// One-shot guard so a sound prefab is instantiated only once per step; steps 31, 43, 52 and 77
	/// set it back to false before the next step that uses it.
	/// </summary>
	public bool sonidoRugidoCreado;

	/// <summary>
	/// Position where jugadores[0] is held in step 21 while the tutorial monster is being damaged.
	/// </summary>
	public Vector3 posicionEstatica;

	public GameObject mostrarMercImagen;

	/// <summary>
	/// Position of this object saved in step 43 and returned to in step 46.
	/// </summary>
	public Vector3 posicionCamara;

	public Transform posicionPlayer1;

	public Transform posicionPlayer2;

	public Transform posicionObelisk;

	public Transform posicionCapitan;

	public GameObject crearCanon;

	public GameObject Centelisk;

	public Transform CenteliskPosicion1;

	public Transform CenteliskPosicion2;

	public Transform CenteliskPosicion3;

	/// <summary>
	/// Instance created in step 64 and used by steps 65, 75 and 76; those steps need it to exist.
	/// </summary>
	private GameObject CenteliskPrefab;

	/// <summary>
	/// Seconds timer for most wait steps; step 53 instead uses it as a per-frame count of arrived
	/// characters.
	/// </summary>
	private double esperarSiguiente;

	public GameObject explosion;

	public GameObject explosionMuerte;

	/// <summary>
	/// Seconds spent in step 53; once it passes 6 the step snaps the three characters onto their
	/// marks.
	/// </summary>
	private double esperarSiguienteTemp;

	public GameObject risaCentelisk;

	public GameObject risaObelisk;

	public GameObject habilidadIcono;

	public Transform PosicionCap;

	public Transform PosicionSoldado;

	public secuenciaEventos()
	{
	}

	/// <summary>
	/// Starts the scene from its first step each time the component starts.
	/// </summary>
	public virtual void Start()
	{
		secuencias = 0;
	}

	public virtual void Update()
	{
		// The timeScale check means the scene halts while the game is paused or slowed.
		if (Time.timeScale == 1f && generalesArea.creandoPlayers && !generalesArea.gameOver)
		{
			moviendoMerc2();
		}
	}

	/// <summary>
	/// Drives the current step once per frame. Steps that wait return early and leave secuencias
	/// unchanged; the next frame tries the same step again.
	/// </summary>
	public virtual void moviendoMerc2()
	{
		// The generalesArea component must sit on the same GameObject as this script; steps 12, 34
		// to 38 and 43 call it.
		generalesArea area = (generalesArea) this.gameObject.GetComponent(typeof (generalesArea));
		// These stay null when the matching jugadores slot is empty; later steps dereference them
		// without checks, so all three slots must be filled by the time those steps run.
		players jugador1 = null;
		players jugador2 = null;
		players jugador0 = null;
		if (generalesArea.jugadores[1] != null)
		{
			jugador1 = (players) generalesArea.jugadores[1].gameObject.GetComponent(typeof (players));
		}
		if (generalesArea.jugadores[2] != null)
		{
			jugador2 = (players) generalesArea.jugadores[2].gameObject.GetComponent(typeof (players));
		}
		if (generalesArea.jugadores[0] != null)
		{
			jugador0 = (players) generalesArea.jugadores[0].gameObject.GetComponent(typeof (players));
		}
		switch (secuencias)
		{
		case 0:
			{
				// Hides the ability icon and the mercenary image; step 18 shows the icon again and
				// step 49 shows the image.
				habilidadIcono.active = false;
				mostrarMercImagen.guiTexture.gameObject.active = false;
				if (generalesArea.jugadores[2] != null)
				{
					jugador2.evento = true;
				}
				// If jugadores[1] is missing, this step never advances.
				if (generalesArea.jugadores[1] != null)
				{
					jugador1.evento = true;
					jugador1.targetPosition = posiciones[0].position;
					jugador1.estados = "corriendo";
					// Unity's Vector3 comparison allows only tiny differences, so the mover must
					// land on the waypoint for this step to go on.
					if (generalesArea.jugadores[1].transform.position != posiciones[0].position)
					{
						return;
					}
					jugador1.estados = "espera";
					this.mostrandoDialogos("derecha", 0, 0);
					secuencias = secuencias + 1;
				}
				break;
			}
		case 1:
			{
				// GetKeyDown is true only in the frame the button goes down, so one click closes
				// exactly one dialogue.
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					this.apagarTodo();
					secuencias = secuencias + 1;
				}
				break;
			}
		case 2:
			{
				jugador2.targetPosition = posiciones[1].position;
				jugador2.estados = "corriendo";
				if (generalesArea.jugadores[2].transform.position != posiciones[1].position)
				{
					return;
				}
				jugador2.estados = "espera";
				this.mostrandoDialogos("izquierda", 1, 1);
				secuencias = secuencias + 1;
				break;
			}
		case 3:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					this.apagarTodo();
					secuencias = secuencias + 1;
				}
				break;
			}
		case 4:
			{
				jugador0.targetPosition = posiciones[2].position;
				jugador0.estados = "corriendo";
				if (generalesArea.jugadores[0].transform.position != posiciones[2].position)
				{
					return;
				}
				jugador0.estados = "espera";
				this.mostrandoDialogos("derecha", 2, 2);
				secuencias = secuencias + 1;
				break;
			}
		case 5:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					this.apagarTodo();
					secuencias = secuencias + 1;
				}
				break;
			}
		// Shows the dialogue straight away with no wait, so this step lasts one frame; step 7 then
		// waits for the click.
		case 6:
			{
				jugador2.modelo.transform.LookAt(generalesArea.jugadores[0].transform);
				this.mostrandoDialogos("izquierda", 3, 1);
				secuencias = secuencias + 1;
				break;
			}
		case 7:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					this.apagarTodo();
					secuencias = secuencias + 1;
				}
				break;
			}
		case 8:
			{
				this.mostrandoDialogos("izquierda", 4, 1);
				secuencias = secuencias + 1;
				break;
			}
		case 9:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					this.apagarTodo();
					secuencias = secuencias + 1;
					// Turns on the prompt background and button that esperarPresionarBoton
					// positions in the next step.
					guiImagenes[3].guiTexture.gameObject.active = true;
					guiImagenes[4].guiTexture.gameObject.active = true;
				}
				break;
			}
		case 10:
			{
				// Stays in this step until a click lands on the button image;
				// esperarPresionarBoton advances secuencias itself.
				this.esperarPresionarBoton(-758.4f, -432, -54.3f, 51.5f);
				break;
			}
		case 11:
			{
				generalesArea.seguirCamara2 = true;
				jugador0.targetPosition = posiciones[3].position;
				jugador0.estados = "corriendo";
				if (generalesArea.jugadores[0].transform.position != posiciones[3].position)
				{
					return;
				}
				jugador0.estados = "espera";
				this.mostrandoDialogos("izquierda", 5, 1);
				secuencias = secuencias + 1;
				break;
			}
		case 12:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					generalesArea.seguirCamara2 = false;
					this.apagarTodo();
					generalesArea.activandoSecuencias = false;
					// Hands posicionesMonstruos to generalesArea.pushMonster after clearing
					// activandoSecuencias.
					area.pushMonster(1, posicionesMonstruos, true, 0);
					secuencias = secuencias + 1;
				}
				break;
			}
		// Players 1 and 2 only switch to idle on arrival; the step moves on through lasersEventos
		// when jugadores[0] crosses the laser line.
		case 13:
		{
			jugador1.targetPosition = posiciones[4].position;
			jugador2.targetPosition = posiciones[5].position;
			jugador1.estados = "corriendo";
			jugador2.estados = "corriendo";
			if (generalesArea.jugadores[1].transform.position == posiciones[4].position
				&& generalesArea.jugadores[2].transform.position == posiciones[5].position)
			{
				jugador1.estados = "espera";
				jugador2.estados = "espera";
			}
			this.lasersEventos();
			break;
		}
		case 14:
			{
				generalesArea.seguirCamara2 = true;
				jugador0.targetPosition = posiciones[6].position;
				jugador0.estados = "corriendo";
				if (generalesArea.jugadores[0].transform.position != posiciones[6].position)
				{
					return;
				}
				jugador0.estados = "espera";
				this.mostrandoDialogos("izquierda", 6, 1);
				secuencias = secuencias + 1;
				break;
			}
		case 15:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					this.apagarTodo();
					secuencias = secuencias + 1;
				}
				break;
			}
		case 16:
			{
				this.mostrandoDialogos("izquierda", 7, 1);
				secuencias = secuencias + 1;
				break;
			}
		case 17:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					this.apagarTodo();
					guiImagenes[3].guiTexture.gameObject.active = true;
					guiImagenes[4].guiTexture.gameObject.active = true;
					secuencias = secuencias + 1;
				}
				break;
			}
		case 18:
			{
				habilidadIcono.active = true;
				this.esperarPresionarBoton(-758.4f, -455.6f, -54.3f, 26.2f);
				break;
			}
		// Lasts one frame: sends jugadores[0] to attack monstruos[0] with objetivoID 0.
		case 19:
		{
			generalesArea.seguirCamara2 = false;
			jugador0.targetPosition = generalesArea.monstruos[0].transform.position;
			jugador0.estados = "atacando";
			jugador0.objetivoID = 0;
			secuencias++;
			break;
		}
		case 20:
		{
			// Waits for the first hit: any vida below vidaTotal hands control back and records
			// where jugadores[0] stands.
			players cookiesPlayers = (players) generalesArea.monstruos[0].gameObject.GetComponent(typeof(players));
			if (cookiesPlayers.vida != cookiesPlayers.vidaTotal)
			{
				generalesArea.activandoSecuencias = false;
				jugador1.evento = false;
				jugador2.evento = false;
				cookiesPlayers.evento = false;
				posicionEstatica = generalesArea.jugadores[0].transform.position;
				secuencias++;
			}
			break;
		}
		case 21:
		{
			// Holds jugadores[0] in place each frame while the monster keeps taking damage.
			generalesArea.jugadores[0].transform.position = posicionEstatica;
			players cookiesPlayers = (players) generalesArea.monstruos[0].gameObject.GetComponent(typeof(players));
			// Clamps the monster at 50; for example, a hit that takes vida from 60 to 35 sets it
			// back to 50 and ends the step.
			if (cookiesPlayers.vida <= 50)
			{
				cookiesPlayers.vida = 50;
				generalesArea.activandoSecuencias = true;
				cookiesPlayers.evento = true;
				jugador1.evento = true;
				jugador2.evento = true;
				secuencias++;
			}
			break;
		}
		case 22:
			{
				players monstruo = (players) generalesArea.monstruos[0].gameObject.GetComponent(typeof (players));
				monstruo.targetPosition = posiciones[7].position;
				monstruo.estados = "corriendo";
				if (generalesArea.monstruos[0].transform.position != posiciones[7].position)
				{
					return;
				}
				this.mostrandoDialogos("izquierda", 8, 1);
				monstruo.estados = "espera";
				secuencias = secuencias + 1;
				break;
			}
		case 23:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					this.apagarTodo();
					this.mostrandoDialogos("izquierda", 9, 1);
					secuencias = secuencias + 1;
				}
				break;
			}
		case 24:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					guiImagenes[3].guiTexture.gameObject.active = true;
					guiImagenes[4].guiTexture.gameObject.active = true;
					this.apagarTodo();
					generalesArea.cambiarPoder = true;
					secuencias = secuencias + 1;
				}
				break;
			}
		// Same button prompt as step 10, at a different screen spot given by the four arguments.
		case 25:
			{
				this.esperarPresionarBoton(-1104.98f, -713, -403.8f, -234.2f);
				break;
			}
		case 26:
			{
				generalesArea.activandoSecuencias = false;
				secuencias = secuencias + 1;
				break;
			}
		case 27:
			{
				players monstruo = (players) generalesArea.monstruos[0].gameObject.GetComponent(typeof (players));
				// The monster idles once it reaches posiciones[8] but the step waits for its vida
				// to reach zero or below, not for its arrival.
				if (generalesArea.monstruos[0].transform.position == posiciones[8].position)
				{
					monstruo.estados = "espera";
				}
				else
				{
					monstruo.targetPosition = posiciones[8].position;
					monstruo.estados = "corriendo";
				}
				if (monstruo.vida <= 0)
				{
					generalesArea.activandoSecuencias = true;
					jugador1.evento = true;
					jugador2.evento = true;
					secuencias = secuencias + 1;
					generalesArea.seguirCamara2 = true;
				}
				break;
			}
		case 28:
			{
				// Each player switches to idle on its own arrival; the early returns below keep
				// the step waiting until all three have arrived.
				jugador1.targetPosition = posiciones[10].position;
				jugador2.targetPosition = posiciones[11].position;
				jugador0.targetPosition = posiciones[9].position;
				jugador1.estados = "corriendo";
				jugador2.estados = "corriendo";
				jugador0.estados = "corriendo";
				if (generalesArea.jugadores[0].transform.position == posiciones[9].position)
				{
					jugador0.estados = "espera";
				}
				if (generalesArea.jugadores[1].transform.position == posiciones[10].position)
				{
					jugador1.estados = "espera";
				}
				if (generalesArea.jugadores[2].transform.position == posiciones[11].position)
				{
					jugador2.estados = "espera";
				}
				if (generalesArea.jugadores[0].transform.position != posiciones[9].position)
				{
					return;
				}
				if (generalesArea.jugadores[1].transform.position != posiciones[10].position)
				{
					return;
				}
				if (generalesArea.jugadores[2].transform.position != posiciones[11].position)
				{
					return;
				}
				jugador1.estados = "espera";
				jugador2.estados = "espera";
				jugador0.estados = "espera";
				this.mostrandoDialogos("izquierda", 10, 1);
				secuencias = secuencias + 1;
				break;
			}
		case 29:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					this.apagarTodo();
					secuencias = secuencias + 1;
				}
				break;
			}
		case 30:
			{
				jugador2.targetPosition = posiciones[8].position;
				jugador2.estados = "corriendo";
				if (!this.sonidoRugidoCreado)
				{
					// Mutes this object's AudioSource before spawning the roar prefab, and the
					// guard makes sure only one roar is spawned.
					this.audio.mute = true;
					UnityEngine.Object.Instantiate(this.sonidoRugido, this.transform.position, this.transform.rotation);
					this.sonidoRugidoCreado = true;
				}
				if (generalesArea.jugadores[2].transform.position != posiciones[8].position)
				{
					return;
				}
				jugador2.estados = "espera";
				secuencias = secuencias + 1;
				break;
			}
		case 31:
			{
				// Clears the guard so step 34 can spawn the background sound.
				this.sonidoRugidoCreado = false;
				this.esperarSiguiente += 1 * Time.deltaTime;
				// Waits just over three seconds of game time; at 60 frames per second that is
				// about 181 frames.
				if (this.esperarSiguiente <= 3)
				{
					return;
				}
				esperarSiguiente = 0;
				this.mostrandoDialogos("izquierda", 11, 1);
				secuencias = secuencias + 1;
				break;
			}
		case 32:
			{
				if (Input.GetKeyDown(KeyCode.Mouse0))
				{
					this.apagarTodo();
					generalesArea.activandoSecuencias = false;
					jugador1.evento = false;
					// Only player 2 stays under the script while it walks to posiciones[12].
					jugador2.evento = true;
					secuencias = secuencias + 1;
				}
				break;
			}
		case 33:
		{
			jugador2.targetPosition = posiciones[12].position;
			jugador2.estados = "corriendo";
			if (!(generalesArea.jugadores[2].transform.position == posiciones[12].position))
			{
				return;
			}
			// On arrival player 2 is moved to posiciones[13] and its model hidden; step 56 shows
			// it again at posicionCapitan.
			generalesArea.jugadores[2].transform.position = posiciones[13].position;
			jugador2.evento = true;
			jugador2.modelo.SetActiveRecursively(false);
			secuencias = secuencias + 1;
			break;
		}
		case 34:
		{
			// The guard is false on entry after step 31 cleared it, so this step runs its body
			// once.
			if (this.sonidoRugidoCreado)
			{
				return;
			}
			generalesArea.jugadores[2].transform.position = posiciones[13].position;
			this.audio.mute = true;
			this.sonidoFondoIsnt = (GameObject) UnityEngine.Object.Instantiate(this.sonidoFondo, this.transform.position, this.transform.rotation);
			this.sonidoRugidoCreado = true;
			// Parents the background sound to this object so it moves with it.
			this.sonidoFondoIsnt.transform.parent = this.gameObject.transform;
			area.pushMonster(4, this.posicionesMonstruos2, true, 0);
			secuencias = secuencias + 1;
			break;
		}
		case 35:
		{
			// Moves the monsters at indices 1 to 4 toward nuevasPosicionesMonstruos[0] to [3].
			this.moverMonstruosVarios(1, 4);
			this.esperarSiguiente += 1 * Time.deltaTime;
			// Both branches advance once contandoMuerte exceeds 3; either way the timer is reset
			// and pushMonster starts the next wave. For example, with 4 deaths counted secuencias
			// becomes 36.
			if (this.esperarSiguiente > 25 && generalesArea.contandoMuerte > 3)
			{
				this.esperarSiguiente = 0;
				area.pushMonster(4, this.posicionesMonstruos2, true, 0);
				secuencias = secuencias + 1;
				break;
			}
			if (generalesArea.contandoMuerte <= 3)
			{
				return;
			}
			this.esperarSiguiente = 0;
			area.pushMonster(4, this.posicionesMonstruos2, true, 0);
			secuencias = secuencias + 1;
			break;
		}
		// Same pattern with the threshold raised by four: advances once contandoMuerte exceeds 7,
		// steering indices 1 to 8.
		case 36:
		{
			this.moverMonstruosVarios(1, 4);
			this.moverMonstruosVarios(5, 8);
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente > 25 && generalesArea.contandoMuerte > 7)
			{
				this.esperarSiguiente = 0;
				area.pushMonster(4, this.posicionesMonstruos2, true, 0);
				secuencias = secuencias + 1;
				break;
			}
			if (generalesArea.contandoMuerte <= 7)
			{
				return;
			}
			this.esperarSiguiente = 0;
			area.pushMonster(4, this.posicionesMonstruos2, true, 0);
			secuencias = secuencias + 1;
			break;
		}
		// Advances once contandoMuerte exceeds 11, steering indices 5 to 12.
		case 37:
		{
			this.moverMonstruosVarios(5, 8);
			this.moverMonstruosVarios(9, 12);
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente > 25 && generalesArea.contandoMuerte > 11)
			{
				this.esperarSiguiente = 0;
				area.pushMonster(4, this.posicionesMonstruos2, true, 0);
				secuencias = secuencias + 1;
				break;
			}
			if (generalesArea.contandoMuerte <= 11)
			{
				return;
			}
			this.esperarSiguiente = 0;
			area.pushMonster(4, this.posicionesMonstruos2, true, 0);
			secuencias = secuencias + 1;
			break;
		}
		// Advances once contandoMuerte exceeds 15, steering indices 9 to 16.
		case 38:
		{
			this.moverMonstruosVarios(9, 12);
			this.moverMonstruosVarios(13, 16);
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente > 25 && generalesArea.contandoMuerte > 15)
			{
				this.esperarSiguiente = 0;
				area.pushMonster(4, this.posicionesMonstruos2, true, 0);
				secuencias = secuencias + 1;
				break;
			}
			if (generalesArea.contandoMuerte <= 15)
			{
				return;
			}
			this.esperarSiguiente = 0;
			area.pushMonster(4, this.posicionesMonstruos2, true, 0);
			secuencias = secuencias + 1;
			break;
		}
		case 39:
		{
			this.moverMonstruosVarios(13, 16);
			this.moverMonstruosVarios(17, 20);
			// Needs at least 21 deaths. matarMonstruos then sets vida to zero for indices 0 to 20
			// every frame until both players arrive.
			if (generalesArea.contandoMuerte < 21)
			{
				return;
			}
			this.matarMonstruos(0, 20);
			generalesArea.activandoSecuencias = true;
			jugador1.evento = true;
			jugador0.evento = true;
			// Player 1 goes to posiciones[9] and player 0 to posiciones[10], the reverse of step
			// 28.
			jugador1.targetPosition = posiciones[9].position;
			jugador0.targetPosition = posiciones[10].position;
			jugador1.estados = "corriendo";
			jugador0.estados = "corriendo";
			if (generalesArea.jugadores[0].transform.position == posiciones[10].position)
			{
				jugador0.estados = "espera";
			}
			if (generalesArea.jugadores[1].transform.position == posiciones[9].position)
			{
				jugador1.estados = "espera";
			}
			if (generalesArea.jugadores[1].transform.position != posiciones[9].position)
			{
				return;
			}
			if (generalesArea.jugadores[0].transform.position != posiciones[10].position)
			{
				return;
			}
			this.mostrandoDialogos("derecha", 12, 0);
			secuencias = secuencias + 1;
			break;
		}
		case 40:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			generalesArea.cambiarPoder = true;
			this.mostrandoDialogos("izquierda", 13, 3);
			secuencias = secuencias + 1;
			break;
		}
		case 41:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			generalesArea.cambiarPoder = true;
			this.mostrandoDialogos("derecha", 14, 0);
			secuencias = secuencias + 1;
			break;
		}
		case 42:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			this.mostrandoDialogos("izquierda", 15, 3);
			secuencias = secuencias + 1;
			break;
		}
		case 43:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			// Pushes one more wave, then one from posicionesMonstruosObelisk with a last argument
			// of 1; step 44 reads monstruos[25].
			area.pushMonster(4, this.posicionesMonstruos2, true, 0);
			area.pushMonster(1, this.posicionesMonstruosObelisk, true, 1);
			// Saves this object's position and detaches it from its parent so steps 44 to 46 can
			// move it on its own.
			this.posicionCamara = this.transform.position;
			generalesArea.seguirCamara2 = false;
			generalesArea.seguirCamara = false;
			this.transform.parent = null;
			this.sonidoRugidoCreado = false;
			secuencias = secuencias + 1;
			generalesArea.seguirCamara2 = false;
			break;
		}
		case 44:
		{
			// Targets a point 2 units back in x and z from monstruos[25] at this object's own
			// height; for a monster at (10, 0, 5) and this object at y 20, the target is (8, 20,
			// 3). It moves there at 12 units per second.
			float x = generalesArea.monstruos[25].transform.position.x - 2;
			float y = this.transform.position.y;
			Vector3 position = generalesArea.monstruos[25].transform.position;
			Vector3 vector = new Vector3(x, y, position.z - 2);
			this.transform.position = Vector3.MoveTowards(this.transform.position, vector, 12 * Time.deltaTime);
			generalesArea.cambiarPoder = false;
			generalesArea.seguirCamara = false;
			jugador1.evento = true;
			jugador0.evento = true;
			if (this.transform.position != vector)
			{
				return;
			}
			this.esperarSiguiente = 0;
			if (!this.sonidoRugidoCreado)
			{
				this.audio.mute = true;
				UnityEngine.Object.Instantiate(this.sonidoRugido, this.transform.position, this.transform.rotation);
				this.sonidoRugidoCreado = true;
			}
			secuencias = secuencias + 1;
			break;
		}
		case 45:
		{
			this.esperarSiguiente += 1 * Time.deltaTime;
			// Index 25 on its own uses nuevasPosicionesMonstruos[0].
			this.moverMonstruosVarios(21, 24);
			this.moverMonstruosVarios(25, 25);
			if (this.esperarSiguiente <= 3)
			{
				return;
			}
			this.esperarSiguiente = 0;
			secuencias = secuencias + 1;
			break;
		}
		case 46:
		{
			// Returns this object to the position saved in step 43, then turns camera following 2
			// back on.
			this.transform.position = Vector3.MoveTowards(this.transform.position, this.posicionCamara, 12 * Time.deltaTime);
			if (this.transform.position != this.posicionCamara)
			{
				return;
			}
			generalesArea.seguirCamara2 = true;
			this.esperarSiguiente = 0;
			secuencias = secuencias + 1;
			break;
		}
		case 47:
		{
			// Passing each monster its own transform as target stops it; monster 25 is then
			// snapped back to its spawn point.
			this.detenerMonstruos(21, 24);
			this.detenerMonstruos(25, 25);
			generalesArea.monstruos[25].transform.position = posicionesMonstruosObelisk[0].position;
			// Dialogue 16 is set again every frame until the click replaces it with dialogue 17.
			this.mostrandoDialogos("derecha", 16, 0);
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			this.mostrandoDialogos("izquierda", 17, 3);
			secuencias = secuencias + 1;
			break;
		}
		case 48:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			this.mostrandoDialogos("derecha", 18, 0);
			secuencias = secuencias + 1;
			break;
		}
		case 49:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			mostrarMercImagen.guiTexture.gameObject.active = true;
			guiImagenes[3].guiTexture.gameObject.active = true;
			guiImagenes[4].guiTexture.gameObject.active = true;
			generalesArea.cambiarPoder = true;
			// Besides showing the mercenary image, turns on its apagarRetrato component and
			// enables switching players.
			apagarRetrato retrato = (apagarRetrato) mostrarMercImagen.gameObject.GetComponent(typeof(apagarRetrato));
			retrato.activo = true;
			generalesArea.activandoSecuencias = false;
			generalesArea.cambiarPoder = true;
			generalesArea.seguirCamara = true;
			generalesArea.cambiarJugadores = true;
			secuencias = secuencias + 1;
			break;
		}
		case 50:
		{
			// Sets the player count to 2 every frame while the prompt waits for the button.
			generalesArea.jugadoresActuales = 2;
			this.esperarPresionarBoton(-435.33f, -366.2f, 268.9f, 108.2f);
			break;
		}
		case 51:
		{
			guiImagenes[3].guiTexture.gameObject.active = false;
			guiImagenes[4].guiTexture.gameObject.active = false;
			jugador1.evento = false;
			jugador0.evento = false;
			// Hands players 1 and 0 back to normal control and sets player 1's fuerza and
			// inteligencia to 30.
			jugador1.fuerza = 30;
			jugador1.inteligencia = 30;
			this.moverMonstruosVarios(21, 24);
			this.moverMonstruosVarios(25, 25);
			secuencias = secuencias + 1;
			break;
		}
		case 52:
		{
			this.esperarSiguiente += 1 * Time.deltaTime;
			// Needs both more than 25 seconds in this step and more than 24 deaths.
			if (this.esperarSiguiente <= 25 || generalesArea.contandoMuerte <= 24)
			{
				return;
			}
			this.esperarSiguiente = 0;
			generalesArea.seguirCamara = false;
			generalesArea.seguirCamara2 = false;
			this.sonidoRugidoCreado = false;
			this.transform.parent = null;
			secuencias = secuencias + 1;
			break;
		}
		case 53:
		{
			generalesArea.cambiarId = 0;
			jugador1.vida = jugador1.vidaTotal;
			jugador2.vida = jugador2.vidaTotal;
			jugador0.vida = jugador0.vidaTotal;
			generalesArea.muertesPlayers = 0;
			jugador0.estados = "espera";
			// The counter is cleared at the start of every frame, so it only reaches 4 when this
			// object and all three characters are on their marks in the same frame: one point for
			// this object at PosicionCap and one for each character.
			this.esperarSiguiente = 0;
			this.esperarSiguienteTemp += 1 * Time.deltaTime;
			generalesArea.activandoSecuencias = true;
			// Monster 25's collider is off while it is walked into place; step 56 turns it back
			// on.
			generalesArea.monstruos[25].collider.enabled = false;
			this.moverARuta(generalesArea.jugadores[0], this.posicionPlayer1, generalesArea.monstruos[25].transform, true);
			this.moverARuta(generalesArea.jugadores[1], this.posicionPlayer2, generalesArea.monstruos[25].transform, true);
			this.moverARuta(generalesArea.monstruos[25], this.posicionObelisk, this.posicionCapitan, true);
			if (this.transform.position == this.PosicionCap.position)
			{
				this.esperarSiguiente += 1;
			}
			else
			{
				this.transform.position = Vector3.MoveTowards(this.transform.position, this.PosicionCap.position, 12 * Time.deltaTime);
			}
			// After more than 6 seconds in this step, the three characters are placed on their
			// marks directly, so the count can reach 4 once this object has arrived.
			if (this.esperarSiguienteTemp > 6)
			{
				generalesArea.jugadores[0].transform.position = this.posicionPlayer1.position;
				generalesArea.jugadores[1].transform.position = this.posicionPlayer2.position;
				generalesArea.monstruos[25].transform.position = this.posicionObelisk.position;
			}
			if (generalesArea.jugadores[0].transform.position == this.posicionPlayer1.position)
			{
				this.esperarSiguiente += 1;
			}
			if (generalesArea.jugadores[1].transform.position == this.posicionPlayer2.position)
			{
				this.esperarSiguiente += 1;
			}
			if (generalesArea.monstruos[25].transform.position == this.posicionObelisk.position)
			{
				this.esperarSiguiente += 1;
			}
			if (this.esperarSiguiente != 4)
			{
				return;
			}
			if (!this.sonidoRugidoCreado)
			{
				UnityEngine.Object.Instantiate(this.sonidoRugido, this.transform.position, this.transform.rotation);
				this.sonidoRugidoCreado = true;
			}
			this.mostrandoDialogos("derecha", 19, 0);
			this.esperarSiguiente = 0;
			secuencias = secuencias + 1;
			break;
		}
		case 54:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			secuencias = secuencias + 1;
			break;
		}
		case 55:
		{
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente <= 2)
			{
				return;
			}
			this.esperarSiguiente = 0;
			secuencias = secuencias + 1;
			break;
		}
		// Brings player 2 back at posicionCapitan, facing monster 25, in the "laser" state; evento
		// is switched off and on again within the frame and ends true. Monster 25 is set to
		// "noqueado".
		case 56:
		{
			this.apagarTodo();
			generalesArea.monstruos[25].collider.enabled = true;
			generalesArea.jugadores[2].transform.position = this.posicionCapitan.position;
			jugador2.evento = true;
			jugador2.modelo.SetActiveRecursively(true);
			jugador2.modelo.transform.LookAt(generalesArea.monstruos[25].transform);
			jugador2.evento = false;
			jugador2.estados = "laser";
			jugador2.evento = true;
			this.cambiarEstado(generalesArea.monstruos[25], "noqueado");
			secuencias = secuencias + 1;
			break;
		}
		case 57:
		{
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente <= 2)
			{
				return;
			}
			this.esperarSiguiente = 0;
			this.mostrandoDialogos("izquierda", 20, 1);
			secuencias = secuencias + 1;
			break;
		}
		case 58:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			this.esperarSiguiente = 0;
			secuencias = secuencias + 1;
			break;
		}
		case 59:
		{
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente <= 2)
			{
				return;
			}
			this.esperarSiguiente = 0;
			guiImagenes[5].guiTexture.gameObject.active = true;
			this.apagarTodo();
			// Spawns the laugh sound and shows dialogue 21 with portrait 6 while extra image 5 is
			// on; step 62 hides image 5 again.
			UnityEngine.Object.Instantiate(this.risaCentelisk, this.transform.position, this.transform.rotation);
			this.mostrandoDialogos("derecha", 21, 6);
			secuencias = secuencias + 1;
			break;
		}
		case 60:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			guiImagenes[5].guiTexture.gameObject.active = true;
			this.apagarTodo();
			this.mostrandoDialogos("derecha", 22, 6);
			secuencias = secuencias + 1;
			break;
		}
		case 61:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			this.mostrandoDialogos("derecha", 23, 6);
			secuencias = secuencias + 1;
			break;
		}
		case 62:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			guiImagenes[5].guiTexture.gameObject.active = false;
			// Passes "canon" to player 2's borarr, ends its laser state and spawns the cannon
			// prefab at its weapon-effect point.
			jugador2.borarr("canon");
			jugador2.estados = "ApagarLaser";
			UnityEngine.Object.Instantiate(this.crearCanon, jugador2.efectoEnArma.position, jugador2.efectoEnArma.rotation);
			secuencias = secuencias + 1;
			break;
		}
		case 63:
		{
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente <= 2)
			{
				return;
			}
			this.apagarTodo();
			this.esperarSiguiente = 0;
			// Players 1 and 0 turn to face player 2 before dialogue 24.
			jugador1.modelo.transform.LookAt(generalesArea.jugadores[2].transform);
			jugador0.modelo.transform.LookAt(generalesArea.jugadores[2].transform);
			this.mostrandoDialogos("derecha", 24, 0);
			secuencias = secuencias + 1;
			break;
		}
		case 64:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			// Keeps the spawned instance so the next steps can move it and play its death
			// animation.
			this.CenteliskPrefab = (GameObject) UnityEngine.Object.Instantiate(this.Centelisk, this.CenteliskPosicion1.position, this.CenteliskPosicion1.rotation);
			secuencias = secuencias + 1;
			break;
		}
		case 65:
		{
			this.CenteliskPrefab.transform.LookAt(this.CenteliskPosicion2.position);
			// Moves the instance at 7 units per second, facing its destination, then turns it
			// toward monster 25 once it has arrived.
			this.CenteliskPrefab.transform.position = Vector3.MoveTowards(this.CenteliskPrefab.transform.position, this.CenteliskPosicion2.position, 7 * Time.deltaTime);
			if (this.CenteliskPrefab.transform.position != this.CenteliskPosicion2.position)
			{
				return;
			}
			this.CenteliskPrefab.transform.LookAt(generalesArea.monstruos[25].transform);
			this.mostrandoDialogos("izquierda", 25, 7);
			secuencias = secuencias + 1;
			break;
		}
		case 66:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			this.mostrandoDialogos("derecha", 26, 0);
			secuencias = secuencias + 1;
			break;
		}
		case 67:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			this.mostrandoDialogos("izquierda", 27, 7);
			secuencias = secuencias + 1;
			break;
		}
		case 68:
		{
			this.apagarTodo();
			this.esperarSiguiente = 0;
			// Resets monster 25 to idle each frame while this object moves to PosicionSoldado.
			this.cambiarEstado(generalesArea.monstruos[25], "espera");
			this.transform.position = Vector3.MoveTowards(this.transform.position, this.PosicionSoldado.position, 12 * Time.deltaTime);
			if (this.transform.position != this.PosicionSoldado.position)
			{
				return;
			}
			secuencias = secuencias + 1;
			break;
		}
		case 69:
		{
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente <= 1.5f)
			{
				return;
			}
			this.esperarSiguiente = 0;
			secuencias = secuencias + 1;
			break;
		}
		case 70:
		{
			this.apagarTodo();
			// Sets monster 25's objetivoID to 1 and switches it to "atacando2"; steps 71 and 72
			// then wait 1 second and then 0.3 seconds more.
			this.ponerObjetivo(generalesArea.monstruos[25], 1);
			this.cambiarEstado(generalesArea.monstruos[25], "atacando2");
			secuencias = secuencias + 1;
			break;
		}
		case 71:
		{
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente <= 1)
			{
				return;
			}
			this.esperarSiguiente = 0;
			secuencias = secuencias + 1;
			break;
		}
		case 72:
		{
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente <= 0.3f)
			{
				return;
			}
			this.cambiarEstado(generalesArea.monstruos[25], "espera");
			UnityEngine.Object.Instantiate(this.risaObelisk, this.transform.position, this.transform.rotation);
			// Spawns the death explosion on player 1 and hides its model.
			UnityEngine.Object.Instantiate(this.explosionMuerte, generalesArea.jugadores[1].transform.position, generalesArea.jugadores[1].transform.rotation);
			jugador1.modelo.SetActiveRecursively(false);
			this.mostrandoDialogos("derecha", 28, 8);
			secuencias = secuencias + 1;
			break;
		}
		case 73:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			// Sets generalesArea.cambiarId to 0 before dialogue 29.
			generalesArea.cambiarId = 0;
			this.apagarTodo();
			this.mostrandoDialogos("izquierda", 29, 1);
			secuencias = secuencias + 1;
			break;
		}
		case 74:
		{
			this.transform.position = Vector3.MoveTowards(this.transform.position, this.PosicionCap.position, 12 * Time.deltaTime);
			if (this.transform.position != this.PosicionCap.position)
			{
				return;
			}
			secuencias = secuencias + 1;
			break;
		}
		case 75:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			// Plays the death state on the spawned instance from step 64 and blows up player 2.
			animacionPlayer animacion = (animacionPlayer) this.CenteliskPrefab.gameObject.GetComponent(typeof(animacionPlayer));
			animacion.estados = "muerte";
			UnityEngine.Object.Instantiate(this.explosion, generalesArea.jugadores[2].transform.position, generalesArea.jugadores[2].transform.rotation);
			UnityEngine.Object.Instantiate(this.explosionMuerte, generalesArea.jugadores[2].transform.position, generalesArea.jugadores[2].transform.rotation);
			jugador2.modelo.SetActiveRecursively(false);
			secuencias = secuencias + 1;
			break;
		}
		case 76:
		{
			// Moves the instance at 10 units per second toward its third mark, facing
			// posicionCapitan.
			this.CenteliskPrefab.transform.position = Vector3.MoveTowards(this.CenteliskPrefab.transform.position, this.CenteliskPosicion3.position, 10 * Time.deltaTime);
			this.CenteliskPrefab.transform.LookAt(this.posicionCapitan);
			if (this.CenteliskPrefab.transform.position != this.CenteliskPosicion3.position)
			{
				return;
			}
			this.apagarTodo();
			this.mostrandoDialogos("derecha", 30, 2);
			secuencias = secuencias + 1;
			break;
		}
		case 77:
		{
			if (!Input.GetKeyDown(KeyCode.Mouse0))
			{
				return;
			}
			this.apagarTodo();
			this.esperarSiguiente = 0;
			// Resets the timer and the roar guard so step 78 can time itself and spawn the roar
			// once.
			this.sonidoRugidoCreado = false;
			secuencias = secuencias + 1;
			break;
		}
		case 78:
		{
			jugador0.estados = "corriendo";
			// Player 0 runs to posicionCapitan while monster 25 walks to its obelisk mark facing
			// player 0; after one second player 0's model is hidden.
			this.moverARuta(generalesArea.jugadores[0], this.posicionCapitan, this.posicionCapitan, false);
			this.moverARuta(generalesArea.monstruos[25], this.posicionObelisk, generalesArea.jugadores[0].transform, true);
			if (!this.sonidoRugidoCreado)
			{
				UnityEngine.Object.Instantiate(this.sonidoRugido, this.transform.position, this.transform.rotation);
				this.sonidoRugidoCreado = true;
			}
			this.esperarSiguiente += 1 * Time.deltaTime;
			if (this.esperarSiguiente <= 1)
			{
				return;
			}
			this.esperarSiguiente = 0;
			jugador0.modelo.SetActiveRecursively(false);
			secuencias = secuencias + 1;
			break;
		}
		case 79:
		{
			this.esperarSiguiente += 1 * Time.deltaTime;
			// Loads "mapa2" once more than two seconds have passed; secuencias is not changed
			// here.
			if (this.esperarSiguiente > 2)
			{
				Application.LoadLevel("mapa2");
			}
			break;
		}
		}
	}

	/// <summary>
	/// Sets the character's players.objetivoID.
	/// </summary>
	public virtual void ponerObjetivo(GameObject personaje, int objetivo)
	{
		players atributosPersonaje = (players) personaje.gameObject.GetComponent(typeof(players));
		atributosPersonaje.objetivoID = objetivo;
	}

	/// <summary>
	/// Rewinds the character's animations before setting the new state, so the new state's
	/// animation starts from its first frame.
	/// </summary>
	public virtual void cambiarEstado(GameObject personaje, string estado)
	{
		players atributosPersonaje = (players) personaje.gameObject.GetComponent(typeof(players));
		atributosPersonaje.modeloAnimado.animation.Rewind();
		atributosPersonaje.estados = estado;
	}

	/// <summary>
	/// Meant to be called every frame: it puts the character under script control, sends it to
	/// posicion and, on arrival, switches it to idle and turns it toward mirarTr when mirar is
	/// true. The atravesar flag is on while it runs and off once it stands. A null character is
	/// ignored.
	/// </summary>
	public virtual void moverARuta(GameObject personaje, Transform posicion, Transform mirarTr, bool mirar)
	{
		if (personaje != null)
		{
			players atributosPersonaje = (players) personaje.gameObject.GetComponent(typeof(players));
			atributosPersonaje.evento = true;
			atributosPersonaje.targetPosition = posicion.position;
			if (personaje.transform.position == posicion.position)
			{
				if (mirar)
				{
					atributosPersonaje.modelo.transform.LookAt(mirarTr);
				}
				atributosPersonaje.atravesar = false;
				atributosPersonaje.estados = "espera";
			}
			else
			{
				atributosPersonaje.atravesar = true;
				atributosPersonaje.estados = "corriendo";
			}
		}
	}

	/// <summary>
	/// Sets vida to zero for each index from desde to hasta inclusive; empty slots are skipped.
	/// </summary>
	public virtual void matarMonstruos(int desde, int hasta)
	{
		for (int indice = desde; indice <= hasta; indice++)
		{
			if (generalesArea.monstruos[indice] != null)
			{
				players atributosPersonaje = (players) generalesArea.monstruos[indice].gameObject.GetComponent(typeof(players));
				if (atributosPersonaje.vida != 0)
				{
					atributosPersonaje.vida = 0;
				}
			}
		}
	}

	/// <summary>
	/// Pairs monsters with targets from index 0 upward: for (5, 8), monsters 5, 6, 7 and 8 get
	/// nuevasPosicionesMonstruos[0] to [3].
	/// </summary>
	public virtual void moverMonstruosVarios(int desde, int hasta)
	{
		int i = 0;
		for (int indice = desde; indice <= hasta; indice++)
		{
			this.moverMonstruos(generalesArea.monstruos[indice], nuevasPosicionesMonstruos[i]);
			i++;
		}
	}

	public virtual void ponerEnEvento(GameObject personaje, bool evento)
	{
		players atributosPersonaje = (players) personaje.gameObject.GetComponent(typeof(players));
		atributosPersonaje.evento = evento;
	}

	/// <summary>
	/// Gives each monster its own position as target, which makes moverMonstruos clear its evento
	/// flag. Unlike moverMonstruos, it reads each slot's transform directly, so every index in the
	/// range must hold an object.
	/// </summary>
	public virtual void detenerMonstruos(int desde, int hasta)
	{
		for (int indice = desde; indice <= hasta; indice++)
		{
			this.moverMonstruos(generalesArea.monstruos[indice], generalesArea.monstruos[indice].transform);
		}
	}

	/// <summary>
	/// Steers only monsters whose evento flag is still on. The flag is cleared on arrival or when
	/// the monster comes within 6 units of jugadores[0] or jugadores[1]; after that, later calls
	/// leave it alone. For example, at 5.5 units from player 0 it stops and idles. Both player
	/// slots must be filled.
	/// </summary>
	public virtual void moverMonstruos(GameObject personaje, Transform posicion)
	{
		if (personaje != null)
		{
			players atributosPersonaje = (players) personaje.gameObject.GetComponent(typeof(players));
			float distanciaJugador0 = Vector3.Distance(personaje.transform.position, generalesArea.jugadores[0].transform.position);
			float distanciaJugador1 = Vector3.Distance(personaje.transform.position, generalesArea.jugadores[1].transform.position);
			if (atributosPersonaje.evento)
			{
				atributosPersonaje.targetPosition = posicion.position;
				atributosPersonaje.estados = "corriendo";
				if (personaje.transform.position == posicion.position)
				{
					atributosPersonaje.evento = false;
				}
				if (!(distanciaJugador1 >= 6))
				{
					atributosPersonaje.evento = false;
					atributosPersonaje.estados = "espera";
				}
				if (!(distanciaJugador0 >= 6))
				{
					atributosPersonaje.evento = false;
					atributosPersonaje.estados = "espera";
				}
			}
		}
	}

	public virtual void lasersEventos()
	{
		RaycastHit raycastHit = default(RaycastHit);
		// Linecast reports the first collider between the two points, so the step advances only
		// when jugadores[0] is the nearest object on that line.
		if (Physics.Linecast(this.laser[0].position, this.laser[1].position, out raycastHit) && raycastHit.collider.gameObject == generalesArea.jugadores[0])
		{
			generalesArea.activandoSecuencias = true;
			secuencias = secuencias + 1;
		}
	}

	/// <summary>
	/// Called every frame while waiting: it places the background at (positionX1, positionY1) with
	/// size 1659.7 by 1000 and the button at (positionX2, positionY2) with size 113.6 by 113.6
	/// through autoEscalar. Then it advances only when a click lands inside the button's
	/// GUITexture; clicks elsewhere are ignored.
	/// </summary>
	public virtual void esperarPresionarBoton(double positionX1, double positionY1, double positionX2, double positionY2)
	{
		autoEscalar escalarFondo = (autoEscalar) guiImagenes[3].GetComponent(typeof(autoEscalar));
		escalarFondo.medidas = new Rect((float) positionX1, (float) positionY1, 1659.7f, 1000f);
		autoEscalar escalarBoton = (autoEscalar) guiImagenes[4].GetComponent(typeof(autoEscalar));
		escalarBoton.medidas = new Rect((float) positionX2, (float) positionY2, 113.6f, 113.6f);
		escalarFondo.posicionarTextura();
		escalarBoton.posicionarTextura();
		if (!Input.GetKeyDown(KeyCode.Mouse0))
		{
			return;
		}
		if (guiImagenes[4].guiTexture.HitTest(Input.mousePosition))
		{
			guiImagenes[3].guiTexture.gameObject.active = false;
			guiImagenes[4].guiTexture.gameObject.active = false;
			generalesArea area = (generalesArea) this.gameObject.GetComponent(typeof(generalesArea));
			// Calls generalesArea.ponerOrdenMerc with 0, 1, 2 before moving on.
			area.ponerOrdenMerc(0, 1, 2);
			secuencias = secuencias + 1;
		}
	}

	/// <summary>
	/// Any direccion other than "derecha" uses the left slot. For example, ("izquierda", 5, 1) puts
	/// portaretratos[1] in slot 1 and guiTextos[5] in slot 2. The portrait on the other side is not
	/// hidden here, so callers run apagarTodo first.
	/// </summary>
	public virtual void mostrandoDialogos(string direccion, int idTexto, int idimagen)
	{
		if (direccion == "derecha")
		{
			guiImagenes[0].guiTexture.texture = this.portaretratos[idimagen];
			guiImagenes[0].guiTexture.gameObject.active = true;
		}
		else
		{
			guiImagenes[1].guiTexture.texture = this.portaretratos[idimagen];
			guiImagenes[1].guiTexture.gameObject.active = true;
		}
		guiImagenes[2].guiTexture.texture = this.guiTextos[idTexto];
		guiImagenes[2].guiTexture.gameObject.active = true;
	}

	/// <summary>
	/// Hides only the two portraits and the text; slots 3 to 5 are turned on and off by the steps
	/// themselves.
	/// </summary>
	public virtual void apagarTodo()
	{
		guiImagenes[0].guiTexture.gameObject.active = false;
		guiImagenes[1].guiTexture.gameObject.active = false;
		guiImagenes[2].guiTexture.gameObject.active = false;
	}
}
