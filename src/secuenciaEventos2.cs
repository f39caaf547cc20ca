using UnityEngine;

[System.Serializable]
public class secuenciaEventos2 : MonoBehaviour
{
	///pone cosas como posicion.
	public Transform[] posiciones;
	///todas las posiciones que este evento utiliza en los monstruos.
	public Transform[] posicionesMonstruos;
	
	///secuencia en la que carga todo.
	public int secuencias;
	
	///dibujos del gui del personaje.
	public GameObject[] guiImagenes;
	///fotos que van de fondo en el gui de los personajes.
	public Texture2D[] portaretratos;
	///derecha o izquierda arriba.
	public Texture2D[] guiTextos;
	
	///son dos que por la noche buscan de donde viene el personaje 2 y si es el 1 comienza el evento.
	public Transform[] laser;
	
	///donde va la posicion de los monstruos cuando aparecen.
	public Transform[] posicionesMonstruosObelisk;
		
	///mostrar la imagen de que es el merc 2
	public GameObject mostrarMercImagen;
	///para mostrar el escudo y recibir dano.
	public GameObject escudoEnergia;
	///sonido de un golpe.
	public GameObject sonidoGolpe;
	///sonido de un boss.
	public GameObject rugidoObelisk;
	
	///esperar tiempo_temp.
	private double esperarTemp;
	///para guardar la posicion de la camara y regresarla.
	private Vector3 posicionCamaraTemp;
	
	
	///negro de fondo.
	public GameObject panelNegro;
	///cuadro negro.
	public GameObject puntoNegro;
	///libro.
	public GameObject libro;
	
	///luz intensidad obelisk.
	public GameObject luzIntensidad;
	///efecto antorcha al final de la secuencia.
	public GameObject efectoAntorcha;
	///sonido ambiente del obelisk.
	public GameObject sonidoFondo;
	
	//ocultar las habilidades 2.
	public GameObject habilidadesGUI;
	///Negro GUI POST EFECTO
	public GameObject negroTotalGUI;
	
	///obelisk muriendo.
	public GameObject obeliskMuere;
	

	///S E C U E N C I A S.
	
	
	// Use this for initialization
	void Start ()
	{
		esperarTemp=0;
		secuencias=0;
	}
	
	// Update is called once per frame	
	void Update ()
	{
		if(Time.timeScale==1&&generalesArea.creandoPlayers==true&&generalesArea.gameOver!=true)
		moviendoMerc2();
	}
	
