/*
 * Resizes an object by velocidad per second. A 3D object changes localScale equally on all axes,
 * growing or shrinking per crecer. With objeto2D set, only the GUITexture's pixel width grows,
 * regardless of crecer.
 */
using UnityEngine;
using System;

[Serializable]
public class escalarObject : MonoBehaviour {
	/// <summary>
	/// La velocidad en que aumentara o disminuirára el tamaño del objeto.
	/// </summary>
	public double velocidad = 0.5f;
	/// <summary>
	/// Caja que indica si el objeto es GuiTexture
	/// </summary>
	public bool objeto2D;
	/// <summary>
	/// Caja que indica si el objeto aumentará o disminuirá su tamaño
	/// </summary>
	public bool crecer;
	public virtual void Start () {
	}
	
	public virtual void Update () {
		if (!objeto2D) {
			if(crecer)
				transform.localScale = transform.localScale + new Vector3((float)(velocidad*Time.deltaTime),(float)(velocidad*Time.deltaTime),(float)(velocidad*Time.deltaTime));
			else
				transform.localScale = transform.localScale - new Vector3((float)(velocidad*Time.deltaTime),(float)(velocidad*Time.deltaTime),(float)(velocidad*Time.deltaTime));
		} else {
			Rect medidas = guiTexture.pixelInset;
			medidas.width = (float)(medidas.width+velocidad*Time.deltaTime);
			guiTexture.pixelInset = medidas;
		}
	}
}
