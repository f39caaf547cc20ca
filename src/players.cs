/*
 * A Unity component that runs one combat unit, either a player character or an enemy (chosen by
 * tipoUnidad), through a state machine keyed by the string estados. For player units,
 * personajeFunciones reads the mouse and keys to set targetPosition, objetivoID and estados, then
 * calls estadoPlayer. estadoPlayer regenerates mana and health, turns zero health into knockout or
 * death, and runs the branch for the current state. Attacks time their damage, effects and
 * projectiles against tiempoAnimacion inside animarAtaque, then repeat or fall back to "espera".
 * Static data in generalesArea (jugadores, monstruos, paneles, posicionMerc and counters) links
 * units; objetivoID indexes monstruos for characters and jugadores for enemies.
 */
using UnityEngine;

[System.Serializable]

public class players : MonoBehaviour
{
	/// <summary>
	/// Only "enemigo" makes zero health lead to "muerte" and destruction; any other value leads to
	/// "noqueadoPlayer". The value "personaje" also selects player-only paths in attack repetition
	/// and obstacle checks.
	/// </summary>
	public string tipoUnidad = "personaje";

	public string nombre = "Capelord";
	/// <summary>
	/// Current state name read by the switch in estadoPlayer; a name with no case there does
	/// nothing.
	/// </summary>
	public string estados = "espera";

	/// <summary>
	/// Compared against objetivoID by obtenerIdEnemigo to recognise the chosen target. For players,
	/// the values 0, 1 and 2 pick the slot layout in funcionesGenerales.
	/// </summary>
	public double id;

	public int vida =100;
	public int vidaTotal = 100;
	public int mana = 100;
	public int manaTotal = 100;
	public int fuerza = 20;
	public int inteligencia = 50;
	public int destreza = 20;
 	
	/// <summary>
	/// Index into monstruos for characters or jugadores for enemies. presionandoEnPantalla sets it
	/// to 10000 on a ground click, and the length guards in atacando2 and rayoObstaculo then skip
	/// the lookup.
	/// </summary>
	public double objetivoID;
	
	public double velocidad = 8;

	public int HabilidadActual;

	/// <summary>
	/// Seconds into the current attack. With tiempoMax 0.4, damage lands after 0.4 s, the
	/// second-weapon effect at 0.92 s (2.3x) and the cycle ends at 1.2 s (3x).
	/// </summary>
	public double tiempoAnimacion;
	public double tiempoAnimacionPoder = 0.4f;
	public double tiempoAnimaciongolpe = 0.4f;
	/// <summary>
	/// Ranged units start attacking from "atacando" once closer than alcance*3; with the default 8
	/// that is under 24 units.
	/// </summary>
	public double alcance = 8;

	public bool usaMagias;

	/// <summary>
	/// Extra seconds a non-"personaje" unit idles after an attack cycle before it returns to
	/// "espera".
	/// </summary>
	public double delay;

	/// <summary>
	/// Marks a ranged attacker: animarAtaque fires a projectile instead of dealing fuerza directly.
	/// </summary>
	public bool distacia;
	/// <summary>
	/// While true, personajeFunciones ignores clicks on the screen.
	/// </summary>
	public bool atacando;
	public bool muerto;
	/// <summary>
	/// Latch that lets damage fire only once per attack cycle; repetirAtaque and the reset states
	/// clear it.
	/// </summary>
	public bool ocacionarDano;
	/// <summary>
	/// Set during knockouts and the Cendala sequence; it also blocks click input.
	/// </summary>
	public bool evento;
	
	public Vector3 targetPosition;	
	private bool chocoObjeto;
	
	private RaycastHit selected;
	/// <summary>
	/// -257 has every bit set except bit 8, so the click raycast ignores layer 8 only.
	/// </summary>
	private int layerMask = -257;
	
	private bool manteniendoBoton;
	/// <summary>
	/// Seconds a dead enemy stays in the scene before Destroy removes it.
	/// </summary>
	private double tiempoaMorir = 4;
	public Transform escape1;
	public Transform escape2;
	public Transform efectoEnArma;
	public Transform efectoEnArma2;
	private Vector3 enemigoPosicion;
	/// <summary>
	/// Static, so all instances share it; it is true while the mouse is over any of the three
	/// panels, and clicks are not treated as world clicks.
	/// </summary>
	public static bool ensimaDePaneles;
	private double delayTemp;
	public bool habilidadesEstaticas;
	/// <summary>
	/// Accumulates Time.deltaTime toward the 5-second regeneration tick in agrgarManaAuto.
	/// </summary>
	private double timeAgrgarMana;
	/// <summary>
	/// Melee reach. Compared against target distance when clicking, halved (integer division) for
	/// the proximity check in rayoObstaculo, and compared with the target's own reach in
	/// repetirAtaque.
	/// </summary>
	public int alcanceRango = 2;
	public bool dobleArma;
	
	public Transform efectoExtraPosicion;
	public GameObject efectoExtra;
	public GameObject efectoExtra2;
	
	public bool atravesar;
	public GameObject targetObject;
	public GameObject modelo;
	public GameObject jugador;
	public GameObject modeloAnimado;
	public GameObject laser;
	public GameObject canon;

	public Transform merc1poscion;
	public Transform merc2poscion;
	public Transform camaraPosicion;
	
	public Transform[] puntosClaveEnemigos;
	public int espacioTomado;
	
	private GameObject LaserCreado;
	
	public GameObject efectoPosicionMarca;
	
	public bool efectoExtraDoble;
	/// <summary>
	/// Climb points on this unit when it is the target of the Cendala sequence. EstadoMagiasCendala
	/// reads indices 0 through 6.
	/// </summary>
	public Transform[] apoyosTrepar;
	
	public bool atrapado;
	
	public GameObject EfectoSonido;
	
	/// <summary>
	/// Step index of EstadoMagiasCendala; steps 3 to 15 loop, and 16 to 18 end the sequence.
	/// </summary>
	private double estadosMagia;
	private double tiempoTemp;
	
	/// <summary>
	/// Seconds since the Cendala sequence began; it drives the damage rate and the 8-second cap.
	/// </summary>
	private double tiempoDuracionMagia;
	
	public Transform puntoEfectoCorrer;
	
	/// <summary>
	/// Parallel arrays indexed by ability number. Entry 0 also serves as the weapon hit effect and
	/// entry 1 as the ranged basic projectile and the running effect.
	/// </summary>
	public GameObject[] habilidadesObjetos;
	public int[] habilidadesVelocidad;
	public int[] habilidadesCoste;
	public Texture2D[] habilidadesIcon;
	
	public GameObject sombra;
	
	public double tiempoRecuperacion;
	
	public GameObject energia;
	
