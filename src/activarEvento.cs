using UnityEngine;

[System.Serializable]
public class activarEvento : MonoBehaviour
{
	///objeto que se activa.
	public GameObject activarEvent;
	///tiempo a esperar.
	public double tiempo=24;
	///tiempo que lleva activo.
	private double esperarTemp;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		esperarTemp+=1*Time.deltaTime;
		
		if(activarEvent!=null)
		{
			if(esperarTemp>tiempo)
			{
				activarEvent.active=true;
			}
		}
	}
}
