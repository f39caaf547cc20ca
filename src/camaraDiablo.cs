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
    	float x = (float)(target.position.x + distanceX);
        float y = (float)(target.position.y + distanceAltura);

	Vector3 destino, vt;
	float dist;

	destino = new Vector3(x, y, (float)(target.position.z + distanceZ));

	vt = target.TransformPoint (new Vector3 ((float)distanceX, (float)distanceAltura, (float)distanceZ));	

	dist = Vector3.Distance (target.position, transform.position);

	transform.position = Vector3.SmoothDamp (transform.position, vt, ref velocity, smoothTime);

    }
    public virtual void Main()
    {
    }
}
