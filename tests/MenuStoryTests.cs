/*
 * Drives the menu, story and credits scripts through the test host's simulated frames, then checks
 * the camera tour, fades, scene loads, pause dialog, music and frame counter at timed checkpoints.
 * Each test builds objects with the SceneTest helpers and sets the script's public fields. It then
 * advances time with Host.Frame or Host.Run and asserts on the state reached. Elapsed time adds up
 * across Run calls, so each checkpoint sits at the running total, not at the last argument.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

// The menu camera, fades, credits, story texts, transitions, pause, music and frame rate.
public class MenuStoryTests : SceneTest
{
	/// <summary>
	/// Fully transparent black and opaque white, used as fade endpoints.
	/// </summary>
	static readonly Color Clear = new Color(0, 0, 0, 0), White = new Color(1, 1, 1, 1);

	[Fact]
	public void CamaraMenuLoopsItsThreeShots()
	{
		// The tour steers this camera: the assertions read its distance2 and distanceAltura after
		// the tour runs, and camaraPoint moves.
		camaraControlador control = Add<camaraControlador>("Main Camera");
		GameObject point = new GameObject("camaraPoint");
		control.target = point.transform;
		camaraMenu tour = Add<camaraMenu>("tour");
		tour.camara = control.gameObject;
		tour.camaraPoint = point;
		tour.vistasObjetivos = new Transform[] { new GameObject("v0").transform, new GameObject("v1").transform };
		tour.vistasObjetivos[1].position = new Vector3(10, 0, 0);
		tour.targetPosition = new GameObject("target").transform;
		Host.Frame(0.1f);
		// After one 0.1 s frame, the first shot has set distance 38 and height -34.1, and the
		// point stands at x 9.8, near the second view at x 10.
		Assert.Equal(38, control.distance2);
		Assert.Equal(-34.1, control.distanceAltura, 3);
		AssertNear(new Vector3(9.8f, 0, 0), point.transform.position);
		// Checkpoints fall at 10.6 s (shot 1: 221 and -48) and at 25.6 s (299 and 73). At 40.6 s
		// the index is back to 0 with distance 38, so the three shots repeat.
		Host.Run(10.5f, 0.1f);
		Assert.Equal(1, tour.animacionDeCamara);
		Assert.Equal(221, control.distance2);
		Assert.Equal(-48, control.distanceAltura);
		Host.Run(15f, 0.1f);
		Assert.Equal(299, control.distance2);
		Assert.Equal(73, control.distanceAltura);
		Host.Run(15f, 0.1f);
		Assert.Equal(0, tour.animacionDeCamara);
		Assert.Equal(38, control.distance2);
	}

	[Fact]
	public void CamaraControladorSitsBehindAndAboveTheTurnedTargetAndClamps()
	{
		camaraControlador control = Add<camaraControlador>("camera");
		control.target = new GameObject("target").transform;
		control.target.position = new Vector3(1, 2, 3);
		// Turned 90 degrees about y, the target faces +x.
		control.target.eulerAngles = new Vector3(0, 90, 0);
		control.camaraX = 1;
		control.distance2 = 10.7;
		control.distanceAltura = 5;
		Host.Frame(0.1f);
		// 10.7 comes back as 10. The asserted position and forward put the camera 10 back along x
		// and 5 above (2,2,3), one unit ahead of the target along its facing, looking straight at
		// that point.
		Assert.Equal(10, control.distance2);
		AssertNear(new Vector3(-8, 7, 3), control.transform.position);
		AssertNear(new Vector3(10, -5, 0).normalized, control.transform.forward);
		// Out-of-range distances are pulled into the span 6 to 500.
		control.distance2 = 1000;
		Host.Frame(0.1f);
		Assert.Equal(500, control.distance2);
		control.distance2 = 2;
		Host.Frame(0.1f);
		Assert.Equal(6, control.distance2);
	}

	[Fact]
	public void PrendidoYapagadoFadesInAndOutThenSpawnsOrLoads()
	{
		// The letrero clone asserted below lands at this object's position.
		new GameObject("posicion").transform.position = new Vector3(1, 2, 3);
		GameObject letrero = Host.Prefab(new GameObject("letrero"));
		prendidoYapagado fade = Gui("fade", 0, 0, 10, 10).gameObject.AddComponent<prendidoYapagado>();
		fade.colorNegro = Clear;
		fade.colorLuz = White;
		fade.duration = fade.apagadoTime = 2;
		fade.letrero = letrero;
		// A 2 s duration from clear to white gives alpha 0.5 after 1 s.
		Host.Run(1f, 0.1f);
		Assert.Equal(0.5f, fade.guiTexture.color.a, 2);
		// At 3.2 s the texture is fading back out, so alpha sits between 0.3 and 0.6.
		Host.Run(2.2f, 0.1f);
		Assert.InRange(fade.guiTexture.color.a, 0.3f, 0.6f);
		// By 4.5 s the fade object is destroyed and one letrero clone stands at (1,2,3).
		Host.Run(1.3f, 0.1f);
		Assert.False(fade.gameObject);
		AssertNear(new Vector3(1, 2, 3), GameObject.Find("letrero(Clone)").transform.position);

		fade = Gui("fade", 0, 0, 10, 10).gameObject.AddComponent<prendidoYapagado>();
		fade.duration = fade.apagadoTime = 1;
		// With terminar set, the fade ends by loading the historia level instead.
		fade.terminar = true;
		Host.Run(2.5f, 0.1f);
		Assert.Equal("historia", Application.loadedLevelName);
	}

	[Fact]
	public void EscenaFinalFadesToHalfThenLoadsTheCreditsFiveSecondsLater()
	{
		escenaFinal final = Gui("final", 0, 0, 10, 10).gameObject.AddComponent<escenaFinal>();
		final.colorApagado = new Color(0, 0, 0, 0.1f);
		final.velocidad = 0.2;
		// Alpha starts at 0.1 and rises 0.2 per second, giving 0.3 after 1 s.
		Host.Run(1f, 0.1f);
		Assert.Equal(0.3f, final.guiTexture.color.a, 2);
		Host.Run(1.5f, 0.1f);
		Assert.Equal(1, final.estados);
		// At 7 s nothing is loaded yet; by 8.5 s the credits level is.
		Host.Run(4.5f, 0.1f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(1.5f, 0.1f);
		Assert.Equal("creditos", Application.loadedLevelName);
	}

	[Fact]
	public void CreditosScrollsItsBoxesAndWrapsAround()
	{
		creditos credits = Add<creditos>("credits");
		// One quarter-second frame draws eight labels. The first two are a heading and its name,
		// and the first three are stacked at y 345, 370 and 410.
		Host.Frame(0.25f);
		Assert.Equal(8, Host.Drawn.Count);
		Assert.Equal("Director de Proyecto", Host.Drawn[0].text);
		Assert.Equal("Mario Vidal Ortega", Host.Drawn[1].text);
		Assert.Equal(new float[] { 345, 370, 410 }, new float[] { Host.Drawn[0].rect.y, Host.Drawn[1].rect.y, Host.Drawn[2].rect.y });
		// Pushing the scroll value to -595 brings the first box back to y 350, which shows the
		// wrap.
		credits.valor2 = -595;
		Host.Frame(0.25f);
		Assert.Equal(350, Host.Drawn[0].rect.y);
	}

	[Fact]
	public void TexttosHistoriaShowsEachTextWithItsMusicThenLoads()
	{
		texttosHistoria story = Add<GUIText>("story").gameObject.AddComponent<texttosHistoria>();
		story.textos = new string[] { "uno", "dos", "tres" };
		// One second of delay and interval, with half-second fades in and out.
		story.retrazo = story.intervalo = 1;
		story.predidoTime = story.apagadoTime = 0.5;
		story.musicaActiva = story.cargarMundo = true;
		story.musicas = new AudioSource[] { Add<AudioSource>("m0"), Add<AudioSource>("m1"), Add<AudioSource>("m2") };
		// At 1.5 s the first text is part way through its fade-in, and only the first track is
		// playing.
		Host.Run(1.5f, 0.1f);
		Assert.Equal("uno", story.guiText.text);
		Assert.InRange(story.guiText.material.color.a, 0.1f, 0.5f);
		Assert.True(story.musicas[0].isPlaying);
		Assert.False(story.musicas[1].isPlaying);
		// At 7 s the second text and its track are up; the third text is never checked.
		Host.Run(5.5f, 0.1f);
		Assert.Equal("dos", story.guiText.text);
		Assert.True(story.musicas[1].isPlaying);
		Assert.Equal("", Application.loadedLevelName);
		// Because cargarMundo is set, the sequence ends by loading menu, reached by 11.5 s.
		Host.Run(4.5f, 0.1f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TexttosHistoriaGUIHidesScalesAndShowsEachTexture()
	{
		// 1600x960 is twice the 800x480 layout. On the first frame the inset (100,100,200,100)
		// doubles to (200,200,400,200), and the page is hidden at alpha 0.
		Screen.SetResolution(1600, 960, false);
		GUITexture page = Gui("page", 100, 100, 200, 100);
		texttosHistoriaGUI story = page.gameObject.AddComponent<texttosHistoriaGUI>();
		story.textos = Textures(2);
		story.retrazo = story.intervalo = 1;
		story.predidoTime = story.apagadoTime = 0.5;
		Host.Frame(0.1f);
		Assert.Equal(0, page.color.a);
		Assert.Equal(new Rect(200, 200, 400, 200), page.pixelInset);
		// Same timing as the text version: texture 0 at 1.5 s and texture 1 at 7 s.
		Host.Run(1.5f, 0.1f);
		Assert.Equal(story.textos[0], page.texture);
		Host.Run(5.5f, 0.1f);
		Assert.Equal(story.textos[1], page.texture);
	}

	[Fact]
	public void TransicionesGUITexturesFadesSlidesAndHandsOver()
	{
		Screen.SetResolution(1600, 960, false);
		GameObject next = Host.Prefab(new GameObject("next"));
		transicionesGUITextures t = Gui("t", 0, 0, 10, 10).gameObject.AddComponent<transicionesGUITextures>();
		t.prendidoApagado = t.VerticalMovimeinto = t.HorizontalMovimeinto = t.cargarOtro = true;
		t.colorApagado = Clear;
		t.transparenciaPrendido = t.velocidadPrendido = 0.5;
		t.velocidadmoviendoVertical = 200;
		t.limiteMoviendoVertical = -100;
		t.limiteMoviendoHorizontal = -50;
		t.tiempoACargarOtro = 3;
		t.velocidadApagado = 1;
		t.cargaOtro = next;
		// At 1.5 s the fade-in holds near 0.5. The inset has slid to about -200 in y and -100 in
		// x, twice the set limits of -100 and -50 on this doubled screen.
		Host.Run(1.5f, 0.1f);
		Assert.InRange(t.guiTexture.color.a, 0.5f, 0.56f);
		Assert.InRange(t.guiTexture.pixelInset.y, -220, -200);
		Assert.InRange(t.guiTexture.pixelInset.x, -120, -100);
		// By 3.3 s, past tiempoACargarOtro of 3, alpha is falling toward 0.
		Host.Run(1.8f, 0.1f);
		Assert.InRange(t.guiTexture.color.a, 0f, 0.45f);
		// At 4.3 s the object is gone and one next clone exists.
		Host.Run(1f, 0.1f);
		Assert.False(t.gameObject);
		Assert.Equal(1, Count("next(Clone)"));

		t = Gui("t", 0, 0, 10, 10).gameObject.AddComponent<transicionesGUITextures>();
		t.colorPrendido = White;
		// With apagarinstantaneo, the colour stays white up to the load time, and the object is
		// removed within the following 0.2 s.
		t.cargarOtro = t.apagarinstantaneo = true;
		t.tiempoACargarOtro = 1;
		t.cargaOtro = next;
		Host.Run(1f, 0.1f);
		AssertColor(White, t.guiTexture.color);
		Host.Run(0.2f, 0.1f);
		Assert.False(t.gameObject);
		// Count renamed the first clone, so a count of 1 here means a new one.
		Assert.Equal(1, Count("next(Clone)"));

		// With no cargaOtro assigned, the object is still destroyed.
		t = Gui("t", 0, 0, 10, 10).gameObject.AddComponent<transicionesGUITextures>();
		t.cargarOtro = t.apagarinstantaneo = true;
		t.tiempoACargarOtro = 1;
		Host.Run(1.2f, 0.1f);
		Assert.False(t.gameObject);
	}

	[Fact]
	public void AnimacionBookShowsMovesPlaysAndCyclesPictures()
	{
		// Five display objects with renderers; the fifth starts hidden.
		GameObject[] shown = new GameObject[5];
		for (int i = 0; i < 5; i++)
			shown[i] = Add<Renderer>("shown" + i).gameObject;
		animacionBook book = Add<Animation>("book").gameObject.AddComponent<animacionBook>();
		book.objetoMostrar1 = shown[0]; book.objetoMostrar2 = shown[1]; book.objetoMostrar3 = shown[2];
		book.objetoMostrar4 = shown[3]; book.objetoMostrar5 = shown[4];
		book.tiempoAEsperar = 8;
		book.animar = new AnimationClip { name = "salir" };
		book.texturas = Textures(2);
		Host.Frame(0.1f);
		Assert.False(shown[4].renderer.enabled);
		// At 2.6 s the fifth display is shown while the book is still at z 0; by 4.6 s the book
		// has moved past z 0.2.
		Host.Run(2.5f, 0.1f);
		Assert.True(shown[4].renderer.enabled);
		Assert.Equal(0, book.transform.position.z);
		Host.Run(2f, 0.1f);
		Assert.True(book.transform.position.z > 0.2f);
		// At 8.6 s, after tiempoAEsperar of 8, the salir clip plays once.
		Host.Run(4f, 0.1f);
		Assert.True(book.animation.IsPlaying("salir"));
		Assert.Equal(WrapMode.Once, book.animation["salir"].wrapMode);
		// At 11.2 s the first display shows texture 0, and one second later texture 1.
		Host.Run(2.6f, 0.1f);
		Assert.Equal(book.texturas[0], shown[0].renderer.material.mainTexture);
		Host.Run(1f, 0.1f);
		Assert.Equal(book.texturas[1], shown[0].renderer.material.mainTexture);
	}

	/// <summary>
	/// Builds the pause dialog with the yes button spanning x 0 to 100 and cancel spanning 200 to
	/// 300, with all three parts hidden.
	/// </summary>
	cerrarAplicacion PauseDialog()
	{
		cerrarAplicacion quit = Add<cerrarAplicacion>("quit");
		quit.botonSi = Gui("si", 0, 0, 100, 100).gameObject;
		quit.botonCancelar = Gui("cancelar", 200, 0, 100, 100).gameObject;
		quit.pausaTitulo = new GameObject("titulo");
		quit.botonSi.active = quit.botonCancelar.active = quit.pausaTitulo.active = false;
		return quit;
	}

	[Fact]
	public void CerrarAplicacionPausesOnEscapeAndSurvivesLoads()
	{
		cerrarAplicacion quit = PauseDialog();
		// android sets the static androidSo, which is reset at the end so later tests start with
		// it false.
		quit.android = true;
		// Escape freezes time and shows the dialog; a second Escape restores timeScale 1 and hides
		// it.
		Press(KeyCode.Escape);
		Assert.True(cerrarAplicacion.androidSo);
		Assert.Equal(0, Time.timeScale);
		Assert.True(quit.botonSi.active && quit.botonCancelar.active && quit.pausaTitulo.active);
		Press(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.False(quit.botonSi.active || quit.botonCancelar.active || quit.pausaTitulo.active);
		// The quit object is still alive after a level load.
		Application.LoadLevel("otro");
		Host.Frame(0.1f);
		Assert.True(quit.gameObject);
		cerrarAplicacion.androidSo = false;
	}

	[Fact]
	public void ThePauseDialogResumesOnCancelAndQuitsOnYes()
	{
		cerrarAplicacion quit = PauseDialog();
		Press(KeyCode.Escape);
		// (250, 50) falls on the cancel button, which resumes without quitting; (50, 50) falls on
		// the yes button, which requests quit.
		Host.MouseAt(250, 50);
		Press(KeyCode.Mouse0);
		Assert.Equal(1, Time.timeScale);
		Assert.False(quit.botonCancelar.active);
		Assert.False(Host.QuitRequested);
		Press(KeyCode.Escape);
		Host.MouseAt(50, 50);
		Press(KeyCode.Mouse0);
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void MusicaAutoPlaysAtStartOrAfterItsWait()
	{
		AudioSource now = Add<AudioSource>("now");
		now.gameObject.AddComponent<musicaAuto>();
		AudioSource later = Add<AudioSource>("later");
		musicaAuto wait = later.gameObject.AddComponent<musicaAuto>();
		// The waiting source is silent at 1.5 s and playing by 2.5 s, while the default source
		// plays at once.
		wait.esperar = true;
		wait.tiempoDeEspera = 2;
		Host.Run(1.5f, 0.1f);
		Assert.True(now.isPlaying);
		Assert.False(later.isPlaying);
		Host.Run(1f, 0.1f);
		Assert.True(later.isPlaying);
	}

	[Fact]
	public void FpsShowsTheMeanFrameRateOrDisablesItself()
	{
		fps counter = Add<GUIText>("fps").gameObject.AddComponent<fps>();
		fps blind = Add<fps>("blind");
		// Thirty frames of 0.02 s give a mean of 50 per second, shown with two decimals. The
		// object without a GUIText disables its own component.
		Host.Run(0.6f, 0.02f);
		Assert.Equal("50.00", counter.guiText.text);
		Assert.False(blind.enabled);
	}
}
