using UnityEngine;

[System.Serializable]
public class VidaManaScript : MonoBehaviour
{
	public float Id;
	public int Porcentaje=1000;///100% las animaciones manejan el porcentaje en bloques de 200 son 5.
	public Texture2D[] texturas;
	public string tipo="Vida";
	
	private int PorcentajeTemp=3000;
	
	private players atributos;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		///mirar si el personaje existe y obtenerlo en la variable
		if(generalesArea.jugadores[(int)Id]!=null)
		{
			atributos=(players)generalesArea.jugadores[(int)Id].gameObject.GetComponent(typeof(players));
			
			
			if(tipo=="Vida")
			{
				Porcentaje=atributos.vida*100/atributos.vidaTotal;
			}
			else
			{
				Porcentaje=atributos.mana*100/atributos.manaTotal;
			}
			
			if(PorcentajeTemp!=Porcentaje)
			{		
				if(Porcentaje<=100&&Porcentaje>=0)
				{
					this.guiTexture.texture=texturas[Porcentaje];
					PorcentajeTemp=Porcentaje;
				}
				
				if(Porcentaje<=0)
				{
					this.guiTexture.texture=texturas[0];
				}
			}
		}
	}
}
