/*
 * On Start, pushes every rigidbody in objetos3D away from posicionExplosion with strength fuerza,
 * radius 300 and upward modifier 4. It then hands posicionsangre to each object's
 * instanciarencolision.
 */
using UnityEngine;
using System;

[Serializable]
public class explosion3D : MonoBehaviour {
	public  GameObject[] objetos3D;
	/// <summary>
	/// La posicion desde donde se explotará (opcional).
	/// </summary>
	public Transform posicionExplosion;
	/// <summary>
	/// La posicion desde donde se crearán las partículas (opcional).
	/// </summary>
	public  Transform posicionsangre;
	/// <summary>
	/// El numero de fuerza de la explosión (opcional).
	/// </summary>
	public  int fuerza=80;
	public virtual void Start () {
		foreach (GameObject objetos in objetos3D) {
			explotar(objetos);
		}
		
	}
	
	private void explotar(GameObject objetos){
		objetos.gameObject.rigidbody.AddExplosionForce (fuerza,(posicionExplosion != null ? posicionExplosion : transform).position , 300 , 4.0F);
		// Every entry in objetos3D needs both a Rigidbody and an instanciarencolision component,
		// or this step fails.
		instanciarencolision scriptObject=(instanciarencolision)objetos.gameObject.GetComponent(typeof(instanciarencolision));
		scriptObject.posicion=posicionsangre;
	}
}
