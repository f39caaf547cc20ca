/*
 * Spawns batches of objeto2DInstanciar copies and lines up their GUITextures. In "horizontal" mode
 * x sits at alineado and y is random between limetAlto and limiteBajo; any other mode swaps the
 * axes. Start scales these settings from an 800x480 layout to the current screen. With oneShot
 * set, one batch appears after tiempo seconds. Otherwise emitiendo repeats batches after that same
 * delay, either indefinitely or for detenerEmisionTime seconds when that value is nonzero.
 */
using UnityEngine;
using System;

/// <summary>
/// Códigos para la generación de particulas en 2D.
/// </summary>
[Serializable]
public class particulas2D : MonoBehaviour {
	/// <summary>
	/// El tiempo que demora en ser creadas las partículas.
	/// </summary>
	public  double tiempo = 10;
	
	/// <summary>
	/// Working copies of numero and tiempo. The countdown runs on tiempoTemp, so tiempo keeps its
	/// setting.
	/// </summary>
	private int numeroTemp = 10;
	private double  tiempoTemp = 10;
	private double tiempoborrar = 0;
	/// <summary>
	/// El número de partículas que serán creadas.
	/// </summary>
	public  int numero =  10;
	/// <summary>
	/// El randon del número de partículas(opcional).
	/// </summary>
	public  int numeroRandon =  0;
	/// <summary>
	/// El número en que todas las partículas se alinearán (opcional)
	/// </summary>
	public  double alineado = 100;
	/// <summary>
	///El rango alto en que se podrán mover las particulas  (opcional).
	/// </summary>
	public  int limetAlto = 100;
	/// <summary>
	/// El rando bajo en que se podrán mover las particulas  (opcional).
	/// </summary>
	public  int limiteBajo = 100;
	/// <summary>
	///  La cantidad  que se puede salir de la linea alineada con respecto al resto(opcional).
	/// </summary>
	public  int randomAlineado = 0;
	/// <summary>
	/// El numero de frames que se esperará cada vez que se vuelva a crear las particulas trozo de tiempo en tiempo(opcional).
	/// </summary>
	public  double repetirCadaFrames =  1;
	/// <summary>
	/// El objeto a instanciar con el efecto de partículas.
	/// </summary>
	public  GameObject objeto2DInstanciar = null;
	/// <summary>
	/// El texto que indica la dirección en que se moverán las partículas.
	/// </summary>
	public  String direcion = "horizontal";
	/// <summary>
	/// Texto que indica que las partículas fueron creadas.
	/// </summary>
	public  bool creado;
	/// <summary>
	/// Caja que indica que las partículas solo aparecerán la primera vez y después se eliminarán.
	/// </summary>
	public  bool oneShot =true;
	/// <summary>
	/// Tiempo en que se dejará de emitir las particulas default ( se comporta como un emisor de particulas que apenas es visible a menos de cambiar este valor)(opcional).
	/// </summary>
	public  double detenerEmisionTime = 0;
	private double repetirCadaFramesTemp =0;
	private double detenerEmisionTimeTemp =0;
	private bool detenerEmisionSwitch = false;

	public virtual void Start () {
		// Range excludes its maximum, hence the +1. For example, numero 10 with numeroRandon 5
		// gives 10 to 15 particles per batch, fixed for the object's lifetime.
		int randon = UnityEngine.Random.Range (0,numeroRandon+1);
		numero = numero +  randon;
		numeroTemp = numero;
		tiempoTemp = tiempo;
		repetirCadaFramesTemp = 0;
		if (detenerEmisionTime != 0) {
			detenerEmisionTimeTemp = detenerEmisionTime;
			detenerEmisionSwitch=true;
		} else {
			detenerEmisionSwitch = false;
		}
		// Both limits are scaled by screen height over 480 and then truncated. A limit of 240 on a
		// 720-pixel screen becomes 50 percent, which is 360. positionHorizontal does the same
		// against 800 pixels of width.
		limetAlto = (int)positionVertical (limetAlto);
		limiteBajo = (int)positionVertical (limiteBajo);
		if (direcion == "horizontal")
			alineado = positionVertical ((float)alineado);
		else
			alineado = positionHorizontal ((float)alineado);
	}
	
	public virtual double positionVertical(float y1){
		double porcentaje= y1*100/480;
		return  Screen.height*porcentaje/100;
	}
	public virtual double positionHorizontal(float x1){
		double porcentaje= x1*100/800;
		return  Screen.width*porcentaje/100;
	}
	public virtual void Update () {
		// Only oneShot mode ever sets creado. After that, no more batches spawn, and the counters
		// reset every frame, so clearing creado restarts the full delay.
		if (!creado) {
			if (oneShot) {
				tiempoTemp =tiempoTemp-1*Time.deltaTime;
				if (tiempoTemp<0){
					crearParticulas();
					creado = true;
				}
			} else {
				if (!detenerEmisionSwitch){
					emitiendo ();
				}else{
					// The stop window counts down from the first frame, including the initial
					// tiempo delay. A window of 3 seconds with tiempo 10 emits nothing.
					if (detenerEmisionTimeTemp > 0){
						emitiendo ();
						detenerEmisionTimeTemp = detenerEmisionTimeTemp-1*Time.deltaTime;
					}
				}
			}

		} else {
			numeroTemp = numero;
			tiempoTemp = tiempo;
		}
			
	}
	
	public virtual void emitiendo(){
		// After the delay, a batch spawns whenever the repeat timer reaches zero, and the timer
		// then restarts at repetirCadaFrames seconds. A value of 1 gives about one batch per
		// second; 0 or less gives one every frame.
		if (tiempoTemp < 0) {
			if (repetirCadaFramesTemp <= 0){
				crearParticulas();
				repetirCadaFramesTemp = repetirCadaFrames;
			}
			repetirCadaFramesTemp =repetirCadaFramesTemp- 1*Time.deltaTime;
		}
		tiempoTemp =tiempoTemp-1*Time.deltaTime;
	}
	public virtual void crearParticulas(){
		for (int number =0; number< numeroTemp; number++) {
			// The +1 makes both bounds inclusive. The 0..randomAlineado offset only pushes a
			// particle one way off alineado.
			int coord = UnityEngine.Random.Range (limetAlto,limiteBajo+1);
			int numberalineado = UnityEngine.Random.Range (0,randomAlineado+1);
			Vector3 lugarinstanciar= transform.position;
			lugarinstanciar.z = lugarinstanciar.z+0.2f;
			GameObject clone = (GameObject) Instantiate(objeto2DInstanciar, lugarinstanciar, transform.rotation);
			if (direcion=="horizontal"){
				Rect medidas = clone.guiTexture.pixelInset;
				medidas.y = coord;
				medidas.x = (float)(alineado+numberalineado);
				clone.guiTexture.pixelInset = medidas;
			}else{
				Rect medidas = clone.guiTexture.pixelInset;
				medidas.x = coord;
				medidas.y = (float)(alineado+numberalineado);
				clone.guiTexture.pixelInset = medidas;
			}

		}
	}
}
