/*
 * Tints this GUITexture color2 while its tipo equals the shared EscenarioDatos.tipoDehabilidad and
 * color1 otherwise, and raises EscenarioDatos.ensimaDePaneles while the mouse is over it.
 */
using System;
using UnityEngine;

[Serializable]
public class presionandoGUI : MonoBehaviour
{
	public virtual void Main()
	{
	}

	public Color color1;
	public Color color2;

	public double tipo;

	public presionandoGUI()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (EscenarioDatos.tipoDehabilidad == tipo)
		{
			guiTexture.color = color2;
		}
		else
		{
			guiTexture.color = color1;
		}
	}

	public virtual void OnMouseOver()
	{
		// Skipped when cerrarAplicacion.androidSo is set, so the flag is left unchanged there.
		if (!cerrarAplicacion.androidSo)
		{
			EscenarioDatos.ensimaDePaneles = true;
		}
	}

	public virtual void OnMouseExit()
	{
		if (!cerrarAplicacion.androidSo)
		{
			EscenarioDatos.ensimaDePaneles = false;
		}
	}
}
