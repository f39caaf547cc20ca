/*
 * Plays this object's AudioSource at Start, or, when esperar is set, after tiempoDeEspera seconds
 * (10 by default) counted down in Update.
 */
using System;
using UnityEngine;

[Serializable]
public class musicaAuto : MonoBehaviour
{
	public virtual void Main()
	{
	}

	public bool esperar;
	public double tiempoDeEspera;

	public musicaAuto()
	{
		tiempoDeEspera = 10f;
	}

	public virtual void Start()
	{
		if (!esperar)
		{
			audio.Play();
		}
	}

	public virtual void Update()
	{
		if (!esperar)
		{
			return;
		}
		if (!(tiempoDeEspera <= 0))
		{
			tiempoDeEspera -= 1 * Time.deltaTime;
			return;
		}
		audio.Play();
		// Clearing esperar makes Play happen once; later Updates return early.
		esperar = false;
	}
}