	/// <summary>
	/// Entry 0 is the origin of the sight lines; entries 1 to 3 are the ends tested by
	/// rayoObstaculo.
	/// </summary>
	public Transform[] vistaTransform;
	
	private animacionPlayer animaciones;
	private animacionPlayer animaciones2;
	private GameObject MainCamera2;
	private GameObject MainCamera;
	private generalesArea obtenerfunciones2;
	private generalesArea obtenerfunciones;
	private players atributos;
	private players atributos1;
	private players atributos2;
    private double randomNumber;
    private string detectChocar;
    private GameObject instanceEfectoX;
    private GameObject instanceEfecto2X;
    private double alcanceComparacion;
    private double distancia;
    private GameObject instanceEfecto;
    private Vector3 rotaciones;
    private players enemigo;
    private GameObject instanceEfecto2;
    private GameObject proyectil;
    private armas propiedadesArmas;
    private players propiedades;
    private players damages;
    private Vector3 distancia1;
    private Vector3 distancia2;
    private double distancia1Number;
    private double distancia2Number;
    /// <summary>
    /// Never assigned, so it stays a default RaycastHit that the two ray methods use to clear
    /// distanciaObjeto before each cast.
    /// </summary>
    private RaycastHit distanciaObjetoNull;
    private string devolver = "null";
    private RaycastHit distanciaObjeto;
    private Vector3 targetPositionTem;
    private int IDTemp = 10000;
    private players objetosID;
    private Ray ray;
    private double distanciaMosn;


	public virtual void Start ()
	{
		// Current health and mana always start full, so any vida or mana set in the inspector is
		// overwritten.
		vida=vidaTotal;
		mana=manaTotal;
	}
	
	public virtual void cambiarEstadoAnimacion ( string animacio)
	{
		// Fetches the animacionPlayer component on every call; the clip is chosen by that
		// component from its estados value.
		animaciones = modeloAnimado.gameObject.GetComponent<animacionPlayer>();
		animaciones.estados=animacio;
	}
	
	public virtual void borarr (string objeto)
	{
		// Only the name "canon" has an effect; any other string is ignored.
		if(objeto=="canon")canon.active=false;
	}
	
	///llamarFuncion enciende y apaga el laser.
	public virtual void activarArma()
	{
		// The next estadoPlayer call spawns the laser once and then parks in "laser2" until
		// detenerArma is called.
		estados="laser";
	}
	
	public virtual void detenerArma()
	{
		estados="ApagarLaser";
	}
	
	public virtual void solatarEnergia( int cantidadT, Transform posicion)
	{
        // Finds the object named "Main Camera" on each call and hands the amount and drop position
        // to its generalesArea component.
        MainCamera = GameObject.Find("Main Camera");
        obtenerfunciones = MainCamera.gameObject.GetComponent<generalesArea>();
		obtenerfunciones.pushEnergia(cantidadT, posicion);
	}
	
	public virtual void OnCollisionEnter (Collision collision) {
  		if(collision.collider.tag=="EnemigosTag")
  		{
  			// Making the target the current position stops movement, so on the next frame
  			// "corriendo" sees it has arrived and switches to "espera".
  			targetPosition=this.transform.position;
  		}
  		
	}
	
	
	public virtual void agrgarMana ()
	{
        // Adds 10 mana to the first two entries of jugadores, clamped to their totals; for example
        // 95 of 100 becomes 105 and is then clamped to 100. The first entry must exist and carry a
        // players component.
        atributos1 = generalesArea.jugadores[0].gameObject.GetComponent<players>();
		if(atributos1.mana <atributos1.manaTotal)
		{
			atributos1.mana+=10;
			if(atributos1.mana >atributos1.manaTotal)
			{
				atributos1.mana=atributos1.manaTotal;
			}
		}
		
		if(generalesArea.jugadores.Length >1)
		{
			if(generalesArea.jugadores[1] != null)
			{
				atributos2 = generalesArea.jugadores[1].gameObject.GetComponent<players>();
				if(atributos2.mana <atributos2.manaTotal)
				{
					atributos2.mana+=10;
					if(atributos2.mana >atributos2.manaTotal)
					{
						atributos2.mana=atributos2.manaTotal;
					}
				}	
			}
		}
	}
	
