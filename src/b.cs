/*
 * cargarBarra keeps a 0..100 charge that drains one point per call. It refills from accelerometer
 * motion on Android or iPhone, or from mouse motion elsewhere, and is copied into
 * cerrarAplicacion.capelordMana.
 */
using UnityEngine;
using System;

[Serializable]
public class b : MonoBehaviour {
	public  float chargeDifficultyFactor = 3.4f;
	private Vector3 previousPos;
	private float chargePercentage;
	public virtual void cargarBarra(){
		chargePercentage -= 1;
		 Vector3 acelerar;
		if (Application.platform == RuntimePlatform.Android||Application.platform == RuntimePlatform.IPhonePlayer) {
			acelerar = Input.acceleration;
		} else {
			acelerar =  Input.mousePosition;
		}
		float movimiento= Vector3.Distance (previousPos,acelerar);
		chargePercentage =  chargePercentage+movimiento*Time.deltaTime/chargeDifficultyFactor;
		chargePercentage = Mathf.Clamp (chargePercentage, 0, 100);
	
		previousPos = acelerar;
		cerrarAplicacion.capelordMana = chargePercentage;
	}
}
