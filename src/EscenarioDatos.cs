/*
 * Sets up a battle scene and runs it each frame. Start spawns the controlled character and, with 2
 * or 3 models, one or two companions, all at one spawn point. It parents the camera to the
 * controlled character, then spawns one monster per monster-1 spawn point aimed at character 0.
 * Update counts fingers and reads the three skill panels when cerrarAplicacion.androidSo is set,
 * lets companions claim nearby live monsters, points every live monster at its nearest character
 * and refreshes the mana bar when mana changes. The selected skill, panel contact and monster
 * array are static fields that other scripts can read.
 */
using UnityEngine;

[System.Serializable]
public class EscenarioDatos : MonoBehaviour {
	
	/// <summary>
	/// Selected skill: 1 to 3 from the panel touched, 100 once no finger is down.
	/// </summary>
	static public double tipoDehabilidad=1;
	
	/// <summary>
	/// Spawned characters, indexed like personajesModelos; slot playerActual holds the one carrying
	/// the camera.
	/// </summary>
	GameObject[] personajes;
	public GameObject[] personajesModelos;
	
	public Transform personajePosicion;
	
	public GameObject monstruoModelo1;
	public Transform[] poscionesMonstruo1;
	static public double Monster1Numb;
	static public GameObject[] monstruo1Object;
	
	
	public GameObject monstruoModelo2;
	public Transform[]  poscionesMonstruo2;
	static public double Monster2Numb;
	static public GameObject[] monstruo2Object;
	
	public GameObject camara;
	
	public double playerActual=0;
	
	/// <summary>
	/// True once the single active touch lands on a skill panel; cleared when every finger lifts.
	/// </summary>
	static public bool ensimaDePaneles;
	
	static public GameObject encontrarPosicion1;
	static public GameObject encontrarPosicion2;
	
	public GameObject mana;
	/// <summary>
	/// Last mana value sent to the bar; starting at 1000 makes the first differing mana trigger an
	/// update.
	/// </summary>
	static public double manaActual=1000;
	
	public GameObject Gui1;
	public GameObject Gui2;
	public GameObject Gui3;
	
	/// <summary>
	/// Active finger count from contandoDedos, read later in the same Update.
	/// </summary>
	double fingerCountTemp;
	
	public void Start ()
	{
		personajes = new GameObject[personajesModelos.Length];
		crearPersonajes();
		
		Monster1Numb = poscionesMonstruo1.Length;
		monstruo1Object = new GameObject[poscionesMonstruo1.Length];
		crearMonstruosPosciones1();
	}
	
	/// <summary>
	/// Spawns companion id at the shared spawn point and gives it its id and the matching marker;
	/// ids other than 1 or 2 get no marker, and the markers must already be found.
	/// </summary>
	public void inicializarPersonajes (double id)
	{
		personajes[(int)id] = (GameObject)Instantiate(personajesModelos[(int)id],personajePosicion.position,personajePosicion.rotation);
		playersFunctions playersFunctionsScript = (playersFunctions)personajes[(int)id].GetComponent(typeof(playersFunctions));
		if (id==1)
		{
			playersFunctionsScript.encontrarPosicion=encontrarPosicion1;
		}
		if (id==2)
		{
			playersFunctionsScript.encontrarPosicion=encontrarPosicion2;
		}
		playersFunctionsScript.id=id;
	}
	
	public void crearPersonajes ()
	{
		personajes[(int)playerActual] = (GameObject)Instantiate(personajesModelos[(int)playerActual],personajePosicion.position,personajePosicion.rotation);
		camara.transform.parent=personajes[(int)playerActual].transform;
		
		playersFunctions playersFunctionsScript = (playersFunctions)personajes[(int)playerActual].GetComponent(typeof(playersFunctions));
		// The controlled character always gets id 0, whatever playerActual is.
		playersFunctionsScript.id=0;
		
		// Looked up before the companion calls below read them.
		encontrarPosicion1=GameObject.Find("companero1");
		encontrarPosicion2=GameObject.Find("companero2");
		
		int numeroPersonajes = personajesModelos.Length;
		
		// Only 2 or 3 models create companions; otherwise only the controlled character exists.
		if (numeroPersonajes==2)
		{
			inicializarPersonajes(1);
		}
		else if (numeroPersonajes==3)
		{
			inicializarPersonajes(1);
			inicializarPersonajes(2);
		}
	}
	public void crearMonstruosPosciones1 ()
	{
		for (int n=0;n<Monster1Numb;n++)
		{
			monstruo1Object[n] = (GameObject)Instantiate(monstruoModelo1,poscionesMonstruo1[n].position,poscionesMonstruo1[n].rotation);
			enemigosIA enemigosIAScript = (enemigosIA)monstruo1Object[n].GetComponent(typeof(enemigosIA));
			// idMonstruo equals the monster's slot in monstruo1Object.
			enemigosIAScript.idMonstruo=n;
			enemigosIAScript.targetObject=personajes[0];
		}
	}
	
