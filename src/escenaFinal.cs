/*
 * Fades a GUITexture's alpha up from colorApagado, then loads the "creditos" scene five seconds
 * later. estados 0 is the fade and estados 1 is the wait.
 */
using UnityEngine;
using System;

[Serializable]
public class escenaFinal : MonoBehaviour {

	public Color colorApagado;

	public  double velocidad = 0.01f;
	public  int estados;
	private double esperar = 0;
	public virtual void Start () {
		estados = 0;
		esperar = 0;
		guiTexture.color = colorApagado;
	}
	public virtual void Update () {
		switch (estados){
		case 0:
			// The fade stops once alpha passes 0.5, not 1. A starting alpha above 0.5 goes
			// straight to the wait.
			if (guiTexture.color.a > 0.5f) {
				estados++;
			} else {
				double cantidad = guiTexture.color.a + velocidad * Time.deltaTime;
				Color nuevoColor= guiTexture.color;
				nuevoColor.a = (float) cantidad;
				guiTexture.color = nuevoColor;
			}
			break;
			
		case 1:
			esperar += 1*Time.deltaTime;
			if (esperar > 5) {
				Application.LoadLevel ("creditos");
			}
			break;
		}
	}
}
