/*
 * Counts tiempo down in seconds and loads "Escenario1" once it drops below zero, 10 seconds by
 * default.
 */
using UnityEngine;
using System;

[Serializable]
public class autoload : MonoBehaviour {
	public  double tiempo = 10;
	public virtual void Start () {
	}
	
	public virtual void Update () {
		tiempo -= 1*Time.deltaTime;
		if (tiempo < 0) {
			Application.LoadLevel ("Escenario1");
		}
	}
}
