/*
 * Fades this object's GUITexture from colorNegro to colorLuz over duration seconds and back over
 * apagadoTime. It then loads scene escenario if terminar is set; otherwise it spawns letrero at
 * the object named posicion and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class prendidoYapagado : MonoBehaviour {
	
	public Color colorNegro = new Color(0.2f, 0.3f, 0.4f, 0.5f);
	public Color colorLuz	= new Color(0.2f, 0.3f, 0.4f, 0.5f);
	
	public double duration=10;
	public double apagadoTime=10;
	
	public Transform posicion;
	public GameObject letrero;
	
	public bool terminar;
	public string escenario="historia";
	
	
	double tempTime1;
	string estados= "encendiendo";
	double t;
	
	public void Start ()
	{
		// Replaces the inspector value with the object named posicion; fails if none exists.
		GameObject posicionObject = GameObject.Find("posicion");
		posicion = posicionObject.transform;
	}
	
	public void Update ()
	{
		string estadoActual =estados;
		if (estadoActual == "encendiendo")
		{
			tempTime1 += 1*Time.deltaTime;
			// MoveTowards caps elapsed time at duration, keeping t in 0 to 1; duration 10 after 4
			// s gives 0.4.
			t = Mathf.MoveTowards(0, (float)duration, (float)tempTime1)/duration;
			guiTexture.color = Color.Lerp(colorNegro, colorLuz, (float)t);
			if (!(tempTime1 <= duration))
			{
				// Reset so the fade-out starts from zero.
				tempTime1 =0.0f;
				estados = "apagando";
			}
			
		}
		else if (estadoActual == "apagando")
		{
			tempTime1 += 1*Time.deltaTime;
			t = Mathf.MoveTowards(0, (float)apagadoTime, (float)tempTime1)/apagadoTime;
			guiTexture.color = Color.Lerp(colorLuz, colorNegro, (float)t);
			if (!(tempTime1 <= apagadoTime))
			{
				tempTime1 =0.0f;
				if (terminar)
				{
					estados = "leerEscenario";
				}
				else
				{
					estados = "leerOtroGUI";
				}
			}
			
			
		}
		else if (estadoActual == "leerOtroGUI")
		{
			Instantiate(letrero,posicion.position,posicion.rotation);
			Destroy(gameObject);
		}
		else if (estadoActual == "leerEscenario")
		{
			
			Application.LoadLevel(escenario);
		}
	}
	
	
}
