/*
 * Each frame, copies objetivo's x and z onto this object and pins its y at the constant 0.94, so
 * the target's height is ignored. Position is a struct, so it is copied, edited and assigned back.
 */
using UnityEngine;
using System;

[Serializable]
public class seguirSombra : MonoBehaviour {
	public Transform objetivo;
	public virtual void Start () {

	}
	
	public virtual void Update () {
		Vector3 sigue = transform.position;
		sigue.x = objetivo.transform.position.x;
		sigue.y = 0.94f;
		sigue.z = objetivo.transform.position.z;
		transform.position = sigue;
	}
}
