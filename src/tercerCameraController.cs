/*
 * Keeps the camera behind target each frame: it eases its yaw toward the target's yaw plus
 * rotarCamara, sits distance2 units back and distanceAltura up from a pivot offset by camaraX/Y/Z,
 * and looks at that pivot.
 */
using System;
using UnityEngine;

[Serializable]
public class tercerCameraController : MonoBehaviour
{
	public virtual void Main()
	{
	}

	public Transform target;
	public float smooth;
	public float distance;
	public float distanceAltura;
	public float camaraY;
	public float camaraX;
	public float camaraZ;
	private float yVelocity;
	private int distance2;
	public int distanceMin;
	public int distanceMax;
	public float rotarCamara;

	public tercerCameraController()
	{
		smooth = 0.3f;
		distance = 5f;
		distanceAltura = 0.3f;
		distance2 = 5;
		distanceMin = 3;
		distanceMax = 10;
	}

	public virtual void Update()
	{
		float angles = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y + rotarCamara, ref yVelocity, smooth);
		float x = target.position.x + camaraX;
		float y = target.position.y + camaraY;
		Vector3 puntoMirada = new Vector3(x, y, target.position.z + camaraZ);
		// The wheel axis times 10 shifts the zoom, clamped to 3..10 by default; the int cast
		// truncates, so 5 - 0.5 = 4.5 becomes 4.
		distance2 = (int)Mathf.Clamp(distance2 - Input.GetAxis("Mouse ScrollWheel") * 10, distanceMin, distanceMax);
		// Rotating the back-and-up offset by the eased yaw swings the camera around the pivot
		// rather than moving it along world axes.
		transform.position = puntoMirada + Quaternion.Euler(0, angles, 0) * new Vector3(0, distanceAltura, -distance2);
		transform.LookAt(puntoMirada);
	}
}
