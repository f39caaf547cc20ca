/*
 * Checks the timed and input-driven scene changes of the title, story and menu screens through the
 * host's level loading. Each test steps frames and reads Application.loadedLevelName, which stays
 * empty until a script loads a level. Two tests set the static camaraMenu.permisoPresionar first,
 * since its value carries across tests.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

// The title, story and menu flow.
public class SceneFlowTests : SceneTest
{
	[Fact]
	public void AutoloadLoadsTheFirstLevelAfterTenSeconds()
	{
		Add<autoload>("loader");
		// 9.8 s is short of the load, and 10.3 s is past it.
		Host.Run(9.8f, 0.1f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.5f, 0.1f);
		Assert.Equal("Escenario1", Application.loadedLevelName);
	}

	[Fact]
	public void AutoleerEscenarioLoadsTheMenuAfterEightSeconds()
	{
		Add<autoleerEscenario>("loader");
		Host.Run(7.8f, 0.1f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.5f, 0.1f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void SaltarHistoriaSkipsOnALiveTouchOnly()
	{
		Add<saltarHistoria>("skip");
		// Ended and Canceled touches do not skip; a Stationary touch does.
		Host.Touches(new Touch { phase = TouchPhase.Ended }, new Touch { phase = TouchPhase.Canceled });
		Host.Run(1f, 0.1f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Touches(new Touch { phase = TouchPhase.Stationary });
		Host.Frame(0.1f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void BotonSaltarScalesBlinksSkipsAndExpires()
	{
		Screen.SetResolution(1600, 960, false);
		Color on = new Color(1, 1, 1, 1), off = new Color(0, 0, 0, 0.2f);
		GUITexture button = Gui("skip", 100, 50, 200, 100);
		botonSaltar script = button.gameObject.AddComponent<botonSaltar>();
		script.colorPrendido = on;
		script.colorApagado = off;
		// On the doubled screen the inset becomes (200,100,400,200). The colour starts on, is off
		// at 2.2 s, and is on again at 4.3 s.
		Host.Frame(0.1f);
		Assert.Equal(new Rect(200, 100, 400, 200), button.pixelInset);
		AssertColor(on, button.color);
		Host.Run(2.1f, 0.1f);
		AssertColor(off, button.color);
		Host.Run(2.1f, 0.1f);
		AssertColor(on, button.color);

		// x 700 lies outside the scaled button, which spans 200 to 600. Moving to x 300 while the
		// button is held loads menu.
		Host.MouseAt(700, 150);
		Host.KeyDown(KeyCode.Mouse0);
		Host.Frame(0.1f);
		Assert.Equal("", Application.loadedLevelName);
		Host.MouseAt(300, 150);
		Host.Frame(0.1f);
		Assert.Equal("menu", Application.loadedLevelName);

		// A button with default settings removes itself between 8.0 s and 8.3 s.
		Host.Reset();
		button = Gui("skip", 0, 0, 10, 10);
		button.gameObject.AddComponent<botonSaltar>();
		Host.Run(7.9f, 0.1f);
		Assert.True(button.gameObject);
		Host.Run(0.3f, 0.1f);
		Assert.False(button.gameObject);
	}

	[Fact]
	public void PresionarAlgunbotonNeedsThePermissionToLoad()
	{
		camaraMenu.permisoPresionar = false;
		GameObject loading = new GameObject("loading");
		loading.active = false;
		presionarAlgunboton press = Add<presionarAlgunboton>("press");
		press.loading = loading;
		// Without permission, a press does nothing.
		Host.KeyDown(KeyCode.Mouse0);
		Host.Frame(0.1f);
		Assert.False(loading.active);
		Assert.Equal("", Application.loadedLevelName);

		camaraMenu.permisoPresionar = true;
		// The key is released and pressed again before the next frame, and now the loading object
		// shows and Escenario1 loads.
		Host.KeyUp(KeyCode.Mouse0);
		Host.KeyDown(KeyCode.Mouse0);
		Host.Frame(0.1f);
		Assert.True(loading.active);
		Assert.Equal("Escenario1", Application.loadedLevelName);
	}

	[Fact]
	public void EncenderlogoWaitsLightsUpAndGivesPermission()
	{
		camaraMenu.permisoPresionar = false;
		// 400x240 is half the layout, so after the 2 s wait the inset has halved to
		// (100,50,200,100).
		Screen.SetResolution(400, 240, false);
		Color dark = new Color(0, 0, 0, 0), light = new Color(1, 1, 1, 1);
		GUITexture logo = Gui("logo", 200, 100, 400, 200);
		encenderlogo script = logo.gameObject.AddComponent<encenderlogo>();
		script.colorNegro = dark;
		script.colorLuz = light;
		script.espera = 2;
		script.duration = 4;
		Host.Run(2.05f, 0.1f);
		Assert.Equal(new Rect(100, 50, 200, 100), logo.pixelInset);
		// At 4.05 s, halfway through the 4 s duration, alpha is near 0.5 and permission is still
		// off. By 6.55 s the logo is at full light and permission is granted.
		Host.Run(2f, 0.1f);
		Assert.InRange(logo.color.a, 0.4f, 0.6f);
		Assert.False(camaraMenu.permisoPresionar);
		Host.Run(2.5f, 0.1f);
		AssertColor(light, logo.color);
		Assert.True(camaraMenu.permisoPresionar);
	}
}
