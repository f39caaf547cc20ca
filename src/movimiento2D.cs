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
			int variacion = (int)(velocidad*20)/100;
			double aleatorio = UnityEngine.Random.Range (-variacion,variacion);
			velocidad -= aleatorio;
		}
		if (tamanoVariante) {
			// Width and height both lose the same random number of pixels: from 0 up to, but not
			// including, 30 percent of the width. For width 50: 1500/100 = 15, so 0 to 14 pixels
			// come off.
			int recorteMaximo = (int)guiTexture.pixelInset.width*30/100;
			double aleatorio = UnityEngine.Random.Range (0,recorteMaximo);
			
			Rect medidas = guiTexture.pixelInset;
			medidas.width = (float)(medidas.width - aleatorio);
			medidas.height = (float)(medidas.height - aleatorio);
			guiTexture.pixelInset = medidas;
			Debug.Log (guiTexture.pixelInset.width);
		}
		
	}
	
	public virtual void Update () {
		Rect medidas = guiTexture.pixelInset;
		switch (direccion){
		case "izquierda":
			// Rect is a struct, so both moves edit a copy of pixelInset that is then assigned back.
			medidas.x = (float)(medidas.x - velocidad*Time.deltaTime);
			if (direccionVariante) {
				medidas.y = (float)(medidas.y+velocidadVarianteTemp*Time.deltaTime);
			}
			guiTexture.pixelInset = medidas;
			break;
		case "derecha":
			medidas.x = (float)(medidas.x + velocidad*Time.deltaTime);
			if (direccionVariante) {
				medidas.y = (float)(medidas.y+velocidadVarianteTemp*Time.deltaTime);
			}
			guiTexture.pixelInset = medidas;
			break;
		case "arriba":
			medidas.y = (float)(medidas.y + velocidad*Time.deltaTime);
			if (direccionVariante) {
				medidas.x = (float)(medidas.x+velocidadVarianteTemp*Time.deltaTime);
			}
			guiTexture.pixelInset = medidas;
			break;
		case "abajo":
			medidas.y = (float)(medidas.y - velocidad*Time.deltaTime);
			if (direccionVariante) {
				medidas.x = (float)(medidas.x+velocidadVarianteTemp*Time.deltaTime);
			}
			guiTexture.pixelInset = medidas;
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
