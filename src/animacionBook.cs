using UnityEngine;

[System.Serializable]
public class animacionBook : MonoBehaviour
{
	///a que hora va a salir.
	public double tiempoAEsperar=54;
	
	///animacion de salir.
	public AnimationClip animar;
	///animacion ataque.
	public double velocidadAnimacionAtaque=0.6f;
	
	///animacion retroceso.
	public double velocidadretroceso=0.6f;
	
	///mostrar dibujos fijos
	public Texture2D[] texturas;
	private bool detener;
	
	///objetos para poder poner textura en el material.
	public GameObject objetoMostrar1;
	public GameObject objetoMostrar2;
	public GameObject objetoMostrar3;
	public GameObject objetoMostrar4;
	public GameObject objetoMostrar5;
	
	private int actualText;
	public double velocidadCambiarImg=0.3f;
	private double velocidadCambiarImgTemp;

	// Use this for initialization
	void Start ()
	{
		objetoMostrar1.renderer.enabled=false;
		objetoMostrar2.renderer.enabled=false;
		objetoMostrar3.renderer.enabled=false;
		objetoMostrar4.renderer.enabled=false;
		objetoMostrar5.renderer.enabled=false;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		tiempoAEsperar-=1*Time.deltaTime;
		
		///prinder objetos.
		if(tiempoAEsperar<6)
		{
			objetoMostrar1.renderer.enabled=true;
			objetoMostrar2.renderer.enabled=true;
			objetoMostrar3.renderer.enabled=true;
			objetoMostrar4.renderer.enabled=true;
			objetoMostrar5.renderer.enabled=true;
		}
		
		///animacion retrocesar
		if(tiempoAEsperar<4)
		{
			this.transform.position=new Vector3(this.transform.position.x,this.transform.position.y,(float)(this.transform.position.z+velocidadretroceso*Time.deltaTime));
		}
		
		///ejecutar animacion de personaje.
		if(tiempoAEsperar<0&&detener==false)
		{
			this.animation[animar.name].wrapMode = WrapMode.Once;
			this.animation[animar.name].speed=(float)velocidadAnimacionAtaque;
			this.animation.Play(animar.name);
			
			detener=true;
		}
		
		if(tiempoAEsperar<-3)
		{
			cambiarImage();
		}

	}
	
	///cambiar imagen
	public void cambiarImage()
	{
		objetoMostrar1.renderer.material.mainTexture=texturas[actualText];
		
		if(velocidadCambiarImgTemp<velocidadCambiarImg)
		{
			velocidadCambiarImgTemp+=Time.deltaTime;
		}
		else
		{
			if(actualText<texturas.Length-1)
			{
				actualText++;
				velocidadCambiarImgTemp=0;
			}
		}
	}
}
