/*
 * Scales a logo GUITexture from an 800x480 layout to the screen, then runs three forward-only
 * states. "esperando" waits espera seconds; "encendiendo" blends the color from colorNegro to
 * colorLuz over duration seconds; "listo" sets camaraMenu.permisoPresionar every frame. tempTime1
 * is reset between states, so each phase times itself.
 */
using UnityEngine;
using System;

[Serializable]
public class encenderlogo : MonoBehaviour {
	/// <summary>
	/// El color del logo apagado.
	/// </summary>
	public  Color colorNegro = new Color(0.2f, 0.3f, 0.4f, 0.5f);
	/// <summary>
	/// El color del logo encendido.
	/// </summary>
	public  Color colorLuz = new Color(0.2f, 0.3f, 0.4f, 0.5f);
	/// <summary>
	/// La velocidad en que encenderá el logo.
	/// </summary>
	public  double duration = 10;
	/// <summary>
	/// El tiempo que espera para comenzar a encender el logo.
	/// </summary>
	public  double espera = 10;
	private double tempTime1;
	/// <summary>
	/// La posicion en que aparece el logo.
	/// </summary>
	public Transform posicion;
	/// <summary>
	/// El guiTexture del letrero que se empezará a presionar con  laguiTexture del logo ya encendido.
	/// </summary>
	public  GameObject letrero;
	/// <summary>
	/// La última actualización del logo (no cambiar a menos que se haga un nuevo logo).
	/// </summary>
	public  bool terminar;
	private String estados = "esperando";
	private double t;

	public virtual void Start () {
		guiTexture.pixelInset = screenRect (guiTexture.pixelInset.x,guiTexture.pixelInset.y,guiTexture.pixelInset.width,guiTexture.pixelInset.height);
	}
	public virtual Rect screenRect(float tx,float ty,float tw,float th){
		// Width scales by Screen.width/800 and height by Screen.height/480, going through integer
		// percentages, so the factors truncate: a 1366-pixel-wide screen gives 170 rather than
		// 170.75. The x and y percentages use float math and do not truncate.
		double  porcentajeAncho= (Screen.width*100)/800;
		double ancho = (tw*porcentajeAncho)/100;
		
		double porcentajeAlto= (Screen.height*100)/480;
		double alto = (th*porcentajeAlto)/100;
		
		double porcentajeX = (tx*100)/800;
		double x = (Screen.width*porcentajeX)/100;
		
		double porcentajeY = (ty*100)/480;
		double y = (Screen.height*porcentajeY)/100;
		
		return new Rect((float)x, (float)y, (float)ancho, (float)alto);
	}
	public virtual void Update () {

		switch (estados){
		case "encendiendo":
			tempTime1 += 1*Time.deltaTime;
			// MoveTowards caps the elapsed time at duration, so t climbs from 0 to 1. The final
			// frame applies colorLuz fully before switching to "listo".
			t = Mathf.MoveTowards(0, (float)duration,(float) tempTime1) / duration;
			guiTexture.color = Color.Lerp(colorNegro,colorLuz, (float) t);
		
			if(tempTime1 > duration){
				tempTime1 = 0;
				estados = "listo";
			}
			break;
		case "esperando":

			tempTime1 += 1*Time.deltaTime;
			if(tempTime1 > espera){
				tempTime1 = 0;
				estados = "encendiendo";
			}
			break;
		case "listo":
			camaraMenu.permisoPresionar = true;
			break;
		}



	}
}
