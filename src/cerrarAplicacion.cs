/*
 * Quit-confirmation pause that lasts across scenes. Escape sets timeScale to 0 and shows the yes
 * button, the cancel button and the title. While it waits for an answer, clicking yes quits the
 * game, and clicking cancel or pressing Escape hides them and resumes. pauseadoONo sets timeScale
 * to 0 again every frame while paused.
 */
using UnityEngine;

[System.Serializable]
public class cerrarAplicacion : MonoBehaviour
{
      public bool android;
	public static bool androidSo;
    public static bool JuegoPausado;
      public int contandoEscapes;
	public GameObject botonSi;
	public GameObject botonCancelar;
	public GameObject pausaTitulo;
	public bool esperandoRespuesta;
	bool pauseadoo;
    public cerrarAplicacion()
    {
    }
	public static double capelordVida = 100;
	public static double capelordMana = 100;
    public virtual void Start()
    {
		// Keeps this object through scene loads and copies the Inspector flag into the static
		// androidSo.
		DontDestroyOnLoad(transform.gameObject);
		androidSo = android;
    }
    public virtual void Update()
    {

		pauseadoONo ();
			if(esperandoRespuesta){
					// A click counts when the mouse button is released while the pointer is over
					// the button's GUITexture.
					if(botonSi.guiTexture.HitTest(Input.mousePosition)&& Input.GetKeyUp(KeyCode.Mouse0)){
							Application.Quit();
							Debug.Log("Quit");}
					if(botonCancelar.guiTexture.HitTest(Input.mousePosition)&& Input.GetKeyUp(KeyCode.Mouse0)){
							botonSi.active = false;
							botonCancelar.active = false; 
							pausaTitulo.active = false;
							Time.timeScale = 1;
							esperandoRespuesta = false;
							pauseadoo = false;
					}
				// This Escape check runs after the click checks in the same frame, so Escape also
				// closes the prompt.
				if(Input.GetKeyDown(KeyCode.Escape)){
					botonSi.active = false;
					Time.timeScale = 1;
					pauseadoo = false;
					botonCancelar.active = false; 
					pausaTitulo.active = false;
					esperandoRespuesta = false;
						}
			}else{
					if(Input.GetKeyDown(KeyCode.Escape)){
						botonSi.active = true;
						Time.timeScale = 0;
						pauseadoo = true;
						botonCancelar.active = true;
						pausaTitulo.active = true;
						esperandoRespuesta = true;
					}
				}
		}

   public virtual void pauseadoONo(){
		if(pauseadoo)Time.timeScale = 0;
   	}	
    public virtual void Main()
    {
    }
}