	public virtual void agrgarManaAuto ()
	{
		// Dead units do not regenerate, and their timer does not advance.
		if(vida >0)
		{
				timeAgrgarMana+=1*Time.deltaTime;
				// Every 5 seconds: +5 mana and +1 health, both clamped. The timer resets to 0, so
				// any time past 5 seconds in that frame is dropped.
				if (timeAgrgarMana >5)
				{
					if(mana <manaTotal)
					{
						mana+=5;
						if(mana >manaTotal)
						{
							mana=manaTotal;
						}
					}
					
					if(vida <vidaTotal)
					{
						vida+=1;
						if(vida >vidaTotal)
						{
							vida=vidaTotal;
						}
					}
					
					timeAgrgarMana=0;
				}
			}
	}
	
	
	public virtual void estadoPlayer()
	{
		// Regeneration runs before the health check, so a unit at exactly 0 health gets no tick;
		// it is skipped by the vida>0 guard.
		agrgarManaAuto();
	    // Checked on every call, so zero health overrides whatever state was set, including a
	    // state set during this frame.
	    if(vida<=0)
	    {
	       if(tipoUnidad =="enemigo")estados="muerte";
	       else estados="noqueadoPlayer";
	    }
	    switch (estados)
	    {
	    	case "muerte":
	    		// The !muerto latch makes these side effects happen once; later frames only run
	    		// the countdown below.
	    		if(!muerto)
	    		{
	    			collider.enabled=false;
	    			cambiarEstadoAnimacion("muerte");
	    			generalesArea.contandoMuerte+=1;
	    			// The int overload returns 0 to 3, so a kill drops between 0 and 3 energy.
	    			randomNumber = Random.Range(0, 4);
	    			solatarEnergia((int)randomNumber, modeloAnimado.transform); 
	    			muerto=true;
	    		}
	    	 
	    		tiempoaMorir-=1*Time.deltaTime;
	    		if(tiempoaMorir<=0) Destroy(this.gameObject);
	    	break;
	    	
	    	// Does nothing, so a unit in this state neither moves nor attacks.
	    	case"atrapado":
	    	break;
	    	
	    	case"noqueado":
	    		if(!muerto)
	    		{
	    			collider.enabled=false;
	    			cambiarEstadoAnimacion("muerte");
	    			muerto=true;
	    			
	    			evento=true;
	    			
	    			generalesArea.muertesPlayers+=1;
	    		}
	    	break;
	    	
	    	case"noqueadoPlayer":
	    		if(!muerto)
	    		{
	    			cambiarMerc();
	    			collider.enabled=false;
	    			cambiarEstadoAnimacion("muerte");
	    			muerto=true;
	    			
	    			evento=true;
	    			
	    			generalesArea.muertesPlayers+=1;
	    		}
	    		
	    		tiempoRecuperacion+=1*Time.deltaTime;
	    		// After 15 seconds down, the unit revives with full health and flags cleared.
	    		// Because vida is restored here, the zero-health check at the top no longer forces
	    		// this state on the next call.
	    		if(tiempoRecuperacion>15)
	    		{
	   				generalesArea.muertesPlayers-=1;
	    			vida=vidaTotal;
	    			cambiarEstadoAnimacion("Standbye");
	   				collider.enabled=true;
					atacando=false;
					ocacionarDano=false;
					muerto=false;
					evento=false;
					estados="espera";
	    		}
	    	break;
	    	
	    	case "espera":
	    		// Runs every frame while idle, clearing all attack flags and timers so that any
	    		// state can fall back here safely.
	    		tiempoRecuperacion=0;
	    		muerto=false;
	   			collider.enabled=true;
				tiempoAnimacion=0;
				atacando=false;
				ocacionarDano=false;
				efectoExtraDoble = false;
	    		cambiarEstadoAnimacion("Standbye");
	    	break;
	    	
	    	case "corriendo":
	    		atacando=false;
				ocacionarDano=false;
	    		tiempoAnimacion=0;
	    		modelo.transform.LookAt(targetPosition);
	    		// MoveTowards lands exactly on the target, so this equality is reached when the
	    		// move is finished.
	    		if(transform.position == targetPosition)estados="espera";
	    		else 
	    		{
	    			// Any result other than "null" (a blocking hit or a found enemy) cancels the
	    			// run and goes idle at the current spot.
	    			detectChocar = rayoObstaculo();
	    			if(detectChocar == "null")
	    			{
	    				cambiarEstadoAnimacion("Run");
					    transform.position = Vector3.MoveTowards(transform.position, targetPosition, (float)(velocidad*Time.deltaTime));
						modelo.transform.LookAt(targetPosition);
					}else 
					{
						targetPosition=this.transform.position;
						estados="espera";
					}
			    }
	    	break;
	    	
	    	case "corriendo2":
	    		atacando=false;
				ocacionarDano=false;
	    		tiempoAnimacion=0;
	    		// The else clauses bind to the nearest if. Not at the target: Cendala jumps at
	    		// 2.5x speed (20 units/s at velocidad 8) and others run. At the target: Standbye,
	    		// but the state stays "corriendo2". Wall between target and sight origin: Standbye
	    		// and "espera".
	    		if(rayoObstaculoMuro()!="muro")if(transform.position != targetPosition)if(nombre=="Cendala")
				    			{
				    				if(!efectoExtraDoble)
				    				{
										// efectoExtraDoble lets the pair of jump effects spawn
										// only once per run.
										instanceEfectoX=(GameObject)Instantiate(habilidadesObjetos[1], puntoEfectoCorrer.position, efectoEnArma.rotation);
										instanceEfecto2X=(GameObject)Instantiate(habilidadesObjetos[0], efectoEnArma2.position, efectoEnArma2.rotation);
										instanceEfectoX.transform.parent=modeloAnimado.transform;
										instanceEfecto2X.transform.parent=efectoEnArma2.transform;
										efectoExtraDoble=true;
									}
									this.transform.position = Vector3.MoveTowards(this.transform.position, targetPosition, (float)(velocidad*2.5f*Time.deltaTime));
									cambiarEstadoAnimacion("Salto");
								}else{
									this.transform.position = Vector3.MoveTowards(this.transform.position, targetPosition, (float)(velocidad*Time.deltaTime));
									cambiarEstadoAnimacion("Run");
								}
							    else{
							    	cambiarEstadoAnimacion("Standbye");
							    }else {
							    	cambiarEstadoAnimacion("Standbye");
							    	estados="espera";
							    }
	    	break;
	    	
	    	case "atacando":
	    		
	    		distancia=Vector3.Distance(this.transform.position, targetPosition);
	    		
	    		// Ranged units in reach attack at once; for example, with alcance 8 a distance of
	    		// 23.9 attacks and 24 approaches. Melee units and out-of-reach ranged units walk
	    		// while rayoObstaculo decides.
	    		if(distacia && !(distancia>=alcance*3))
	    		{
	    			enemigoPosicion=targetPosition;
	    			modelo.transform.LookAt(targetPosition);
		    		atacando=true;
		    		modeloAnimado.animation.Rewind();
					cambiarEstadoAnimacion("Atack1");
					estados="atacando2";
	    		}else{
	    		
		    		atacando=false;
		    		tiempoAnimacion=0;
	    			detectChocar = rayoObstaculo();
	    			switch (detectChocar)
	    			{
	    				// rayoObstaculo has already stored targetObject for this result.
	    				case "enemigoEncontrado":
	    					atacando=true;
	    					enemigoPosicion=targetPosition;
	    					
	    					modeloAnimado.animation.Rewind();
	    					
	    					efectoExtraDoble=false;
	    					estados="atacando2";
	    				break;
	    				
	    				// Anything else in the sight lines, or another unit that is not the
	    				// target, ends the approach.
	    				case "choco":
		    				targetPosition=this.transform.position;
							estados="espera";
	    				break;
	    				
	    				case "null":
	    		
		    				if(nombre=="Cendala")
				    		{
				    			if(!efectoExtraDoble)
				    			{
									instanceEfecto=(GameObject)Instantiate(habilidadesObjetos[1], puntoEfectoCorrer.position, efectoEnArma.rotation);
									instanceEfecto2=(GameObject)Instantiate(habilidadesObjetos[0], efectoEnArma2.position, efectoEnArma2.rotation);
									instanceEfecto.transform.parent=modeloAnimado.transform;
									instanceEfecto2.transform.parent=efectoEnArma2.transform;
									efectoExtraDoble=true;
								}
								
						    	this.transform.position = Vector3.MoveTowards(this.transform.position, targetPosition, (float)(velocidad*2.5f*Time.deltaTime));
						    	cambiarEstadoAnimacion("Salto");
							}else{
								
						    	this.transform.position = Vector3.MoveTowards(this.transform.position, targetPosition, (float)(velocidad*Time.deltaTime));
						    	cambiarEstadoAnimacion("Run");
							}
							modelo.transform.LookAt(targetPosition);
						break;
						
						// Only enemies reach this through hayarRutacorta. They walk to the
						// rerouted point and then retry "atacando"; player characters just stop.
						case "choco aliado":
							if(tipoUnidad != "personaje")
						    {
						    	atacando=true;
						    	estados="choco aliado";
						    }else
						    {
						    	efectoExtraDoble=false;
						    	estados="espera";
						    }
						break;
	    			}
				}
	    	break;
	    	
	    	case "atacando2":
	    			// Player characters keep atacando false during the swing, which leaves world
	    			// clicks available to them.
	    			if(tipoUnidad != "personaje")
	    			{
	    				atacando=true;
	    			}
	    			rotaciones=this.transform.position;
	    			if(tipoUnidad=="enemigo")
	    			{
	    				// The length check guards the index; with objetivoID 10000 it fails and
	    				// the unit faces its own position.
	    				if(generalesArea.jugadores.Length >=objetivoID+1)
	    					rotaciones=new Vector3(generalesArea.jugadores[(int)objetivoID].transform.position.x, this.transform.position.y ,generalesArea.jugadores[(int)objetivoID].transform.position.z);
	    			}
	    			else
	    			{
	    				if(generalesArea.monstruos.Length >=objetivoID+1) 
	    					rotaciones=new Vector3(generalesArea.monstruos[(int)objetivoID].transform.position.x, this.transform.position.y ,generalesArea.monstruos[(int)objetivoID].transform.position.z);
	    			}
	    			modelo.transform.LookAt(rotaciones);
	    			cambiarEstadoAnimacion("Atack1");
					// 1000 selects the basic attack in animarAtaque rather than an ability index.
					animarAtaque(1000, tiempoAnimaciongolpe);
	    	break;
	    	
	    	case "magia":
	    		magias();
	    	break;
	    	
	    	case "magia2":
	    		EstadoMagiasCendala();
	    	break;
	    	
	    	case "choco aliado":
				// Walks to targetPosition, which hayarRutacorta may have replaced with an ally's
				// escape point, then returns to "atacando".
				this.transform.position = Vector3.MoveTowards(this.transform.position, targetPosition, (float)(velocidad*Time.deltaTime));
				cambiarEstadoAnimacion("Run");
				modelo.transform.LookAt(targetPosition);
				if(transform.position == targetPosition){estados="atacando";
															atacando=false;
															}
			break;
			
			case "laser":
				cambiarEstadoAnimacion("MagiaOnce");
				// Spawns the laser only if none exists, parented to the weapon point so that it
				// follows the model.
				if(LaserCreado==null)
				{
					LaserCreado=(GameObject)Instantiate(laser, efectoEnArma.position, efectoEnArma.rotation);
					LaserCreado.transform.parent=efectoEnArma.transform;
				}
				estados="laser2";
			break;
			
			case "laser2":
			break;
			
			case "ApagarLaser":
				// Destroys the laser if present and then goes idle.
				if(LaserCreado!=null)Destroy(LaserCreado.gameObject);
				estados="espera";
			break;
	    }
	}
	
