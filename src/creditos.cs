/*
 * Draws a scrolling credits list inside an immediate-mode GUI window. OnGUI re-creates the window
 * on every GUI pass, and DoMyWindow stacks role and name boxes downward starting from the vertical
 * offset valor2. Update lowers valor2 by velocidad pixels per second, so the whole block scrolls
 * upward. Once valor2 passes a fixed lower bound, it is put back to 350 and the scroll starts
 * again.
 */
using UnityEngine;
using System;

[Serializable]
public class creditos : MonoBehaviour {
	public Texture aTexture;
	public double valor1 = -212.4f;
	public double valor2 = 350;
	public double valor3 = 1070.4f;
	public double valor4 = 800;

	public GUIStyle style;
	public GUIStyle style2;
	public double velocidad = 20;
	public Rect windowRect1 = new Rect(206.68f,146.8f,2000,355.4f);

	public double espacioLinea1=25;
	public double espacioLinea2 = 40;
	private String stringToEdit = "Probando /n probando /n probando";
	
	public virtual void OnGUI() {
		windowRect1 = GUI.Window(0, windowRect1, DoMyWindow, "", style);
	}
	
	// Make the contents of the window
	public virtual void DoMyWindow (int windowID) {

		// Role boxes use style2 and name boxes use style. espacioLinea1 separates a role from its
		// name, and espacioLinea2 separates one pair from the next. For example, valor2 at 350
		// puts the boxes at y 350, 375, 415, 440, 480 and so on.
		int y=(int)valor2;
		GUI.Box(new Rect((float)valor1,y,(float)valor3,(float)valor4), "Director de Proyecto",style2);
		y = (int)(y + espacioLinea1);
		GUI.Box(new Rect((float)valor1,y,(float)valor3,(float)valor4), "Mario Vidal Ortega",style);
		
		y = (int)(y + espacioLinea2);
		GUI.Box(new Rect((float)valor1,y,(float)valor3,(float)valor4), "Arte conceptual",style2);
		
		y = (int)(y + espacioLinea1);
		GUI.Box(new Rect((float)valor1,y,(float)valor3,(float)valor4), "Luis Romero",style);
		
		y = (int)(y + espacioLinea2);
		GUI.Box(new Rect((float)valor1,y,(float)valor3,(float)valor4), "Ilustraciones ",style2);
		
		y = (int)(y + espacioLinea1);
		GUI.Box(new Rect((float)valor1,y,(float)valor3,(float)valor4), "Kenji Morales Sato",style);
		
		y = (int)(y + espacioLinea2);
		GUI.Box(new Rect((float)valor1,y,(float)valor3,(float)valor4), "Programación y diseño 3D",style2);
		
		y = (int)(y + espacioLinea1);
		GUI.Box(new Rect((float)valor1,y,(float)valor3,(float)valor4), "Mario Vidal",style);
	}
	
	public virtual void Update () {
		valor2 -= velocidad*Time.deltaTime;
		if(valor2<-595.2892f)valor2=350;
	}
}
