/*
 * Counts espera down in seconds and loads the "menu" scene once it drops below zero.
 */
using UnityEngine;
using System;

[Serializable]
public class autoleerEscenario : MonoBehaviour {
		public  double espera = 8;

	public virtual void Start () {
	}
	
	public virtual void Update () {
		espera = espera - 1*Time.deltaTime;
		if (espera < 0) {
			Application.LoadLevel("menu");	
		}
	}
}
