// The host's part: builds the title level ("menu") as its scene would, from the game's own
// scripts, and runs it on the Unity stand-in for about 40 seconds, then presses the mouse.
using System;
using UnityEngine;
using UnityStandIn;

public static class Program
{
	/// <summary>
	/// Makes a root object, so the position given is its world position; Main uses these as plain
	/// markers for the camera and its shots.
	/// </summary>
	static GameObject Point(string name, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// A GUITexture with a blank placeholder texture, its inset in the 800x480 layout.
	static GUITexture Gui(string name, float x, float y, float width, float height)
	{
		GUITexture t = new GameObject(name).AddComponent<GUITexture>();
		t.texture = new Texture2D(1, 1) { name = name + " (blank)" };
		t.pixelInset = new Rect(x, y, width, height);
		return t;
	}

	public static void Main()
	{
		// Reset empties the scene, and the load requested next only takes effect at the end of the
		// following frame, where it destroys every root object not kept; Frame(0f) runs that with
		// zero elapsed time so that the objects built below survive.
		Host.Reset();
		Application.LoadLevel("menu");
		Host.Frame(0f);

		GameObject camaraPoint = Point("camaraPoint", 0, 0, 0);
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		// AddComponent runs Awake at once, before target is set; Start waits for the first frame,
		// and by then every field below is filled in.
		mainCamera.AddComponent<camaraControlador>().target = camaraPoint.transform;

		camaraMenu tour = new GameObject("camaraMenu").AddComponent<camaraMenu>();
		tour.camara = mainCamera;
		tour.camaraPoint = camaraPoint;
		tour.vistasObjetivos = new Transform[] { Point("vista0", 0, 0, 0).transform, Point("vista1", 10, 0, 40).transform };
		tour.targetPosition = Point("targetPosition", 10, 0, 20).transform;

		encenderlogo logo = Gui("logo", 200, 240, 400, 160).gameObject.AddComponent<encenderlogo>();
		logo.colorNegro = new Color(0, 0, 0, 0);
		logo.colorLuz = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		logo.guiTexture.color = logo.colorNegro;
		logo.espera = 3;
		logo.duration = 4;

		GameObject loading = Gui("loading", 300, 20, 200, 40).gameObject;
		loading.active = false;
		presionarAlgunboton press = Gui("press to start", 250, 80, 300, 60).gameObject.AddComponent<presionarAlgunboton>();
		press.loading = loading;

		Console.WriteLine("Level: " + Application.loadedLevelName);
		// Each pass steps about 30 frames of 1/30 s, one second of game time, then prints the
		// tour's state.
		for (int second = 1; second <= 40; second++)
		{
			Host.Run(1f, 1f / 30f);
			Console.WriteLine("t=" + second + "s shot " + tour.animacionDeCamara + ", camera at " + mainCamera.transform.position
				+ ", logo " + logo.guiTexture.color + ", permisoPresionar " + camaraMenu.permisoPresionar);
		}

		Console.WriteLine("Mouse0 pressed");
		// The press is in the down set for the next frame only, because Frame clears it at its
		// end, while Mouse0 stays held; a level requested in that frame is applied at its end, so
		// the line below already shows it.
		Host.KeyDown(KeyCode.Mouse0);
		Host.Frame(1f / 30f);
		Console.WriteLine("Loaded level: " + Application.loadedLevelName + ", loading object active: " + loading.active);
	}
}
