using UnityEngine;

[System.Serializable]
public class autoEscalar : MonoBehaviour
{
	public bool siempreEscalar;
	public Rect medidas;
	
	
	
	//int porcentaje de cambio al hacer resize.
	private double porcentaje1;
	///width final en porcentaje.
	private double sw;
	private double porcentaje2;
	///height final en porcentaje.
	private double sh;

	private double porcentaje1X;
	///la x final en porcentaje.
	private double x1;
	private double porcentaje1Y;
	///la Y final en porcentaje.
	private double y1;

	// Use this for initialization
	void Start ()
	{
		medidas=this.guiTexture.pixelInset;
		
		this.guiTexture.pixelInset=screenRect(this.guiTexture.pixelInset.x,this.guiTexture.pixelInset.y,this.guiTexture.pixelInset.width,this.guiTexture.pixelInset.height);

	}
	
	//activar el tamaño con clase de afuera.
	public void posicionarTextura()
	{
		if(siempreEscalar==true)
		this.guiTexture.pixelInset=screenRect(medidas.x,medidas.y,medidas.width,medidas.height);
	}

	//cambia el tamaño de la imagen.	
	public Rect screenRect(float tx,float ty,float tw,float th)
	{	
		//obtener porcentaje en la parte de w.
		porcentaje1=Screen.width*100/800;
		sw=tw*porcentaje1/100;
		
		//obtener porcentaje en la parte de h.
		porcentaje2=Screen.height*100/480;
		sh=th*porcentaje2/100;
		
		
		
		//obtener porcentaje de en la parte de X.
		porcentaje1X=tx*100/800;
		x1=Screen.width*porcentaje1X/100;
		
		//obtener porcentaje en la parte de y.
		porcentaje1Y=ty*100/480;
		y1=Screen.height*porcentaje1Y/100;
		
		
		return new Rect((float)x1,(float)y1,(float)sw,(float)sh);
	}

}
