/*
 * Each frame, copies objetivo's x and z onto this object and pins its y at the constant 0.94, so
 * the target's height is ignored. Each axis is written separately because position is a struct
 * that must be copied and assigned back.
 */
using UnityEngine;
using System;

[Serializable]
public class seguirSombra : MonoBehaviour {
	public Transform objetivo;
	public virtual void Start () {

	}
	
	public virtual void Update () {
		float posx = objetivo.transform.position.x ;
		Vector3 sigue = transform.position;
		Vector3 temp56;
		float temp59;
		sigue.x = temp59=posx;
		Vector3 temp60;
		transform.position = temp60=sigue;
		double posy = 0.94f;
		temp56 = transform.position;
		float temp57;
		temp56.y = temp57=(float)posy;
		Vector3 temp58;
		transform.position = temp58=temp56;
		float posz = objetivo.transform.position.z;
		temp56 = transform.position;
		float temp61;
		temp56.z = temp61=posz;
		Vector3 temp62;
		transform.position = temp62=temp56;
	}
}
