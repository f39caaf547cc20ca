/*
 * Moves a GUITexture's pixelInset each frame in the direction named by direccion, at velocidad
 * pixels per second. It can also drift along the other axis and destroy the object after a
 * countdown. Start applies the one-time random choices: a drift rate, a speed jitter and a size
 * cut. Update only uses their results. A direccion string other than the four cases leaves the
 * texture still, but the self-destruct countdown still runs.
 */
using UnityEngine;
using System;
/// <summary>
/// Códigos para el movimientos de objetos tipo guiTexture en 2D.
/// </summary>
[Serializable]
public class movimiento2D : MonoBehaviour {
	/// <summary>
	/// El texto que indica la dirección hacia la que se moverá el objeto.
	/// </summary>
	public  String direccion = "izquierda";
	/// <summary>
	/// La velocidad del objeto.
	/// </summary>
	public  double velocidad = 10;
	/// <summary>
	/// Caja que muestra la varición de la dirección del objeto (opcional).
	/// </summary>
	public bool direccionVariante;
	/// <summary>
	/// Caja que muestra las variaciones de la velocidad del objeto (opcional).
	/// </summary>
	public bool velocidadvariante;
	/// <summary>
	/// El límite mínimo que alcanza la variación de velocidad del objeto (opcional).
	/// </summary>
	public  int minimoVariante =-10;
	/// <summary>
	/// El límite máximo que alcanza la variación de velocidad del objeto (opcional).
	/// </summary>
	public  int maximoVariante=11;
	/// <summary>
	/// Caja que muestra la autodestruccion del objeto (opcional).
	/// </summary>
	public bool autodestruccion;
	/// <summary>
	/// Caja que muestra las variaciones del tamaño del objeto (opcional).
	/// </summary>
	public bool tamanoVariante;
	/// <summary>
	/// El tiempo en que se destruirá el objeto.
	/// </summary>
	public  double tiempoDestruccion = 11;
	public  double variacionTamano=30;
	/// <summary>
	/// Holds the sideways drift rate in pixels per second. It is drawn once in Start and used only
	/// when direccionVariante is set.
	/// </summary>
	private double velocidadVarianteTemp = 10;
	
	public virtual void Start () {
		// Random.Range with int arguments excludes the maximum. The defaults -10 and 11 give a
		// whole number from -10 to 10, and a negative value drifts the other way.
		velocidadVarianteTemp = UnityEngine.Random.Range (minimoVariante,maximoVariante);
		if (velocidadvariante) {
			// The jitter is up to 20 percent of velocidad, using integer truncation. For velocidad
			// 10: 200/100 = 2, then Range(-2,2) gives -2..1, so the final speed is 9 to 12. A
			// velocidad below 5 gives Range(0,0), which returns 0, so there is no jitter.
			int temp10 = (int)(velocidad*20);
			int temp11 = temp10/100;
			double aleatorio = UnityEngine.Random.Range (-temp11,temp11);
			velocidad -= aleatorio;
		}
		if (tamanoVariante) {
			// Width and height both lose the same random number of pixels: from 0 up to, but not
			// including, 30 percent of the width. For width 50: 1500/100 = 15, so 0 to 14 pixels
			// come off.
			int temp7 = (int)guiTexture.pixelInset.width;
			int temp8 = temp7*30;
			int temp9 = temp8/100;
			double aleatorio = UnityEngine.Random.Range (0,temp9);
			
			double tamanoXtemp = guiTexture.pixelInset.width - aleatorio;
		
			Rect Temp36 = guiTexture.pixelInset;
			float temp37;
			Temp36.width = temp37=(float)tamanoXtemp;
			 Rect temp14;
			guiTexture.pixelInset = temp14=Temp36;
			double tamanoYtemp = guiTexture.pixelInset.height - aleatorio;
			
			Rect Temp38 = guiTexture.pixelInset;
			float temp39;
			Temp38.height = temp39=(float)tamanoYtemp;
			 Rect temp15;
			guiTexture.pixelInset = temp15=Temp38;
			Debug.Log (guiTexture.pixelInset.width);
		}
		
	}
	
	public virtual void Update () {
		switch (direccion){
		case "izquierda":
			// Rect is a struct, so each axis change copies pixelInset, edits the copy and assigns
			// it back. The drift step re-reads the updated inset, so both moves take effect.
			double temp12 =guiTexture.pixelInset.x - velocidad*Time.deltaTime;
			Rect aTemp40 = guiTexture.pixelInset;
			float aTemp41;
			aTemp40.x = aTemp41=(float)temp12;
			Rect aTemp42;
			guiTexture.pixelInset = aTemp42=aTemp40;
			if (direccionVariante) {
				double temp13 =guiTexture.pixelInset.y+velocidadVarianteTemp*Time.deltaTime;
				Rect aTemp43 = guiTexture.pixelInset;
				float aTemp44;
				aTemp43.y = aTemp44=(float)temp13;
				Rect aTemp45;
				guiTexture.pixelInset = aTemp45=aTemp43;
			}
			break;
		case "derecha":
			double temp14 =guiTexture.pixelInset.x + velocidad*Time.deltaTime;
			Rect aTemp46 = guiTexture.pixelInset;
			float aTemp47;
			aTemp46.x = aTemp47=(float)temp14;
			Rect aTemp48;
			guiTexture.pixelInset = aTemp48=aTemp46;
			if (direccionVariante) {
				double temp15 =guiTexture.pixelInset.y+velocidadVarianteTemp*Time.deltaTime;
				Rect aTemp49 = guiTexture.pixelInset;
				float aTemp50;
				aTemp49.y = aTemp50=(float)temp15;
				Rect aTemp51;
				guiTexture.pixelInset = aTemp51=aTemp49;
			}
			break;
		case "arriba":
			double temp16 =guiTexture.pixelInset.y+ velocidad*Time.deltaTime;
			Rect aTemp52 = guiTexture.pixelInset;
			float aTemp53;
			aTemp52.y = aTemp53=(float)temp16;
			Rect aTemp54;
			guiTexture.pixelInset = aTemp54=aTemp52;
			if (direccionVariante) {
				double temp17 =guiTexture.pixelInset.x+velocidadVarianteTemp*Time.deltaTime;
				Rect aTemp55 = guiTexture.pixelInset;
				float aTemp56;
				aTemp55.x = aTemp56=(float)temp17;
				Rect aTemp57;
				guiTexture.pixelInset = aTemp57=aTemp55;
			}
			break;
		case "abajo":
			double temp18 =guiTexture.pixelInset.y - velocidad*Time.deltaTime;
			Rect aTemp58 = guiTexture.pixelInset;
			float aTemp59;
			aTemp58.y = aTemp59=(float)temp18;
			Rect aTemp60;
			guiTexture.pixelInset = aTemp60=aTemp58;
			if (direccionVariante) {
				double temp19 =guiTexture.pixelInset.x+velocidadVarianteTemp*Time.deltaTime;
				Rect aTemp61 = guiTexture.pixelInset;
				float aTemp62;
				aTemp61.x = aTemp62=(float)temp19;
				Rect aTemp63;
				guiTexture.pixelInset = aTemp63=aTemp61;
			}
			break;
		
		}
		// Counts down in seconds. Below zero, the whole GameObject is destroyed, not just this
		// component.
		if (autodestruccion) {
			tiempoDestruccion -= 1*Time.deltaTime;
			if (tiempoDestruccion <0)	
				Destroy(gameObject);
		}
	}
}
