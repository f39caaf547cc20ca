/*
 * Each frame, places the camera distance2 behind and distanceAltura above a focus point, rotated
 * by target's yaw, and aims it at that point. The focus point is the target's position plus
 * camaraX, camaraY and camaraZ. camaraMenu rewrites both distances.
 */
using UnityEngine;
using System;

[Serializable]
public class camaraControlador : MonoBehaviour {
	public  Transform target;
	public  double smooth = 0.3f;
	public  double distance2 = 200;
	public  double distanceAltura = 0.3f;	
	public  double camaraY;
	public  double camaraX;
	public  double camaraZ;
	private double yVelocity;
	public  int distanceMin = 6;
	public  int distanceMax = 500;

	public virtual void Update () {
		float yAngle = target.eulerAngles.y;
		float x1 = (float)(target.position.x + camaraX );
		float y1 = (float)(target.position.y + camaraY);
		Vector3 puntoMirada = new Vector3(x1, y1 , (float)(target.position.z + camaraZ));
		// distance2 is truncated and then clamped. For example, 38.7 becomes 38, and 1000 becomes
		// 500 with the default maximum.
		distance2 = Mathf.Clamp((int)distance2,distanceMin,distanceMax);
		transform.position = puntoMirada + Quaternion.Euler(0 , yAngle, 0) * new Vector3(0 , (float)distanceAltura , (float)(-distance2));
		transform.LookAt(puntoMirada);
	}
}