	/**
	secuencia que utiliza el demonio.
	*/
	public void moviendoMerc2()
	{
		//obteniendo funciones 2
		generalesArea remplazarFunciones=(generalesArea)this.gameObject.GetComponent(typeof(generalesArea));
		apagarRetrato scriptMostrarImagen=(apagarRetrato)mostrarMercImagen.gameObject.GetComponent(typeof(apagarRetrato));
		
		//obteniendo valores de valores <J1>
		players p1=null;
		if(generalesArea.jugadores[0]!=null)p1=(players)generalesArea.jugadores[0].gameObject.GetComponent(typeof(players));
		
		//obteniendo valores de valores <J2>
		players p2=null;
		if(generalesArea.jugadores[1]!=null)p2=(players)generalesArea.jugadores[1].gameObject.GetComponent(typeof(players));
		
		
		switch(secuencias)
		{
			//comienza la secuencia al no estar jugando el jugador 2.		 
			case 0:
			if(generalesArea.jugadores[1]!=null)
			{
				p2.evento=true;
				
				scriptMostrarImagen.activo=false;
				generalesArea.seguirCamara2=true;generalesArea.activandoSecuencias=false;
				secuencias++;
			}
			break;
			
			///activar la secuencia cuando el u5 toque el laser.
			case 1:
			lasersEventos(0/*id1*/,1/*id2*/);
			break;
		
			//inactivar a los jugadores.
			case 2:
			generalesArea.activandoSecuencias=true;
			p1.estados="espera"; p1.evento=true;
			secuencias++;
			break;
			
			//mover al u5 a la primera posicion.
			case 3:
			moverAPosicionYactivarEfecto(generalesArea.jugadores[0],posiciones[0],true);
			break;
			
			//soltar la camara y guardar su posicion.
			case 4:
			p1.modelo.transform.LookAt(posiciones[1]);
			
			generalesArea.seguirCamara2=false;
			this.transform.parent=null;
			posicionCamaraTemp=this.transform.position;
			
			generalesArea.cambiarId=0;
			secuencias++;
			break;
			
			//mover la camara hacia los monstruos.
			case 5:
			Vector3 posiTarget=new Vector3(-61.16143f,6.74239f,-23.62763f);
			this.transform.position=Vector3.MoveTowards(this.transform.position,posiTarget,12*Time.deltaTime);
			
			if(this.transform.position==posiTarget){secuencias++;}
			break;
			
			//primer texto.
			case 6:
			mostrandoDialogos("izquierda",0,0);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			//segundo texto.
			case 7:
			mostrandoDialogos("izquierda",1,0);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			//ir enfrente de los monstruos.
			case 8:
			moverAPosicionYactivarEfecto(generalesArea.jugadores[0],posiciones[1],true);
			break;
			
			//activar el escudo de energia.
			case 9:
			escudoEnergia.active=true;
			Instantiate(sonidoGolpe, this.transform.position, this.transform.rotation);
			secuencias++;
			break;
			
			//rebotar hacia atras por el ataque.
			case 10:
			generalesArea.jugadores[0].transform.position=Vector3.MoveTowards(generalesArea.jugadores[0].transform.position,posiciones[0].transform.position,12*Time.deltaTime);
			if(generalesArea.jugadores[0].transform.position==posiciones[0].transform.position){secuencias++;}
			break;
			
			//mostrar el texto del u5.
			case 11:
			mostrandoDialogos("izquierda",2,0);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			//poner al jugador 2 y sacar los monstruos.
			case 12:
			generalesArea.jugadores[1].transform.position=posiciones[2].transform.position;
			
			remplazarFunciones.pushMonster(4,posicionesMonstruos,false,0);
			
			
			secuencias++;
			break;
			
			//devolverse a la posicion de camara real de la posicion del enemigo.
			case 13:
			this.transform.position=Vector3.MoveTowards(this.transform.position,posicionCamaraTemp,12*Time.deltaTime);
			if(this.transform.position==posicionCamaraTemp){secuencias++;}
			break;
			
			//mostrando demonio.
			case 14:
			remplazarFunciones.cambiarIdTemp=50;
			
			mostrandoDialogos("izquierda",3,0);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			//correr a u5, k a dermo.
			case 15:
			moverAPosicionYactivarEfecto(generalesArea.jugadores[1],posiciones[3],true);
			break;
			
			//activar los dos personajes.
			case 16:
			p1.evento=false;p2.evento=false;
			generalesArea.seguirCamara2=true;generalesArea.activandoSecuencias=false;
			
			secuencias++;
			break;
			
			//esperar que muera un enemigo.
			case 17:
			if(generalesArea.contandoMuerte==4)
			{
				secuencias++;
			}
			break;
			
			//inactivar a los 2 personajes.
			case 18:
			p1.evento=true;p2.evento=true;
			generalesArea.seguirCamara2=true;generalesArea.activandoSecuencias=true;
			
			secuencias++;
			break;

			//moviendolos hacia delante.
			case 19:
			moverAPosicionYactivarEfecto(generalesArea.jugadores[0],posiciones[4],false);
			moverAPosicionYactivarEfecto(generalesArea.jugadores[1],posiciones[5],false);
			
			if(generalesArea.jugadores[0].transform.position==posiciones[4].position&&generalesArea.jugadores[1].transform.position==posiciones[5].position){secuencias++;}
			break;
			
			
			//muestro demonio texto.
			case 20:
			///mirar al rival.
			p1.modelo.transform.LookAt(generalesArea.jugadores[1].transform);
			p2.modelo.transform.LookAt(generalesArea.jugadores[0].transform);
			mostrandoDialogos("derecha",4,1);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			//muestro u5 texto.
			case 21:
			mostrandoDialogos("izquierda",5,0);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			//muestro demonio texto.
			case 22:
			mostrandoDialogos("derecha",6,1);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///muestro u5 texto.
			case 23:
			mostrandoDialogos("izquierda",7,0);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///muestro demonio texto.
			case 24:
			mostrandoDialogos("derecha",8,1);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///muestro u5 texto.
			case 25:
			mostrandoDialogos("izquierda",9,0);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///muestro demonio texto.
			case 26:
			mostrandoDialogos("derecha",10,1);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///rugido obelisk 2 NOOOOO.
			case 27:
			Instantiate(rugidoObelisk, this.transform.position, this.transform.rotation);
			secuencias++;
			break;
			
			///espera el obelisk
			case 28:
			esperarTemp+=1*Time.deltaTime;
			if(esperarTemp>2)
			{
				secuencias++;
			}
			break;
			
			///muestro u5 texto nooooo.
			case 29:
			mostrandoDialogos("izquierda",11,0);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///muestro demonio texto tranquilo 2 despues regresara.
			case 30:
			mostrandoDialogos("derecha",12,1);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///muestro demonio texto.
			case 31:
			mostrandoDialogos("derecha",13,1);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///spawn monstruos.
			case 32:
			remplazarFunciones.pushMonster(1,posicionesMonstruosObelisk,false,1);
			remplazarFunciones.ponerOrdenMerc(1,0,2);
			
			///negro total y punto negro para dialogos.
			panelNegro.active=true;
			puntoNegro.active=true;
			scriptMostrarImagen.activo=true;
					
			secuencias++;
			break;
		
			//esperar que le den click	
			case 33:
			if(Input.GetKeyDown(KeyCode.Mouse0)&&puntoNegro.guiTexture.HitTest(Input.mousePosition))
			{
				///inactivar panel.
				panelNegro.active=false;
				puntoNegro.active=false;
				
				///activando.
				p1.evento=false;p2.evento=false;
				generalesArea.seguirCamara2=true;generalesArea.cambiarJugadores=true;
				generalesArea.activandoSecuencias=false;
				generalesArea.jugadoresActuales=2;
				esperarTemp=0;
				
				
				secuencias++;
			}
			break;
			
			//esperar que mueran todos los enemigos.	
			case 34:
			if(generalesArea.contandoMuerte==5)
			{
				
				///activando.
				generalesArea.cambiarJugadores=true;generalesArea.activandoSecuencias=true;
				p1.evento=true;p2.evento=true;
				
				generalesArea.seguirCamara2=false;
				
				///spawn animacion muriendo.
				Instantiate(obeliskMuere, this.transform.position, this.transform.rotation);
			
				secuencias++;
			}
			break;
			
			///animar que muere por 3 segundos.
			case 35:
			esperarTemp+=1*Time.deltaTime;
			if(esperarTemp>3)
			{
				secuencias++;
			}
			break;
			
			//libro.
			case 36:
			escudoEnergia.active=false;
			this.transform.parent=null;
			//camara libro.
			///luz aumenta mas.
			luzIntensidad.light.intensity=3.04f;
			///spawn antorcha y sonido del obelisk,
			GameObject antorcha=(GameObject)Instantiate(efectoAntorcha,libro.transform.position,libro.transform.rotation);
			GameObject sonidoFondoObelisk=(GameObject)Instantiate(sonidoFondo,this.transform.position,this.transform.rotation);
			antorcha.transform.parent=libro.transform;
			sonidoFondoObelisk.transform.parent=this.transform;
			///inactivar sonido ambiente del juego.
			this.audio.mute=true;
			///hacer mas cerca la camara para que no se viean los personajes
			this.camera.nearClipPlane=0.1f;
			
			///apaga habili1 2
			habilidadesGUI.active=false;
			
			secuencias++;
			break;

			///ir hacia la posicion del libro.
			case 37:
			this.transform.position=Vector3.MoveTowards(this.transform.position,posiciones[6].position,12*Time.deltaTime);
			this.transform.LookAt(libro.transform);
			
			if(this.transform.position==posiciones[6].position){secuencias++;}
			break;
			
			///ir hacia obelisk.
			case 38:
			Vector3 posiLibro=new Vector3(posiciones[1].position.x,libro.transform.position.y,posiciones[1].position.z);
			libro.transform.position=Vector3.MoveTowards(libro.transform.position,posiLibro,4*Time.deltaTime);
			libro.transform.LookAt(this.transform);
			
			///apagar personajes y activar efecto de rebote.
			if(libro.transform.position==posiLibro)
			{
				p1.modelo.SetActiveRecursively(false);
				p2.modelo.SetActiveRecursively(false);
				efectoRebote.efecto=true;
				
				secuencias++;
			}
			break;
			
			case 39:
			
			secuencias++;
			break;
		
			///mostrando texto.
			case 40:
			mostrandoDialogos("izquierda",14,3);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///mostrando texto.
			case 41:
			mostrandoDialogos("izquierda",15,3);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///mostrando texto.
			case 42:
			mostrandoDialogos("izquierda",16,3);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///mostrando texto.
			case 43:
			mostrandoDialogos("izquierda",17,3);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///mostrando texto.
			case 44:
			mostrandoDialogos("izquierda",18,3);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
				secuencias++;
			}
			break;
			
			///mostrando texto.
			case 45:
			mostrandoDialogos("izquierda",19,3);
			if(Input.GetKeyDown(KeyCode.Mouse0))
			{
				apagarTodo();
			    negroTotalGUI.active=true;
				secuencias++;
			}
			break;
			
			///hacer negro.
			case 46:
			float alfaNegro=negroTotalGUI.guiTexture.color.a+0.1f*Time.deltaTime;
			Color colorm=negroTotalGUI.guiTexture.color;
			colorm.a=alfaNegro;
			negroTotalGUI.guiTexture.color=colorm;
			if(negroTotalGUI.guiTexture.color.a>0.5f)
			{
				Application.LoadLevel("Creditos");
			}
			break;
		}
	
	}
	
	
	public void moverAPosicionYactivarEfecto(GameObject personaje,Transform posiTrans,bool avanzarEscena)
	{
		players atributros=(players)personaje.gameObject.GetComponent(typeof(players));
		atributros.targetPosition=posiTrans.position;
		atributros.estados="corriendo";
		if(personaje.transform.position==posiTrans.position)
		{
			atributros.estados="espera";
			if(avanzarEscena==true)
			{
				secuencias++;
			}
		}
	}
	
	///mostrar dialogos.
	public void mostrandoDialogos(string direccion,int idTexto,int idimagen)
	{
		if(direccion=="derecha")
		{
			guiImagenes[0].guiTexture.texture=portaretratos[idimagen];
			guiImagenes[0].guiTexture.gameObject.active=true;
		}
		else
		{
			guiImagenes[1].guiTexture.texture=portaretratos[idimagen];
			guiImagenes[1].guiTexture.gameObject.active=true;
		}
		
		guiImagenes[2].guiTexture.texture=guiTextos[idTexto];
		guiImagenes[2].guiTexture.gameObject.active=true;
	}
	
	///apagar pop dialogos.
	public void apagarTodo()
	{
		guiImagenes[0].guiTexture.gameObject.active=false;
		guiImagenes[1].guiTexture.gameObject.active=false;
		guiImagenes[2].guiTexture.gameObject.active=false;
	}
	
	///mirar si 1 linea se ha intersectado
	public void lasersEventos(int id1,int id2)
	{
		RaycastHit hit;
		if(Physics.Linecast(laser[id1].position, laser[id2].position,out hit))
		{
			///comprobar si el que toco fue el que se puso en la posicion 1 del vector.
			if(hit.collider.gameObject==generalesArea.jugadores[id1])
			{
				///parte del evento.
				generalesArea.activandoSecuencias=true;	
				secuencias++;
			}
		}
	}

}
