using UnityEngine;

public class detectarCollsion : MonoBehaviour
{

	public bool chocando;
	public virtual new void Start()
	{

	}

	public virtual new void Update()
	{

	}

	public virtual new void OnCollisionEnter(Collision collision)
	{
		if ((collision.collider.tag == "EnemigosTag"))
		{
			Debug.Log("choco enemigo");
			chocando = true;
		}
	}

	public virtual new void OnCollisionStay(Collision collision)
	{
		if ((collision.collider.tag == "EnemigosTag"))
		{
			Debug.Log("choco enemigo");
			chocando = true;
		}
	}
}
