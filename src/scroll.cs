/*
 * Draws a GUI window of fixed width whose height grows as the tracked mana or vida stat falls,
 * with aTexture stretched inside it.
 */
using UnityEngine;

[System.Serializable]
public class scroll : MonoBehaviour {
	

	public Texture aTexture;
 
	public double valor1=10;
	public double valor2=10;
	
	public double valor3=60;
	public double valor4=60;
	
	public GUIStyle style;
 
	public double velocidad=10;
 	
	public double negroPorcentaje;
	public double total;
	
	public string tipo="mana";
	
	public double xxxxx=-45;
	public double yyy=4.15f;
	
	public Rect windowRect1;
	
	public scroll ()
	{
		windowRect1 = new Rect((float)xxxxx,(float)yyy, 114.26f, (float)negroPorcentaje);
	}
	
	public void OnGUI ()
	{
		// The instance id keeps each bar's window distinct; the rect is rebuilt each call from
		// current fields.
		windowRect1=GUI.Window(GetInstanceID(), new Rect((float)xxxxx,(float)yyy, 114.26f, (float)negroPorcentaje), DoMyWindow ,string.Empty,style);
	}
	
	public void DoMyWindow (int windowID)
	{
		if (!aTexture)
		{
			Debug.LogError("Assign a Texture in the inspector.");
			return;
		}
		
		GUI.DrawTexture (new Rect((float)valor1,(float)valor2, (float)valor3, (float)valor4), aTexture, ScaleMode.StretchToFill,true,10.0f);
	}
	
	public void Update ()
	{
		if (tipo=="mana")
		{
			// Height is 100 minus the stat, so mana 70 gives 30; a tipo other than mana or vida
			// keeps the last total.
			total =(100-cerrarAplicacion.capelordMana);	
		}
		if (tipo=="vida")
		{
			total =(100-cerrarAplicacion.capelordVida);	
		}
		negroPorcentaje = total;
	}

}
