/*
 * Runs a looping three-shot camera tour. Each frame, tirosDeCamara turns camaraPoint and writes
 * distance2 and distanceAltura to camara's camaraControlador. Shot 0 lasts 10 seconds and shots 1
 * and 2 last 15 each, then the tour returns to 0. Start clears the static permisoPresionar, which
 * encenderlogo sets once its logo is lit.
 */
using UnityEngine;
using System;
[Serializable]

public class camaraMenu : MonoBehaviour {
	[NonSerialized]
	public static bool permisoPresionar;
	public GameObject camara;
	public  double animacionDeCamara;
	public GameObject camaraPoint;
	public Transform[] vistasObjetivos;
	public Transform[] camaraPosiciones;
	public GameObject[] Modelos3D; 
	/// <summary>
	/// Records the shot whose setup last ran. Starting at 20 makes the first frame differ from
	/// every shot, so that shot's setup runs.
	/// </summary>
	private double animacionDeCamaraTemp = 20;
	private double TiempoCambioCamara;
	public  double unidadSelecta;
	public  double alejando;
	public Transform targetPosition;
	
	public virtual void Start (){
		permisoPresionar = false;
	}
	
	public virtual void Update (){
		tirosDeCamara();
	}
	
	public virtual void tirosDeCamara(){
		camaraControlador scriptObject=(camaraControlador)camara.GetComponent(typeof(camaraControlador));
		Vector3 angulos;
		// The shot number is truncated to int, so 1.7 plays shot 1. Values outside 0..2 match no
		// case and freeze the tour.
		switch ((int)animacionDeCamara){
			case 0:
				// The setup runs only on a shot's first frame. It moves camaraPoint to
				// vistasObjetivos[1], so that array needs at least two entries. It also sets the
				// local yaw to 5 degrees and writes the shot's distances.
				if (animacionDeCamaraTemp != animacionDeCamara){
					alejando=0;
					TiempoCambioCamara = 0;
					camaraPoint.transform.position = vistasObjetivos[1].position;
					scriptObject.distance2 = 38;
					scriptObject.distanceAltura = -34.1f;
					angulos = camaraPoint.transform.localEulerAngles;
					angulos.y = 5;
					camaraPoint.transform.localEulerAngles = angulos;
					animacionDeCamaraTemp = animacionDeCamara;
				}
				// Only shot 0 drifts toward targetPosition, at 2 units per second. Every shot
				// turns -10 degrees of yaw per second: over shot 0's 10 seconds, 5 becomes about
				// -95, which reads back as 265.
				camaraPoint.transform.position = Vector3.MoveTowards(camaraPoint.transform.position, targetPosition.position, 2*Time.deltaTime);
				angulos = camaraPoint.transform.localEulerAngles;
				angulos.y -= 10*Time.deltaTime;
				camaraPoint.transform.localEulerAngles = angulos;
				TiempoCambioCamara +=1*Time.deltaTime;
				if(TiempoCambioCamara > 10)
					animacionDeCamara=1;
				break;
			case 1:
				if (animacionDeCamaraTemp != animacionDeCamara){
				camaraPoint.transform.position = vistasObjetivos[1].position;
				angulos = camaraPoint.transform.localEulerAngles;
				angulos.y = 5;
				camaraPoint.transform.localEulerAngles = angulos;
				scriptObject.distanceAltura =-48;
				scriptObject.distance2 = 221;
				TiempoCambioCamara = 0;
				animacionDeCamaraTemp = animacionDeCamara;
				}
				angulos = camaraPoint.transform.localEulerAngles;
				angulos.y -= 10*Time.deltaTime;
				camaraPoint.transform.localEulerAngles = angulos;
				TiempoCambioCamara +=1*Time.deltaTime;
				if(TiempoCambioCamara > 15)
					animacionDeCamara=2;
				break;
			case 2:
				if (animacionDeCamaraTemp != animacionDeCamara){
					camaraPoint.transform.position = vistasObjetivos[1].position;
					angulos = camaraPoint.transform.localEulerAngles;
					angulos.y = 5;
					camaraPoint.transform.localEulerAngles = angulos;
					scriptObject.distanceAltura = 73;
					scriptObject.distance2 = 299;
					TiempoCambioCamara = 0;
					animacionDeCamaraTemp = animacionDeCamara;
				}
				angulos = camaraPoint.transform.localEulerAngles;
				angulos.y -= 10*Time.deltaTime;
				camaraPoint.transform.localEulerAngles = angulos;
				TiempoCambioCamara +=1*Time.deltaTime;
				if(TiempoCambioCamara > 15)
					animacionDeCamara=0;
				break;
		}
	}
}