	public virtual void magias()
	{
		// Names other than the two handled leave the unit in "magia" with nothing happening.
		switch(nombre)
		{
			case "Capelord":
				atacando=true;
				cambiarEstadoAnimacion("Magia");
				// Runs each frame while in "magia", using the ability timing and mana check in
				// animarAtaque.
				animarAtaque(HabilidadActual, tiempoAnimacionPoder);
			break;
			
			case "Cendala":
				// Mana is only checked here; it is deducted in step 0 of EstadoMagiasCendala.
				if(mana>=habilidadesCoste[HabilidadActual])estados="magia2";
				else estados="espera";
			break;
		}
	}
	
	public virtual void cambiarMerc()
	{
		MainCamera2=GameObject.Find("Main Camera");
		obtenerfunciones2=MainCamera2.gameObject.GetComponent<generalesArea>();
		// With fewer than two players there is no one to hand over to.
		if(obtenerfunciones2.numeroPlayers<2)return;
		
		if(id==0)
		{
			atributos1 = generalesArea.jugadores[1].gameObject.GetComponent<players>();
			if(atributos1.vida>0)
			{
				// The index of the other player comes first; it is called only if that player
				// still has health.
				obtenerfunciones2.ponerOrdenMerc(1, 0, 2);
			}
		}
		else
		{
			atributos2 = generalesArea.jugadores[0].gameObject.GetComponent<players>();
			if(atributos2.vida>0)
			{
				obtenerfunciones2.ponerOrdenMerc(0, 1, 2);
			}
		}
	}
	
	public virtual void EstadoMagiasCendala()
	{
		int num;
		
		// targetObject was set by comenzarMagia from the clicked enemy and must stay valid for the
		// whole sequence.
		enemigo = targetObject.gameObject.GetComponent<players>();
		
		tiempoDuracionMagia+=Time.deltaTime;
		// Subtracting the integer parts of 2*t before and after this frame makes the total damage
		// equal floor(2*t), 2 health per second with no fraction lost. For example, t from 0.45 to
		// 0.55 gives floor(1.1)-floor(0.9)=1. This runs on every step, including 16 to 18.
		enemigo.vida-=(int)(2*tiempoDuracionMagia)-(int)(2*(tiempoDuracionMagia-Time.deltaTime));
		
		// Once the target dies or 8 seconds pass, the steps jump to 16 to leave. Resetting the
		// timer here restarts damage accrual for the exit steps.
		if(enemigo.vida<=0 && estadosMagia < 16)
		{
			estadosMagia=16;
			tiempoDuracionMagia=0;
		}else if(estadosMagia < 16 && tiempoDuracionMagia > 8)
		{
			estadosMagia=16;
			tiempoDuracionMagia=0;
		}
		
		switch((int)estadosMagia)
		{
			case 0:
				// Step 0 runs once: it pays the cost, freezes the target through atrapado and
				// hands control to the other player.
				mana-=habilidadesCoste[HabilidadActual];
				
				sombra.active=false;
				
				enemigo.atrapado=true;
				enemigo.cambiarEstadoAnimacion("atrapado");
				cambiarMerc();
				
				if(!efectoExtraDoble)
				{
					Instantiate(EfectoSonido, modeloAnimado.transform.position, efectoEnArma.rotation);
					efectoExtraDoble=true;
				}
				
				estadosMagia+=1;
			break;
			
			case 1:
				tiempoTemp=0;
				// efectoExtraDoble is reused as a spawn-once flag for each step and is cleared
				// before steps that spawn effects.
				efectoExtraDoble=false;
				estadosMagia+=1;
			break;
			
			//Subir a la pared de arriba
			case 2:
				atacando=true;
				evento=true;
				if(!efectoExtraDoble)
				{
					instanceEfecto=(GameObject)Instantiate(habilidadesObjetos[1], modeloAnimado.transform.position, efectoEnArma.rotation);
					instanceEfecto2=(GameObject)Instantiate(habilidadesObjetos[0], efectoEnArma2.position, efectoEnArma2.rotation);
					instanceEfecto.transform.parent=modeloAnimado.transform;
					instanceEfecto2.transform.parent=efectoEnArma2.transform;
				
					efectoExtraDoble=true;
				}
				
				modeloAnimado.transform.LookAt(enemigo.apoyosTrepar[0]);
				
				cambiarEstadoAnimacion("Salto");
				
				// Only the animated child model moves through the climb; the unit's own transform
				// stays where it was.
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[0].position, 15*Time.deltaTime);
				
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[0].position)
				{
					estadosMagia+=1;
				}
			break;
			
