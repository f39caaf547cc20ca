/*
 * On a left mouse press, only while time runs at normal speed and camaraMenu.permisoPresionar is
 * set, shows the loading object and loads scene escenarioLoad.
 */
using UnityEngine;

[System.Serializable]
public class presionarAlgunboton : MonoBehaviour {
	
	public string escenarioLoad="Escenario1";
	
	public double fingerCount=0;
	
	public GameObject loading;
	
	public void Start ()
	{
	}
	
	public void Update ()
	{
		mousePresionando();
	}
	
	public void mousePresionando ()
	{
		if (
			(((Input.GetKeyDown(KeyCode.Mouse0)==true)))
			&&
			(Time.timeScale==1)
			&&
			camaraMenu.permisoPresionar
			)
		{
			loading.active=true;
			Application.LoadLevel(escenarioLoad);
		}
	}
}