	/// <summary>
	/// For companion numero, scans live monsters in array order and, for one closer than 18 units
	/// while the companion is in enPosicion or esperandoSgteObjetivo, assigns it and switches to
	/// persiguiendoObjetivo. The new state fails the check for later monsters, so the first match
	/// in array order wins, not the nearest.
	/// </summary>
	public void buscandoEnemigosIA1 (double numero)
	{
		for (int n=0;n<monstruo1Object.Length;n++)
		{
			if (monstruo1Object[n]!=null)
			{
				enemigosIA enemigosIAScript = (enemigosIA)monstruo1Object[n].GetComponent(typeof(enemigosIA));
				if (enemigosIAScript.Vida>0)
				{
					float dist = Vector3.Distance(personajes[(int)numero].transform.position,monstruo1Object[n].transform.position);
					
					if (dist<18)
					{
						playersFunctions playersFunctionsScript = (playersFunctions)personajes[(int)numero].GetComponent(typeof(playersFunctions));
						
						if (( ((playersFunctionsScript.estados=="enPosicion")) || ((playersFunctionsScript.estados=="esperandoSgteObjetivo")) ))
						{
							playersFunctionsScript.target=monstruo1Object[n];
							playersFunctionsScript.estados="persiguiendoObjetivo";
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Points every live monster at its nearest character; character counts outside 1 to 3 leave
	/// targets unchanged.
	/// </summary>
	public void buscandoPersonajesMonstruos ()
	{
		for (int n=0;n<monstruo1Object.Length;n++)
		{
			if (monstruo1Object[n]!=null)
			{
				enemigosIA enemigosIAScript = (enemigosIA)monstruo1Object[n].GetComponent(typeof(enemigosIA));
				if (enemigosIAScript.Vida>0)
				{
					int numeroPersonajes = personajes.Length;
					if (numeroPersonajes==1)
					{
						enemigosIAScript.targetObject=personajes[0];
					}
					else if (numeroPersonajes==2)
					{
						float dist01 = Vector3.Distance(personajes[0].transform.position,monstruo1Object[n].transform.position);
						float dist02 = Vector3.Distance(personajes[1].transform.position,monstruo1Object[n].transform.position);
						
						// Strict comparison, so a tie goes to the higher index.
						if (dist01<dist02)
						{
							enemigosIAScript.targetObject=personajes[0];
						}
						else
						{
							enemigosIAScript.targetObject=personajes[1];
						}
					}
					else if (numeroPersonajes==3)
					{
						float dist01 = Vector3.Distance(personajes[0].transform.position,monstruo1Object[n].transform.position);
						float dist02 = Vector3.Distance(personajes[1].transform.position,monstruo1Object[n].transform.position);
						float dist03 = Vector3.Distance(personajes[2].transform.position,monstruo1Object[n].transform.position);
						
						
						// Smallest of three distances, ties to the higher index: 5, 5, 7 takes the
						// else branch, then personajes[1].
						if (dist01<dist02)
						{
							if (dist01<dist03)
							{
								enemigosIAScript.targetObject=personajes[0];
							}
							else
							{
								enemigosIAScript.targetObject=personajes[2];
							}
						}
						else
						{
							if (dist02<dist03)
							{
								enemigosIAScript.targetObject=personajes[1];
							}
							else
							{
								enemigosIAScript.targetObject=personajes[2];
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Bar frame index is (100 - mana) / 5, so 65 gives 7 and 0 gives 20; values that are not an
	/// exact multiple of 5 in 0 to 100 leave the frame unchanged.
	/// </summary>
	public void calcularMana (double manaNumber)
	{
		VidaManaAnimacion VidaManaAnimacionScript = (VidaManaAnimacion)mana.GetComponent(typeof(VidaManaAnimacion));
		if (manaNumber==100){VidaManaAnimacionScript.textureActual=0;}
		else if (manaNumber==95){VidaManaAnimacionScript.textureActual=1;}
		else if (manaNumber==90){VidaManaAnimacionScript.textureActual=2;}
		else if (manaNumber==85){VidaManaAnimacionScript.textureActual=3;}
		else if (manaNumber==80){VidaManaAnimacionScript.textureActual=4;}
		else if (manaNumber==75){VidaManaAnimacionScript.textureActual=5;}
		else if (manaNumber==70){VidaManaAnimacionScript.textureActual=6;}
		else if (manaNumber==65){VidaManaAnimacionScript.textureActual=7;}
		else if (manaNumber==60){VidaManaAnimacionScript.textureActual=8;}
		else if (manaNumber==55){VidaManaAnimacionScript.textureActual=9;}
		else if (manaNumber==50){VidaManaAnimacionScript.textureActual=10;}
		else if (manaNumber==45){VidaManaAnimacionScript.textureActual=11;}
		else if (manaNumber==40){VidaManaAnimacionScript.textureActual=12;}
		else if (manaNumber==35){VidaManaAnimacionScript.textureActual=13;}
		else if (manaNumber==30){VidaManaAnimacionScript.textureActual=14;}
		else if (manaNumber==25){VidaManaAnimacionScript.textureActual=15;}
		else if (manaNumber==20){VidaManaAnimacionScript.textureActual=16;}
		else if (manaNumber==15){VidaManaAnimacionScript.textureActual=17;}
		else if (manaNumber==10){VidaManaAnimacionScript.textureActual=18;}
		else if (manaNumber==5){VidaManaAnimacionScript.textureActual=19;}
		else if (manaNumber==0){VidaManaAnimacionScript.textureActual=20;}
	}
	
	public void actualizandoMana ()
	{
		playersFunctions playersFunctionsScript = (playersFunctions)personajes[(int)playerActual].GetComponent(typeof(playersFunctions));
		
		// Recomputes the bar only when the controlled character's mana differs from the cached
		// value.
		if (manaActual!=playersFunctionsScript.Mana)
		{
			calcularMana(playersFunctionsScript.Mana);
			
			manaActual=playersFunctionsScript.Mana;
		}
	}
	
	public void actualizandoPaneles2D ()
	{
		// Panels are tested only with exactly one finger down.
		if (fingerCountTemp==1)
		{
			for (int i=0;(i<Input.touchCount);i++)
			{
				if (( ((Input.GetTouch(i).phase==TouchPhase.Began)) || ((Input.GetTouch(i).phase==TouchPhase.Moved)) || ((Input.GetTouch(i).phase==TouchPhase.Stationary)) ))
				{
					if (( ((Gui1.guiTexture).HitTest(Input.GetTouch(i).position)) || ((Gui2.guiTexture).HitTest(Input.GetTouch(i).position)) || ((Gui3.guiTexture).HitTest(Input.GetTouch(i).position)) ))
					{
						// Tests run in order, so where panels overlap under the touch the last
						// match, Gui3, wins.
						if ((Gui1.guiTexture).HitTest(Input.GetTouch(i).position))
						{
							tipoDehabilidad=1;
						}
						if ((Gui2.guiTexture).HitTest(Input.GetTouch(i).position))
						{
							tipoDehabilidad=2;
						}
						if ((Gui3.guiTexture).HitTest(Input.GetTouch(i).position))
						{
							tipoDehabilidad=3;
						}
						
						ensimaDePaneles=true;
					}
				}
			}
		}
	}
	
	public void contandoDedos ()
	{
		double fingerCount=0;
		foreach (Touch touch in Input.touches)
		{
			if (( ((touch.phase!=TouchPhase.Ended)) && ((touch.phase!=TouchPhase.Canceled)) ))
			{
				fingerCount++;
			}
		}
		fingerCountTemp=fingerCount;
	}
	
	public void cambiarPoderes ()
	{
		// With no finger down, the skill resets to 100 and panel contact clears.
		if (fingerCountTemp==0)
		{
			tipoDehabilidad=100;
			ensimaDePaneles=false;
		}
	}
	
	public void Update ()
	{
		if (personajes.Length>=1)
		{
			if (cerrarAplicacion.androidSo)
			{
				// Count first, so cambiarPoderes and actualizandoPaneles2D act on this frame's
				// fingers.
				contandoDedos();
				
				cambiarPoderes();
				
				actualizandoPaneles2D();
			}
			
			
			// Companion slots 1 and 2 exist only for 2 or 3 models, as in crearPersonajes.
			int numeroPersonajes = personajesModelos.Length;
			
			if (numeroPersonajes==2)
			{
				buscandoEnemigosIA1(1);
			}
			else if (numeroPersonajes==3)
			{
				buscandoEnemigosIA1(1);
				buscandoEnemigosIA1(2);
			}
			
			buscandoPersonajesMonstruos();
			
			actualizandoMana();
		}
		
	}
}
