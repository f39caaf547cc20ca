/*
 * Each new contact with an object named "Terrain" spawns one of the first two prefabs in
 * objetos3D. Random.Range(0,2) yields only 0 or 1. The spawn uses this object's x and z, with the
 * y and rotation of posicion, which explosion3D assigns.
 */
using UnityEngine;
using System;

[Serializable]
public class instanciarencolision : MonoBehaviour {
	public  GameObject[]objetos3D;
	public Transform posicion;
	public virtual void OnCollisionEnter(Collision collsionando){
		if (collsionando.gameObject.name == "Terrain") {
			int aleatorio =UnityEngine.Random.Range(0,2);
			crearAlChocar (objetos3D[aleatorio]);
		}
	}
	private void crearAlChocar(GameObject objetos){
		float x = transform.position.x;
		float y = posicion.position.y;
		Vector3 posiPuntoCreacion =new Vector3(x,y,transform.position.z);
		Instantiate (objetos, posiPuntoCreacion , posicion.rotation);
	}
}
