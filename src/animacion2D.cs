using UnityEngine;

[System.Serializable]
public class animacion2D : MonoBehaviour
{
	public Texture2D[] texturas;
	///cuanto esperar.
	public double intervalo;
	///una textura para que valla cambiando.
	public bool randomTexturaUno=true;
	
	///int de que textura esta en ese momento.
	private int actualTextura;
	private double intervaloTemp;
	

	// Use this for initialization
	void Start ()
	{
		if(randomTexturaUno)
		actualTextura= Random.Range(0, texturas.Length);
	}
	
	// Update is called once per frame
	void Update ()
	{
			this.guiTexture.texture=texturas[actualTextura];
		
			if(intervaloTemp<intervalo)
			{
				intervaloTemp+=Time.deltaTime;
			}
			else
			{
				if(actualTextura<texturas.Length-1)
				actualTextura++;
				else
				actualTextura=0;
				
				intervaloTemp=0;
			}
	}
}
