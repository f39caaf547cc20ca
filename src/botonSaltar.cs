using UnityEngine;

[System.Serializable]
public class botonSaltar : MonoBehaviour
{
	public Color colorPrendido;
	public Color colorApagado;
	///tiempo a esperar.
	public double tiempoParpadeo=2;
	///quitar el mensaje.
	public double tiempoDuracion=8;
	
	private double tiempoParpadeoTemp=2;
	private string estado="prendido";

	// Use this for initialization
	void Start ()
	{
		tiempoParpadeoTemp=tiempoParpadeo;
		this.guiTexture.pixelInset=screenRect(this.guiTexture.pixelInset.x,this.guiTexture.pixelInset.y,this.guiTexture.pixelInset.width,this.guiTexture.pixelInset.height);
	}
	
	//cambia el tamaño de la imagen.	
	public Rect screenRect(float tx,float ty,float tw,float th)
	{	
		//obtener porcentaje en la parte de w.
		double porcentaje1=Screen.width*100/800;
		double sw=tw*porcentaje1/100;
		
		//obtener porcentaje en la parte de h.
		double porcentaje2=Screen.height*100/480;
		double sh=th*porcentaje2/100;
		
		
		
		//obtener porcentaje de en la parte de X.
		double porcentaje1X=tx*100/800;
		double x1=Screen.width*porcentaje1X/100;
		
		//obtener porcentaje en la parte de y.
		double porcentaje1Y=ty*100/480;
		double y1=Screen.height*porcentaje1Y/100;
		
		
		return new Rect((float)x1,(float)y1,(float)sw,(float)sh);
	}

	// Update is called once per frame
	void Update ()
	{
		switch(estado)
		{
			case "prendido":
			this.guiTexture.color=colorPrendido;
			tiempoParpadeoTemp-=1*Time.deltaTime;
			
			if(tiempoParpadeoTemp<0)
			{
				tiempoParpadeoTemp=tiempoParpadeo;
				estado="apagado";
			}
			break;
			
			case "apagado":
			this.guiTexture.color=colorApagado;
			tiempoParpadeoTemp-=1*Time.deltaTime;
			
			if(tiempoParpadeoTemp<0)
			{
				tiempoParpadeoTemp=tiempoParpadeo;
				estado="prendido";
			}
			break;
		}
		
		tiempoDuracion-=1*Time.deltaTime;
		if(tiempoDuracion<0)
		{
			///Destruir el boton.
			Destroy(this.gameObject);
		}
		
		//saltar menu.
		if(Input.GetKey(KeyCode.Mouse0)&&this.guiTexture.HitTest(Input.mousePosition))
		{
			Application.LoadLevel("menu");
		}
	}
}
