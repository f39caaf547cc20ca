/*
 * A clickable portrait for one character. While activo is set and no sequence runs, it shows its
 * texture along with the border, mana and vida objects. A click, when player switching is allowed,
 * reorders the mercs through the main camera's generalesArea and records this id as Seleccionado.
 */
using UnityEngine;

[System.Serializable]
public class apagarRetrato : MonoBehaviour
{
	///mirar que personaje.
	public string id="Player";
	
	public Texture2D textura;
	///texturas objetos
	public GameObject borde;
	public GameObject mana;
	public GameObject vida;
	public bool activo;
	
	public Color colorPrendido;
	public Color colorApagado;
	
	/// <summary>
	/// Never assigned, so passing it clears the portrait texture.
	/// </summary>
	private Texture2D textureNull;
	GameObject MainCamera;
	generalesArea obtenerfunciones;
	// Use this for initialization
	
	void Start ()
	{
		apagarTodo(false,textureNull);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(activo==true)
		{
			if(generalesArea.activandoSecuencias==true)
			{
				apagarTodo(false,textureNull);
			}
			else
			{
				apagarTodo(true,textura);
			}
			
			//seleccionar el personaje al darle click.
			if(generalesArea.cambiandoCamaras==false&&this.guiTexture.HitTest(Input.mousePosition)&&
			Input.GetKeyDown(KeyCode.Mouse0)&&generalesArea.cambiarJugadores==true)
			{
			    // Set first so the click test fails on later frames while it stays true.
			    generalesArea.cambiandoCamaras=true;
				//asignar funciones scripts.
				MainCamera=GameObject.Find("Main Camera");
				obtenerfunciones=(generalesArea)MainCamera.gameObject.GetComponent(typeof(generalesArea));
				
				// "Player" passes 0,1,2; any other id passes 1,0,2.
				if(id=="Player")
				{
					obtenerfunciones.ponerOrdenMerc(0,1,2);	
				}
				else
				{
					obtenerfunciones.ponerOrdenMerc(1,0,2);
				}
				
				generalesArea.Seleccionado=id;
			}
			
			// Runs every active frame, so the tint follows Seleccionado whenever it changes.
			prenderRostro();
		}
		else
		{
			apagarTodo(false,textureNull);
		}
	}
	
	
	public void prenderRostro()
	{
		///comprobar cual esta seleccionado.
		if(generalesArea.Seleccionado==id)
		{
			this.guiTexture.color=colorPrendido;
		}
		else
		{
			this.guiTexture.color=colorApagado;
		}
	}
	
	///Apagar gui.
	public void apagarTodo(bool activo,Texture2D textura)
	{
		// The activo parameter hides the field of the same name.
		this.guiTexture.texture=textura;
		borde.guiTexture.gameObject.active=activo;
		mana.guiTexture.gameObject.active=activo;
		vida.guiTexture.gameObject.active=activo;
	}
}
