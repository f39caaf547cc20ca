/*
 * Each frame eases the camera toward an offset given in target's local space, using SmoothDamp
 * over about smoothTime seconds. The velocity field carries the damping state from one frame to
 * the next.
 */
using UnityEngine;

[System.Serializable]
public class camaraDiablo : MonoBehaviour
{
      public double distanceX;
      public double distanceAltura;
      public double distanceZ;
	public Transform target;
	public float smoothTime ;
	public Vector3 velocity ;
	public camaraDiablo()
	{
		this.smoothTime = 0.3f;
		this.velocity = Vector3.zero;
	}
    public virtual void Update()
    {
	// Because TransformPoint is used, the offset turns along with the target.
	Vector3 destino = target.TransformPoint (new Vector3 ((float)distanceX, (float)distanceAltura, (float)distanceZ));	

	transform.position = Vector3.SmoothDamp (transform.position, destino, ref velocity, smoothTime);

    }
    public virtual void Main()
    {
    }
}
