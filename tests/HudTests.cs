/*
 * Exercises the 2D GUI pieces: texture cycling, moving and scaling textures, particle bursts,
 * layout relative to the screen, HUD bars that read player stats, hover and portrait panels, and
 * timed events. Tests read and write shared statics on cerrarAplicacion, EscenarioDatos, players
 * and generalesArea. Several of them reset those statics at the end so later tests start from the
 * usual values.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

// 2D effects, HUD bars and panels, portraits, timed events.
public class HudTests : SceneTest
{
	/// <summary>
	/// The two colours are clearly different, so AssertColor can tell which of a pair was applied.
	/// </summary>
	static readonly Color One = new Color(1, 0, 0, 1), Two = new Color(0, 1, 0, 1);

	[Fact]
	public void Animacion2DCyclesItsTexturesAndWraps()
	{
		animacion2D anim = Gui("anim", 0, 0, 10, 10).gameObject.AddComponent<animacion2D>();
		anim.texturas = Textures(3);
		anim.intervalo = 1;
		anim.randomTexturaUno = false;
		Texture[] seen = new Texture[4];
		for (int i = 0; i < 4; i++)
		{
			// The samples at 0.5, 1.65, 2.8 and 3.95 s fall mid-interval, away from the switches
			// at 1, 2 and 3 s. They read textures 0, 1 and 2, then 0 again after wrapping.
			Host.Run(i == 0 ? 0.5f : 1.15f, 0.1f);
			seen[i] = anim.guiTexture.texture;
		}
		Assert.Equal(new Texture[] { anim.texturas[0], anim.texturas[1], anim.texturas[2], anim.texturas[0] }, seen);
	}

	[Fact]
	public void Movimiento2DMovesDriftsJittersCutsAndSelfDestructs()
	{
		movimiento2D right = Gui("right", 0, 0, 10, 10).gameObject.AddComponent<movimiento2D>();
		right.direccion = "derecha";
		right.velocidad = 100;
		right.direccionVariante = right.autodestruccion = true;
		right.minimoVariante = 5;
		right.maximoVariante = 6;
		right.tiempoDestruccion = 2;
		GUITexture down = Gui("down", 0, 0, 50, 40);
		movimiento2D fall = down.gameObject.AddComponent<movimiento2D>();
		fall.direccion = "abajo";
		fall.velocidad = 100;
		fall.velocidadvariante = fall.tamanoVariante = true;
		Host.Run(1f, 0.1f);
		// After 1 s at speed 100 the right mover is at x 100, and its sideways drift puts y at 5.
		Assert.Equal(100, right.guiTexture.pixelInset.x, 2);
		Assert.Equal(5, right.guiTexture.pixelInset.y, 2);
		// Falling at 100 per second with varied speed lands between 80 and 120 pixels down after 1
		// s.
		Assert.InRange(down.pixelInset.y, -120, -80);
		// Width and height shrink by the same amount, so the 50 by 40 rect keeps its 10 pixel gap.
		Assert.Equal(50 - down.pixelInset.width, 40 - down.pixelInset.height);
		Assert.InRange(down.pixelInset.width, 36, 50);
		Host.Run(1.2f, 0.1f);
		// By 2.2 s the self-destructing mover, set to 2 s, is gone while the other mover remains.
		Assert.False(right.gameObject);
		Assert.True(fall.gameObject);
	}

	[Fact]
	public void Particulas2DSpawnsLinedUpBatchesOnceOrRepeatedly()
	{
		Screen.SetResolution(1600, 960, false);
		GameObject spark = Host.Prefab(Gui("spark", 0, 0, 5, 5).gameObject);
		particulas2D once = Add<particulas2D>("once");
		once.objeto2DInstanciar = spark;
		once.numero = 3;
		once.tiempo = 1;
		once.alineado = 100;
		once.limetAlto = 50;
		once.limiteBajo = 100;
		// Nothing spawns before the 1 s delay, and three clones exist once it has passed.
		Host.Run(0.9f, 0.1f);
		Assert.Equal(0, Count("spark(Clone)"));
		Host.Run(0.3f, 0.1f);
		Assert.Equal(3, Count("spark(Clone)"));
		for (GameObject clone = GameObject.Find("counted spark(Clone)"); clone != null; clone = GameObject.Find("counted spark(Clone)"))
		{
			Assert.Equal(200, clone.guiTexture.pixelInset.x);
			Assert.InRange(clone.guiTexture.pixelInset.y, 100, 200);
			clone.name = "checked";
		}
		// Three seconds later every clone from the one-shot batch is gone.
		Host.Run(3f, 0.1f);
		Assert.Equal(0, Count("spark(Clone)"));

		// The first spawner is disabled so that only the repeating one is counted. Two clones per
		// second over 3.5 s give batches at 1, 2 and 3 s, six clones in all.
		once.enabled = false;
		particulas2D stream = Add<particulas2D>("stream");
		stream.objeto2DInstanciar = spark;
		stream.numero = 2;
		stream.tiempo = 1;
		stream.oneShot = false;
		Host.Run(3.5f, 0.1f);
		Assert.Equal(6, Count("spark(Clone)"));
	}

	[Fact]
	public void EscalarObjectGrowsShrinksOrWidens()
	{
		escalarObject grow = Add<escalarObject>("grow");
		grow.crecer = true;
		escalarObject shrink = Add<escalarObject>("shrink");
		escalarObject wide = Gui("wide", 0, 0, 10, 10).gameObject.AddComponent<escalarObject>();
		wide.objeto2D = true;
		wide.velocidad = 10;
		Host.Run(1f, 0.1f);
		// From unit scale, one second grows or shrinks each axis by 0.5. The 2D object widens from
		// 10 to 20 at speed 10 and keeps its height.
		AssertNear(new Vector3(1.5f, 1.5f, 1.5f), grow.transform.localScale);
		AssertNear(new Vector3(0.5f, 0.5f, 0.5f), shrink.transform.localScale);
		Assert.Equal(20, wide.guiTexture.pixelInset.width, 3);
		Assert.Equal(10, wide.guiTexture.pixelInset.height);
	}

	[Fact]
	public void AutoEscalarScalesAtStartAndAgainWhenAsked()
	{
		Screen.SetResolution(400, 240, false);
		autoEscalar scale = Gui("hud", 80, 48, 160, 96).gameObject.AddComponent<autoEscalar>();
		autoEscalar fixedOne = Gui("fixed", 80, 48, 160, 96).gameObject.AddComponent<autoEscalar>();
		scale.siempreEscalar = true;
		Host.Frame(0.1f);
		// At 400 by 240 the rect is halved, and at 1600 by 960 the original is doubled, so both
		// sizes are relative to 800 by 480. Only the object with siempreEscalar rescales on the
		// later call, and the other keeps its start-up size.
		Assert.Equal(new Rect(40, 24, 80, 48), scale.guiTexture.pixelInset);
		Screen.SetResolution(1600, 960, false);
		scale.posicionarTextura();
		fixedOne.posicionarTextura();
		Assert.Equal(new Rect(160, 96, 320, 192), scale.guiTexture.pixelInset);
		Assert.Equal(new Rect(40, 24, 80, 48), fixedOne.guiTexture.pixelInset);
	}

	[Fact]
	public void ScrollSizesItsWindowByManaOrLifeAndDrawsItsTexture()
	{
		cerrarAplicacion.capelordMana = 30;
		cerrarAplicacion.capelordVida = 90;
		scroll mana = Add<scroll>("mana");
		mana.aTexture = new Texture2D(1, 1);
		Host.Frame(0.1f);
		// The window height is 100 minus the stat: mana 30 gives 70, and after switching to vida,
		// life 90 gives 10.
		Assert.Equal(70, mana.windowRect1.height);
		Assert.Equal((new Rect(10, 10, 60, 60), (string)null, (Texture)mana.aTexture), Assert.Single(Host.Drawn));
		mana.tipo = "vida";
		Host.Frame(0.1f);
		Assert.Equal(10, mana.windowRect1.height);
		mana.aTexture = null;
		Host.Frame(0.1f);
		// With no texture, nothing is drawn.
		Assert.Empty(Host.Drawn);
		// Restores the shared stats to 100 for later tests.
		cerrarAplicacion.capelordMana = cerrarAplicacion.capelordVida = 100;
	}

	[Fact]
	public void CargarBarraChargesWithMotionAndClamps()
	{
		b bar = Add<b>("bar");
		Host.Frame(0.1f);
		bar.cargarBarra();
		// The value checked is the shared static cerrarAplicacion.capelordMana, so each expected
		// value builds on the calls before it.
		Assert.Equal(0, cerrarAplicacion.capelordMana);
		Host.MouseAt(340, 0);
		bar.cargarBarra();
		Assert.Equal(9, cerrarAplicacion.capelordMana);
		bar.cargarBarra();
		Assert.Equal(8, cerrarAplicacion.capelordMana);
		Host.MouseAt(391, 0);
		bar.cargarBarra();
		Host.MouseAt(340, 0);
		bar.cargarBarra();
		Assert.Equal(9, cerrarAplicacion.capelordMana, 3);
		bar.cargarBarra();
		// The platform switches to Android and acceleration is set for the remaining calls. The
		// last call expects the value to stop at 100.
		Host.Platform(RuntimePlatform.Android);
		Host.Acceleration(new Vector3(340, 340, 0));
		bar.cargarBarra();
		Assert.Equal(17, cerrarAplicacion.capelordMana);
		Host.Acceleration(new Vector3(100000, 0, 0));
		bar.cargarBarra();
		Assert.Equal(100, cerrarAplicacion.capelordMana);
	}

	[Fact]
	public void VidaManaAnimacionShowsTheFrameOnlyWhenTheIndexChanges()
	{
		VidaManaAnimacion bar = Gui("bar", 0, 0, 10, 10).gameObject.AddComponent<VidaManaAnimacion>();
		bar.texturas = Textures(3);
		Host.Frame(0.1f);
		Assert.Equal(bar.texturas[0], bar.guiTexture.texture);
		// Once cleared by hand, the texture stays null while textureActual is unchanged. Setting
		// the index to 2 then shows texture 2.
		bar.guiTexture.texture = null;
		Host.Frame(0.1f);
		Assert.Null(bar.guiTexture.texture);
		bar.textureActual = 2;
		Host.Frame(0.1f);
		Assert.Equal(bar.texturas[2], bar.guiTexture.texture);
	}

	[Fact]
	public void VidaManaScriptShowsThePlayersLifeOrManaPercent()
	{
		players unit = Add<players>("unit");
		generalesArea.jugadores = new GameObject[] { unit.gameObject };
		VidaManaScript life = Gui("life", 0, 0, 10, 10).gameObject.AddComponent<VidaManaScript>();
		VidaManaScript mana = Gui("mana", 0, 0, 10, 10).gameObject.AddComponent<VidaManaScript>();
		// The 101 textures give one for each percent from 0 to 100.
		life.texturas = mana.texturas = Textures(101);
		mana.tipo = "Mana";
		Host.Frame(0.1f);
		unit.vida = 40;
		unit.mana = 150;
		unit.manaTotal = 200;
		// Life 40 picks texture 40 and mana 150 of 200 picks texture 75. Life -5 then picks
		// texture 0, not a negative index.
		Host.Frame(0.1f);
		Assert.Equal(life.texturas[40], life.guiTexture.texture);
		Assert.Equal(mana.texturas[75], mana.guiTexture.texture);
		unit.vida = -5;
		Host.Frame(0.1f);
		Assert.Equal(life.texturas[0], life.guiTexture.texture);
	}

	[Fact]
	public void PressGUIFollowsThePlayersPanelFlag()
	{
		pressGUI panel = Gui("panel", 0, 0, 10, 10).gameObject.AddComponent<pressGUI>();
		panel.color1 = One;
		panel.color2 = Two;
		// The static flag on players selects color2 when set and color1 when clear.
		players.ensimaDePaneles = true;
		Host.Frame(0.1f);
		AssertColor(Two, panel.guiTexture.color);
		players.ensimaDePaneles = false;
		Host.Frame(0.1f);
		AssertColor(One, panel.guiTexture.color);
	}

	[Fact]
	public void PresionandoGUITintsItsAbilityAndRaisesTheHoverFlagExceptOnAndroid()
	{
		EscenarioDatos.ensimaDePaneles = false;
		cerrarAplicacion.androidSo = false;
		presionandoGUI panel = Gui("panel", 0, 0, 100, 100).gameObject.AddComponent<presionandoGUI>();
		panel.color1 = One;
		panel.color2 = Two;
		panel.tipo = 2;
		EscenarioDatos.tipoDehabilidad = 2;
		// With the mouse inside the 100 by 100 panel and a matching ability, the panel shows
		// color2 and the flag is raised. Outside, with another ability, it shows color1 and the
		// flag is cleared.
		Host.MouseAt(50, 50);
		Host.Frame(0.1f);
		AssertColor(Two, panel.guiTexture.color);
		Assert.True(EscenarioDatos.ensimaDePaneles);
		EscenarioDatos.tipoDehabilidad = 1;
		Host.MouseAt(500, 50);
		Host.Frame(0.1f);
		AssertColor(One, panel.guiTexture.color);
		Assert.False(EscenarioDatos.ensimaDePaneles);

		// With androidSo set, the flag is left alone: hovering does not raise it, and a flag set
		// by hand survives moving off the panel.
		cerrarAplicacion.androidSo = true;
		Host.MouseAt(50, 50);
		Host.Frame(0.1f);
		Assert.False(EscenarioDatos.ensimaDePaneles);
		EscenarioDatos.ensimaDePaneles = true;
		Host.MouseAt(500, 50);
		Host.Frame(0.1f);
		Assert.True(EscenarioDatos.ensimaDePaneles);
		cerrarAplicacion.androidSo = false;
	}

	[Fact]
	public void ApagarRetratoShowsThePortraitAndSelectsItsCharacterOnAClick()
	{
		generalesArea area = Add<generalesArea>("Main Camera");
		// The area component is disabled, so the statics set below are what the portrait sees.
		area.enabled = false;
		area.numeroPlayers = 2;
		players[] units = { Add<players>("Capelord"), Add<players>("Cendala") };
		foreach (players unit in units)
			unit.habilidadesIcon = Textures(2);
		generalesArea.jugadores = new GameObject[] { units[0].gameObject, units[1].gameObject };
		generalesArea.paneles = new GameObject[] { Gui("panel", 0, 0, 10, 10).gameObject };
		generalesArea.activandoSecuencias = generalesArea.cambiandoCamaras = false;
		generalesArea.cambiarJugadores = true;
		generalesArea.Seleccionado = "Player";
		apagarRetrato portrait = Portrait("Cendala");
		portrait.activo = true;
		portrait.colorPrendido = One;
		portrait.colorApagado = Two;
		Host.Frame(0.1f);
		Assert.Equal(portrait.textura, portrait.guiTexture.texture);
		Assert.True(portrait.borde.active && portrait.mana.active && portrait.vida.active);
		// Before the click the portrait shows colorApagado, and after it the portrait shows
		// colorPrendido.
		AssertColor(Two, portrait.guiTexture.color);
		Host.MouseAt(120, 120);
		Host.KeyDown(KeyCode.Mouse0);
		Host.Frame(0.1f);
		Assert.Equal("Cendala", generalesArea.Seleccionado);
		Assert.Equal("personaje", units[1].tipoUnidad);
		// cambiarId is 1, which is Cendala's index in jugadores.
		Assert.Equal(1, generalesArea.cambiarId);
		AssertColor(One, portrait.guiTexture.color);
		generalesArea.activandoSecuencias = true;
		Host.Frame(0.1f);
		// While a sequence runs, the portrait clears its texture and hides its border.
		Assert.Null(portrait.guiTexture.texture);
		Assert.False(portrait.borde.active);
		generalesArea.activandoSecuencias = false;
	}

	[Fact]
	public void ActivarEventoAndAutodestruirActAfterTheirTime()
	{
		GameObject hidden = new GameObject("hidden");
		hidden.active = false;
		activarEvento later = Add<activarEvento>("event");
		later.activarEvent = hidden;
		later.tiempo = 2;
		autodestruir gone = Add<autodestruir>("gone");
		Host.Run(1.9f, 0.1f);
		Assert.False(hidden.active);
		Assert.True(gone.gameObject);
		// Neither component has acted by 1.9 s. By 2.2 s the hidden object is active and the
		// autodestruir object, left at its default time, is gone.
		Host.Run(0.3f, 0.1f);
		Assert.True(hidden.active);
		Assert.False(gone.gameObject);
	}
}
