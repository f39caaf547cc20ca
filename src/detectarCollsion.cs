/*
 * Sets the public flag chocando when a collision starts or continues with a collider tagged
 * EnemigosTag; nothing here sets it back to false.
 */
using UnityEngine;

public class detectarCollsion : MonoBehaviour
{

	public bool chocando;
	public virtual void Start()
	{

	}

	public virtual void Update()
	{

	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if ((collision.collider.tag == "EnemigosTag"))
		{
			Debug.Log("choco enemigo");
			chocando = true;
		}
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		if ((collision.collider.tag == "EnemigosTag"))
		{
			Debug.Log("choco enemigo");
			chocando = true;
		}
	}
}