			case 3:
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[1].position, 15*Time.deltaTime);
				
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[1].position)
				{
					// The int overload gives 4 to 7 energy per drop. Step 15 ends at climb point
					// 1, so after each loop this step arrives at once and drops energy again.
					num = Random.Range(4,8);
					solatarEnergia(num, modeloAnimado.transform);
					estadosMagia+=1;
				}
			break;
			
			//Ataca al enemigo
			case 4:
				efectoExtraDoble=false;
				cambiarEstadoAnimacion("Magia");
				enemigo.cambiarEstadoAnimacion("atrapado");
				modeloAnimado.transform.rotation=enemigo.apoyosTrepar[1].rotation;
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[1].position, 6*Time.deltaTime);
				// Holds on climb point 1 for 4 seconds before jumping on.
				tiempoTemp+=Time.deltaTime;
				
				if(tiempoTemp>4)
				{
					tiempoTemp=0;
					estadosMagia+=1;
				}
			break;
			
			case 5:
				if(!efectoExtraDoble)
				{
					instanceEfecto=(GameObject)Instantiate(habilidadesObjetos[1], modeloAnimado.transform.position, efectoEnArma.rotation);
					instanceEfecto2=(GameObject)Instantiate(habilidadesObjetos[0], efectoEnArma2.position, efectoEnArma2.rotation);
					instanceEfecto.transform.parent=modeloAnimado.transform;
					instanceEfecto2.transform.parent=efectoEnArma2.transform;
				
					efectoExtraDoble=true;
				}
				
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.LookAt(enemigo.apoyosTrepar[2]);
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[2].position, 15*Time.deltaTime);
				
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[2].position)
				{
					efectoExtraDoble=false;
					estadosMagia+=1;
				}
			break;
			
			//Giro derecha
			case 6:
				cambiarEstadoAnimacion("Standbye");
				enemigo.cambiarEstadoAnimacion("mareado1");
				Vector3 move = enemigo.modelo.transform.eulerAngles;
				// Spins the target's model at 150 degrees per second for 2 seconds, about 300
				// degrees in total.
				move.y += 150*Time.deltaTime;
				enemigo.modelo.transform.eulerAngles=move;
				modeloAnimado.transform.rotation=enemigo.apoyosTrepar[2].rotation;
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[2].position, 15*Time.deltaTime);
				
				tiempoTemp+=Time.deltaTime;
				
				if(tiempoTemp>2)
				{
					tiempoTemp=0;
					estadosMagia+=1;
				}
			break;
			
			//Solta
			case 7:
				enemigo.cambiarEstadoAnimacion("atrapado");
				if(!efectoExtraDoble)
				{
					instanceEfecto=(GameObject)Instantiate(habilidadesObjetos[1], modeloAnimado.transform.position, efectoEnArma.rotation);
					instanceEfecto2=(GameObject)Instantiate(habilidadesObjetos[0], efectoEnArma2.position, efectoEnArma2.rotation);
					instanceEfecto.transform.parent=modeloAnimado.transform;
					instanceEfecto2.transform.parent=efectoEnArma2.transform;
					
					efectoExtraDoble=true;
				}
				
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.LookAt(enemigo.apoyosTrepar[3]);
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[3].position, 15*Time.deltaTime);
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[3].position)estadosMagia+=1;
			break;
			
			case 8:
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.LookAt(enemigo.apoyosTrepar[4]);
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[4].position, 15*Time.deltaTime);
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[4].position)estadosMagia+=1;
			break;
			
			case 9:
				efectoExtraDoble=false;
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.rotation=enemigo.apoyosTrepar[5].rotation;
				// The slower speed of 6 units/s is used for the final approach to each striking
				// position.
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[5].position, 6*Time.deltaTime);
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[5].position)
				{
					num = Random.Range(4,8);
					solatarEnergia(num, modeloAnimado.transform);
					estadosMagia+=1;
				}
			break;
			
			case 10:
				efectoExtraDoble=false;
				cambiarEstadoAnimacion("Magia");
				enemigo.cambiarEstadoAnimacion("atrapado");
				modeloAnimado.transform.rotation=enemigo.apoyosTrepar[5].rotation;
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[5].position, 6*Time.deltaTime);
				tiempoTemp+=Time.deltaTime;
				
				if(tiempoTemp>4)
				{
					tiempoTemp=0;
					estadosMagia+=1;
				}
			break;
			
			case 11:
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.LookAt(enemigo.apoyosTrepar[6]);
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[6].position, 15*Time.deltaTime);
				
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[6].position)
				{
					estadosMagia+=1;
				}
			break;
			
			
			//Giro izquierda
			case 12:
				cambiarEstadoAnimacion("Standbye");
				enemigo.cambiarEstadoAnimacion("mareado2");
				Vector3 move2 = enemigo.modelo.transform.eulerAngles;
				// Mirrors step 6, spinning the other way for 2 seconds.
				move2.y -= 150*Time.deltaTime;
				enemigo.modelo.transform.eulerAngles=move2;
				modeloAnimado.transform.rotation=enemigo.apoyosTrepar[6].rotation;
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[6].position, 15*Time.deltaTime);
				
				tiempoTemp+=Time.deltaTime;
				
				if(tiempoTemp>2)
				{
					tiempoTemp=0;
					estadosMagia+=1;
				}
			break;
			
			case 13:
				enemigo.cambiarEstadoAnimacion("atrapado");
				if(!efectoExtraDoble)
				{
					instanceEfecto=(GameObject)Instantiate(habilidadesObjetos[1], modeloAnimado.transform.position, efectoEnArma.rotation);
					instanceEfecto2=(GameObject)Instantiate(habilidadesObjetos[0], efectoEnArma2.position, efectoEnArma2.rotation);
					instanceEfecto.transform.parent=modeloAnimado.transform;
					instanceEfecto2.transform.parent=efectoEnArma2.transform;
					
					efectoExtraDoble=true;
				}
				
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.LookAt(enemigo.apoyosTrepar[3]);
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[3].position, 15*Time.deltaTime);
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[3].position)estadosMagia+=1;
			break;
			
			case 14:
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.LookAt(enemigo.apoyosTrepar[4]);
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[4].position, 15*Time.deltaTime);
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[4].position)estadosMagia+=1;
			break;
			
			case 15:
				efectoExtraDoble=false;
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.rotation=enemigo.apoyosTrepar[1].rotation;
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[1].position, 6*Time.deltaTime);
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[1].position)
				{
					// Loops back to step 3 rather than step 2, skipping the climb to point 0 and
					// the effect spawn of step 2.
					estadosMagia=3;
				}
			break;
			
			//Salto
			case 16:
				if(!efectoExtraDoble)
				{
					instanceEfecto=(GameObject)Instantiate(habilidadesObjetos[1], modeloAnimado.transform.position, efectoEnArma.rotation);
					instanceEfecto2=(GameObject)Instantiate(habilidadesObjetos[0], efectoEnArma2.position, efectoEnArma2.rotation);
					instanceEfecto.transform.parent=modeloAnimado.transform;
					instanceEfecto2.transform.parent=efectoEnArma2.transform;
					efectoExtraDoble=true;
				}
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.LookAt(enemigo.apoyosTrepar[4]);
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, enemigo.apoyosTrepar[4].position, 15*Time.deltaTime);
				if(modeloAnimado.transform.position==enemigo.apoyosTrepar[4].position)
				{
					estadosMagia+=1;
				}
			break;
			
			//Retorno
			case 17:
				cambiarEstadoAnimacion("Salto");
				modeloAnimado.transform.LookAt(this.transform.position);
				// Returns the animated model to the unit's root model position.
				modeloAnimado.transform.position = Vector3.MoveTowards(modeloAnimado.transform.position, modelo.transform.position, 15*Time.deltaTime);
				if(modeloAnimado.transform.position==modelo.transform.position)
				{
					estadosMagia+=1;
				}
			break;
			
			//Salida
			case 18:
				modeloAnimado.transform.rotation=modelo.transform.rotation;
				atacando=false;
				evento=false;
				
				// Restores the shadow, frees the target and sends both units to "espera".
				sombra.active=true;
				
				enemigo.atrapado=false;
				
				enemigo.estados="espera";
				estados="espera";
			break;
		}
	}
	
	public virtual void animarAtaque(int poderes, double tiempoMax)
	{
		// Called every frame of the attack state; tiempoAnimacion decides which phase fires.
		tiempoAnimacion+=Time.deltaTime;
								
		if(!ocacionarDano && tiempoAnimacion>tiempoMax)
		{
			
			// Basic attack: ranged units shoot ability 1 at no mana cost; melee units spawn the
			// hit effect on the weapon and subtract fuerza from targetObject directly.
			if(poderes==1000)
			{
				if(distacia)
				{
					if (habilidadesObjetos[0]!=null)Instantiate(habilidadesObjetos[0], efectoEnArma.position, efectoEnArma.rotation);
					instanciarPoder(1, habilidadesVelocidad[1], 0);
				}
				else if(targetObject!=null)
				{
					instanceEfecto=(GameObject)Instantiate(habilidadesObjetos[0], efectoEnArma.position, efectoEnArma.rotation);
					instanceEfecto.transform.parent=efectoEnArma.transform;
					
					if(efectoExtra!=null)Instantiate(efectoExtra, efectoExtraPosicion.position, efectoExtra.transform.rotation);
					hacerDaamageObjetivo(targetObject, fuerza);
					
				}
			}else
			{
				// Without enough mana the ability is not fired and cambiarPaneles toggles the
				// selected ability instead. ocacionarDano is still set, so the cycle plays out.
				if(mana>=habilidadesCoste[HabilidadActual])
				{
					instanciarPoder(HabilidadActual, habilidadesVelocidad[HabilidadActual], habilidadesCoste[HabilidadActual]);
				}else cambiarPaneles();
			}
			
			ocacionarDano=true;
		}
		
		// Double-weapon units add their second effect once per cycle, at 2.3 times tiempoMax.
		if(tiempoAnimacion>=tiempoMax*2.3f)
		{
			if(dobleArma && efectoExtra2!=null)
			{
				if(!efectoExtraDoble)
				{
					Instantiate(efectoExtra2, efectoExtraPosicion.position, efectoExtra2.transform.rotation);
					efectoExtraDoble=true;
					if(dobleArma)
					{
						instanceEfecto2=(GameObject)Instantiate(habilidadesObjetos[0], efectoEnArma2.position, efectoEnArma2.rotation);
						instanceEfecto2.transform.parent=efectoEnArma2.transform;
					}
				}
			}
		}
		
		if(tiempoAnimacion>=tiempoMax*3)
		{
			modeloAnimado.animation.Rewind();
			
			delayTemp+=1*Time.deltaTime;
			
			// Player characters decide at once whether to swing again; others wait delay seconds
			// in Standbye and then go idle.
			if(tipoUnidad == "personaje")
			{
				repetirAtaque(targetObject);
			}else
			{
				cambiarEstadoAnimacion("Standbye");
				if(delayTemp >= delay)
				{
					tiempoAnimacion=0;
					delayTemp=0;
					estados="espera";	
					efectoExtraDoble=false;
				}		
			}

		}
	}
	
	/// <summary>
	/// Clears the same flags as "espera", then restarts the swing only if the target is still alive
	/// and in reach.
	/// </summary>
	public virtual void repetirAtaque(GameObject enemigo)
	{
		tiempoRecuperacion=0;
	    muerto=false;
	  	collider.enabled=true;
		tiempoAnimacion=0;
		atacando=false;
		ocacionarDano=false;
		efectoExtraDoble = false;
		
		if(enemigo != null)
		{
			// Distance is measured to monstruos[objetivoID], not to the GameObject passed in.
			distanciaMosn=Vector3.Distance(generalesArea.monstruos[(int)objetivoID].transform.position, this.transform.position);
			damages = enemigo.gameObject.GetComponent<players>();
			
			// Uses the larger of the two reaches plus 1; for example, reaches 2 and 3 keep
			// attacking up to distance 4.
			if(damages.alcanceRango <alcanceRango)
			{
				alcanceComparacion=alcanceRango;
			}else alcanceComparacion=damages.alcanceRango;
			
			if(distanciaMosn > alcanceComparacion+1 || damages.vida<=0)
			{
				tiempoAnimacion=0;
				efectoExtraDoble = false;
				estados="espera";
			}else
			{
				tiempoAnimacion=0;
				efectoExtraDoble = false;
				estados="atacando2";
				modeloAnimado.animation.Rewind();
			}
		}else
		{
			tiempoAnimacion=0;
			efectoExtraDoble = false;
			estados="espera";
		}
	}
	
	public virtual void instanciarPoder(int habilidad, int velocidad, int coste)
	{
		// The projectile starts at the weapon point and is then turned flat toward the target, at
		// the weapon's height.
		proyectil = (GameObject)Instantiate(habilidadesObjetos[habilidad], this.efectoEnArma.position, modelo.transform.rotation);
		
		if(tipoUnidad=="enemigo")
		{
			rotaciones=new Vector3(generalesArea.jugadores[(int)objetivoID].transform.position.x, this.efectoEnArma.position.y , generalesArea.jugadores[(int)objetivoID].transform.position.z);
			proyectil.transform.LookAt(rotaciones);
			
			// Tag and layer mark which side fired it: 11 for enemy shots and 10 for player shots.
			proyectil.tag="PoderEnemigosTag";
			proyectil.layer=11;
		}else
		{
			rotaciones=new Vector3(generalesArea.monstruos[(int)objetivoID].transform.position.x, this.efectoEnArma.position.y , generalesArea.monstruos[(int)objetivoID].transform.position.z);
			proyectil.transform.LookAt(rotaciones);
			
			proyectil.tag="PoderJugadorTag";
			proyectil.layer=10;
		}
			
		propiedadesArmas=proyectil.gameObject.GetComponent<armas>();
		// Every projectile, the basic ranged shot included, carries inteligencia as its damage.
		propiedadesArmas.dano=inteligencia;
		
		mana-=coste;
		
		// The parameter velocidad hides the field of the same name. VelocityChange sets the speed
		// along local z regardless of mass.
		proyectil.rigidbody.AddRelativeForce(new Vector3(0,0,velocidad), ForceMode.VelocityChange);
	}
	
	public virtual string obtenerNombreAnimacion(GameObject personaje )
	{
		animaciones2 = personaje.gameObject.GetComponent<animacionPlayer>();
		return animaciones2.animacioNActual;
	}
	
	public virtual void hacerDaamageObjetivo (GameObject enemigo, double damage)
	{
		damages = enemigo.gameObject.GetComponent<players>();
		// Truncates after subtracting, so 30 minus 20.0 gives 10. Health can go below 0, and the
		// target's own estadoPlayer then handles the knockout or death.
		damages.vida=(int)(damages.vida-damage);
	}
	
	public virtual void hayarRutacorta(GameObject aliado)
	{
		propiedades=aliado.gameObject.GetComponent<players>();
		
		distancia1Number=Vector3.Distance(targetPosition, propiedades.escape1.position);
		distancia2Number=Vector3.Distance(targetPosition, propiedades.escape2.position);
		
		// Chooses the ally's escape point nearer to the current target; on a tie, escape2 is used.
		if(distancia1Number<distancia2Number)
		{
			targetPosition=propiedades.escape1.position;
		}else targetPosition=propiedades.escape2.position;
	}
	
	private string rayoObstaculoMuro()
	{
		devolver="null";
		distanciaObjeto = distanciaObjetoNull;
		targetPositionTem=targetPosition;
		// Casts from 1 unit above the destination back to the sight origin. Only a first hit
		// tagged "muro" counts, so other colliders in between are not treated as walls.
		targetPositionTem.y=targetPositionTem.y+1;
		if (Physics.Linecast (targetPositionTem, vistaTransform[0].position, out distanciaObjeto))
		{
			if(distanciaObjeto.collider.gameObject.tag == "muro")
			{
				devolver="muro";
			}
		}
		return devolver;
	}
	
	private string rayoObstaculo()
	{
		devolver="null";
		distanciaObjeto = distanciaObjetoNull;
		
		// The || stops at the first line that hits, so distanciaObjeto comes from that line and
		// later lines are not tested.
		if (Physics.Linecast (vistaTransform[0].position, vistaTransform[1].position, out distanciaObjeto)
		|| Physics.Linecast (vistaTransform[0].position, vistaTransform[2].position, out distanciaObjeto)
		|| Physics.Linecast (vistaTransform[0].position, vistaTransform[3].position, out distanciaObjeto)
		)
			{
			
				// Units with this unit's own tag never block. Enemies that are not running,
				// rerouting or casting replace targetPosition with an escape point around the
				// ally.
				if(distanciaObjeto.collider.gameObject.tag == this.gameObject.tag)
				{
					if(tipoUnidad == "personaje")
					{
						devolver="null";
					}else
					{
						if(estados == "corriendo" || estados == "choco aliado" || estados == "magia")
						{
							devolver="null";
						}else
						{
							hayarRutacorta(distanciaObjeto.collider.gameObject);
							devolver="null";
						}
					}
	
				}else if(distanciaObjeto.collider.gameObject.tag == "EnemigosTag" || distanciaObjeto.collider.gameObject.tag == "JugadorTag")
				{
					// Another unit counts as found only if its id matches objetivoID; any other
					// unit blocks.
					if(obtenerIdEnemigo(distanciaObjeto.collider.gameObject) == objetivoID)
					{
						targetObject=distanciaObjeto.collider.gameObject;
						devolver="enemigoEncontrado";
					}
					else devolver="choco";
					
				}else devolver="choco";
			}
			
			
		
		
			// For characters, a living target closer than alcanceRango/2 counts as found even when
			// the sight lines hit something. Integer division gives 1 for both reach 2 and reach
			// 3.
			if(objetivoID+1 <= generalesArea.monstruos.Length && generalesArea.monstruos.Length != 0)
			{
				if(tipoUnidad=="personaje")
				{
					if(generalesArea.monstruos[(int)objetivoID] != null)
					{
						distancia1Number=Vector3.Distance(generalesArea.monstruos[(int)objetivoID].transform.position, this.transform.position);
						atributos = generalesArea.monstruos[(int)objetivoID].gameObject.GetComponent<players>();
				
						if(atributos.vida>0 && distancia1Number<alcanceRango/2)
						{
							targetObject=generalesArea.monstruos[(int)objetivoID];
							devolver="enemigoEncontrado";
						}
					}
				}
			}
			
		return devolver;
	}
	
	public virtual void funcionesGenerales()
	{
		// Puts this transform in slot id and the two follow points in the next two slots, wrapping
		// around: id 1 gives self 1, merc1 2, merc2 0. Ids outside 0 to 2 write nothing.
		if(id==0)
		{
			generalesArea.posicionMerc[0]=this.transform;
			generalesArea.posicionMerc[1]=merc1poscion;
			generalesArea.posicionMerc[2]=merc2poscion;
		}
		
		if(id==1)
		{
			generalesArea.posicionMerc[1]=this.transform;
			
			generalesArea.posicionMerc[2]=merc1poscion;
			generalesArea.posicionMerc[0]=merc2poscion;
		}
		
		if(id==2)
		{
			generalesArea.posicionMerc[2]=this.transform;
			
			generalesArea.posicionMerc[0]=merc1poscion;
			generalesArea.posicionMerc[1]=merc2poscion;
		}
	}
	
	public virtual void ensimadePaneles()
	{
		//Poniendo los botones de poderes
		if(!habilidadesEstaticas)
		{
			// Keys 1 and 2 select abilities only when switching is allowed. Units with static
			// abilities always show icon 0, whatever HabilidadActual holds.
			if(generalesArea.cambiarPoder)
			{
				if(Input.GetKeyDown("1"))
				{
					HabilidadActual=0;
					generalesArea.paneles[0].guiTexture.texture=habilidadesIcon[0];
				}
				if(Input.GetKeyDown("2"))
				{
					HabilidadActual=1;
					generalesArea.paneles[0].guiTexture.texture=habilidadesIcon[1];
				}
			}
		}else generalesArea.paneles[0].guiTexture.texture=habilidadesIcon[0];
		
		
		// Releasing the mouse over panel 0 toggles the ability, under the same conditions as the
		// keys.
		if(generalesArea.paneles[0].guiTexture.HitTest(Input.mousePosition) && Input.GetKeyUp(KeyCode.Mouse0))
		{
			if(generalesArea.cambiarPoder){if(!habilidadesEstaticas)cambiarPaneles();}
		}
		
		// Refreshes the shared hover flag every call, which keeps panel clicks from reaching the
		// world raycast.
		if(generalesArea.paneles[0].guiTexture.HitTest(Input.mousePosition) || 
		generalesArea.paneles[1].guiTexture.HitTest(Input.mousePosition) ||
		generalesArea.paneles[2].guiTexture.HitTest(Input.mousePosition))
		{
			ensimaDePaneles=true;
		}else ensimaDePaneles=false;
	}
	
	public virtual void cambiarPaneles()
	{
		// Toggles only between 0 and 1; any other value is left unchanged.
		switch(HabilidadActual)
		{
			case 0:
				//Cambiar al poder 1
				HabilidadActual=1;
				generalesArea.paneles[0].guiTexture.texture=habilidadesIcon[1];
			break;
			
			case 1:
				//Cambiar al poder 0
				HabilidadActual=0;
				generalesArea.paneles[0].guiTexture.texture=habilidadesIcon[0];
			break;
		}
	}
	
	public virtual int obtenerIdEnemigo(GameObject objeto)
	{
		IDTemp=10000;
		objetosID = objeto.GetComponent<players>();
		// The id is truncated to int; the starting value of 10000 is always overwritten on
		// success.
		IDTemp=(int)objetosID.id;
		return IDTemp;
	}
	
	public virtual void presionandoEnPantalla()
	{
		// Runs every frame the button is held, so the destination follows a dragged mouse.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if (Physics.Raycast(ray, out selected, Mathf.Infinity, layerMask))
		{
		
			// Ground clicks move the unit; clicks on players or walls do nothing. Points at height
			// 0.8 or below are ignored.
			if(selected.collider.gameObject.tag != "JugadorTag" && selected.collider.gameObject.tag != "EnemigosTag" && selected.collider.gameObject.tag != "muro")
			{
				if(!(selected.point.y <= 0.8f))
				{
				// The destination keeps the unit's own height, so movement stays level.
				targetPosition=new Vector3(selected.point.x, this.transform.position.y, selected.point.z);
				estados="corriendo";
				objetivoID=10000;
				modelo.transform.LookAt(targetPosition);

					// manteniendoBoton lets the marker spawn only once per press;
					// personajeFunciones clears it on release.
					if(!manteniendoBoton)
					{
						Instantiate(efectoPosicionMarca, targetPosition, efectoPosicionMarca.transform.rotation);
						
						manteniendoBoton=true;
					}
				}

			}else if(selected.collider.gameObject.tag == "EnemigosTag")
			{
				objetivoID=obtenerIdEnemigo(selected.collider.gameObject);
				targetPosition=new Vector3(selected.collider.gameObject.transform.position.x, this.transform.position.y, selected.collider.gameObject.transform.position.z);
				distanciaMosn=Vector3.Distance(generalesArea.monstruos[(int)objetivoID].transform.position, this.transform.position);
				
				enemigo = selected.collider.gameObject.GetComponent<players>();
				
				// With ability 0 selected, a living enemy in reach is struck at once; otherwise
				// the unit approaches through "atacando".
				if(HabilidadActual == 0 && enemigo.vida>0)
				{
					if(distanciaMosn < alcanceRango )
					{
						modeloAnimado.animation.Rewind();
						targetObject=selected.collider.gameObject;
						estados="atacando2";
					}else estados="atacando";
				}else
				{
					if(enemigo.vida>0)
					{
						if(nombre=="Cendala")
						{
							// Cendala's ability needs the target to have climb points; other units
							// cast on any living enemy.
							if(enemigo.apoyosTrepar.Length >0)
							{
								comenzarMagia();
							}
						}else comenzarMagia();
					}
				}
				
				modelo.transform.LookAt(targetPosition);

	
				
			}
		}
	}
	
	public virtual void comenzarMagia()
	{
		estadosMagia=0;
		tiempoTemp=0;
		tiempoDuracionMagia=0;
		modeloAnimado.animation.Rewind();
		// Reads selected, so it relies on the raycast of the same presionandoEnPantalla call.
		targetObject=selected.collider.gameObject;
		// Restarts the current clip from its start, using the clip name reported by
		// animacionPlayer.
		modeloAnimado.animation[obtenerNombreAnimacion(modeloAnimado)].time=0;
		estados="magia";
	}
		
	public virtual void crearMagia()
	{
		atacando=true;
		modeloAnimado.animation.Rewind();
		cambiarEstadoAnimacion("Magia");
		
		// Selects ability 1 and enters "magia" only if animacionPlayer reports a non-empty clip
		// name.
		if(obtenerNombreAnimacion(modeloAnimado) !=null && obtenerNombreAnimacion(modeloAnimado) !=string.Empty)
		{
			HabilidadActual=1;
			estados="magia";
			modelo.transform.LookAt(targetPosition);

		}
	}
	
	public virtual void personajeFunciones()
	{
	
			
		// Input is read only at normal time scale and outside scripted sequences; estadoPlayer
		// below still runs either way.
		if(Time.timeScale==1 && !generalesArea.activandoSecuencias)
		{
		
			ensimadePaneles();
			
			if(Input.GetKey(KeyCode.Mouse0) && !ensimaDePaneles && !evento && !atacando)presionandoEnPantalla();
			
			// Releasing the button allows the next press to place a new marker.
			if(Input.GetKeyUp(KeyCode.Mouse0))manteniendoBoton=false;
			
			funcionesGenerales();
		}
	
	
		estadoPlayer();
		chocoObjeto=false;
	}
}
