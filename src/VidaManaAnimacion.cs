/*
 * Shows texturas[textureActual] on the GUITexture, so other code picks the frame through the
 * public index; cambiarTextura swaps the texture only when the index differs from the one last
 * shown.
 */
using System;
using UnityEngine;

[Serializable]
public class VidaManaAnimacion : MonoBehaviour
{
	public virtual void Main()
	{
	}

	public Texture2D[] texturas;
	public int textureActual;
	private int actualTemp;

	public VidaManaAnimacion()
	{
		// Starts at 100 so the first call in Start assigns a texture unless textureActual is also
		// 100.
		actualTemp = 100;
	}

	public virtual void Start()
	{
		cambiarTextura();
	}

	public virtual void cambiarTextura()
	{
		if (textureActual != actualTemp)
		{
			guiTexture.texture = texturas[textureActual];
			actualTemp = textureActual;
		}
	}

	public virtual void Update()
	{
		cambiarTextura();
	}
}
