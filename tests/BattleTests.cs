/*
 * These tests run the battle level: generalesArea, placed on a downward camera, spawns three
 * players units and the monsters from prefabs made by Unit. The tests then check control handover,
 * camera following, fighting, orbs, defeat and the two scripted sequences. Battle resets
 * generalesArea's statics, since spawned units and counters are kept in static fields such as
 * jugadores, monstruos and muertesPlayers that outlive a test. Each test waits about two seconds
 * for the units to appear, then drives input through Press, Click and ClickAt. Unit(id) and
 * Monster(id) read the spawned units from those static arrays.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

// The battle of generalesArea driving players units, and the two scripted sequences.
public class BattleTests : SceneTest
{
	static GameObject Prefab(string name) { return Host.Prefab(new GameObject(name)); }

	// A unit prefab as the level holds it: a 1x2x1 box, its model turning toward targets with the
	// weapon point and the sight lines in front, follower and camera marks, four key points.
	static GameObject Unit(string name, GameObject effect, GameObject projectile)
	{
		GameObject root = new GameObject(name);
		root.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		players p = root.AddComponent<players>();
		p.nombre = name;
		p.modelo = Child(root, "modelo", 0, 0, 0);
		p.modeloAnimado = Model("modeloAnimado").gameObject;
		p.modeloAnimado.transform.parent = p.modelo.transform;
		// One point serves as both weapon effect points and the running effect point.
		p.efectoEnArma = p.efectoEnArma2 = p.puntoEfectoCorrer = Child(p.modelo, "efectoEnArma", 0, 0.5f, 0.8f).transform;
		p.vistaTransform = new Transform[] { Child(p.modelo, "vista0", 0, 0.5f, 0).transform, Child(p.modelo, "vista1", 0, 0.5f, 2).transform,
			Child(p.modelo, "vista2", -0.6f, 0.5f, 2).transform, Child(p.modelo, "vista3", 0.6f, 0.5f, 2).transform };
		p.merc1poscion = Child(root, "merc1", -3, 0, -3).transform;
		p.merc2poscion = Child(root, "merc2", 3, 0, -3).transform;
		p.camaraPosicion = Child(root, "camaraPosicion", 0, 20, 0).transform;
		p.escape1 = Child(root, "escape1", -1.5f, 0, 0).transform;
		p.escape2 = Child(root, "escape2", 1.5f, 0, 0).transform;
		// The two escape points double as the first two key points.
		p.puntosClaveEnemigos = new Transform[] { p.escape1, p.escape2, Child(root, "key3", 0, 0, 1.5f).transform, Child(root, "key4", 0, 0, -1.5f).transform };
		p.apoyosTrepar = new Transform[7];
		for (int i = 0; i < 7; i++)
			p.apoyosTrepar[i] = Child(root, "apoyo" + i, i % 2, 2, 1).transform;
		p.sombra = Child(root, "sombra", 0, 0, 0);
		// The ability arrays line up by index. Ability 0 is the free effect; ability 1 is the
		// projectile at speed 20, costing 10, which is why one shot leaves mana at 90.
		p.habilidadesObjetos = new GameObject[] { effect, projectile };
		p.habilidadesVelocidad = new int[] { 0, 20 };
		p.habilidadesCoste = new int[] { 0, 10 };
		p.habilidadesIcon = Textures(2);
		p.efectoPosicionMarca = p.EfectoSonido = effect;
		return Host.Prefab(root);
	}

	// The level: ground with its top at y 1, the camera looking down with generalesArea, three
	// players, the monsters, three panels, lights and the energy orb.
	static generalesArea Battle(int monsters, bool sinintro)
	{
		// These statics persist between tests, so they are reset before the level is built.
		generalesArea.cambiarId = 0;
		generalesArea.creandoPlayers = false;
		generalesArea.posicionMerc = new Transform[3];
		Ground();
		GameObject effect = Prefab("effect");
		GameObject projectile = new GameObject("projectile");
		projectile.AddComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		projectile.AddComponent<Rigidbody>().useGravity = false;
		projectile.AddComponent<armas>().explosion = effect;
		Host.Prefab(projectile);
		GameObject energy = new GameObject("energy");
		energy.AddComponent<Collider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		// The orb's Rigidbody keeps its default gravity, unlike the projectile.
		energy.AddComponent<Rigidbody>();
		energy.AddComponent<bolasEnergia>().Sonido = effect;
		Host.Prefab(energy);

		Camera camera = MainCamera(new Vector3(0, 21, 0), new Vector3(0, 1, 0.001f));
		generalesArea area = camera.gameObject.AddComponent<generalesArea>();
		area.modelos = new GameObject[] { Unit("Capelord", effect, projectile), Unit("Cendala", effect, projectile), Unit("Soldado", effect, projectile) };
		area.modelosMonstruos = new GameObject[] { Unit("Monstruo", effect, projectile) };
		// Players start at (0,0), (-3,-3) and (3,-3) in x and z; monsters at (0,30) and (10,30).
		area.posicionesPlayers = Points(0, 0, -3, -3, 3, -3);
		area.posicionesMonstruos = Points(0, 30, 10, 30);
		area.numeroDeMonstruosCrear = monsters;
		area.panelesTemp = new GameObject[] { Gui("panel0", 0, 0, 40, 40).gameObject, Gui("panel1", 40, 0, 40, 40).gameObject, Gui("panel2", 80, 0, 40, 40).gameObject };
		area.luces = Add<Light>("luces").gameObject;
		area.spotLigh = new GameObject("spot");
		// Off at the start; the defeat test expects it switched on.
		area.spotLigh.active = false;
		area.energia = energy;
		area.sinintro = sinintro;
		return area;
	}

	static players Unit(int id) { return generalesArea.jugadores[id].GetComponent<players>(); }
	static players Monster(int id) { return generalesArea.monstruos[id].GetComponent<players>(); }

	[Fact]
	public void GeneralesAreaSpawnsSwitchesFollowsAndEndsTheBattle()
	{
		generalesArea area = Battle(2, true);
		// No unit exists at 1.9 seconds and all do by 2.1, so spawning happens near two seconds.
		Host.Run(1.9f, 0.05f);
		Assert.False(generalesArea.jugadores[0]);
		Host.Run(0.2f, 0.05f);
		Assert.Equal(new string[] { "personaje", "mercenario", "mercenario" }, new string[] { Unit(0).tipoUnidad, Unit(1).tipoUnidad, Unit(2).tipoUnidad });
		Assert.Equal("JugadorTag", generalesArea.jugadores[2].tag);
		Assert.Equal(8, generalesArea.jugadores[2].layer);
		Assert.Equal(2, Unit(2).id);
		Assert.Equal("EnemigosTag", generalesArea.monstruos[1].tag);
		Assert.Equal(9, generalesArea.monstruos[1].layer);
		// The expected id is written as 1.0 because values boxed in an object array compare equal
		// only when their types match, so id must be compared as a double.
		Assert.Equal(new object[] { 1.0, "enemigo" }, new object[] { Monster(1).id, Monster(1).tipoUnidad });
		Host.Frame(0.05f);
		Assert.Equal(generalesArea.jugadores[0].transform, area.transform.parent);

		Press(KeyCode.Tab);
		Host.Frame(0.05f);
		Assert.Equal("personaje", Unit(1).tipoUnidad);
		Assert.Equal("mercenario", Unit(0).tipoUnidad);
		Assert.True(generalesArea.cambiandoCamaras);
		// One frame after Tab the camera is still 2 to 4 from the new unit's camera point. After a
		// second it is parented to that unit and sits on the point.
		Assert.InRange(Vector3.Distance(area.transform.position, Unit(1).camaraPosicion.position), 2f, 4f);
		Host.Run(1f, 0.05f);
		Assert.Equal(generalesArea.jugadores[1].transform, area.transform.parent);
		AssertNear(Unit(1).camaraPosicion.position, area.transform.position);

		generalesArea.jugadoresActuales = 3;
		// With three current players all at 0 vida, the battle is lost. The menu level loads
		// between about 5.95 and 6.15 seconds later.
		Unit(0).vida = Unit(1).vida = Unit(2).vida = 0;
		Host.Frame(0.05f);
		Assert.True(generalesArea.gameOver);
		Assert.True(area.spotLigh.active);
		Assert.Equal(0, area.luces.light.intensity);
		Host.Run(5.9f, 0.05f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f, 0.05f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TabAsTheUnitsAppearHandsControlToTheSecond()
	{
		Battle(0, true);
		// Tab is pressed at about 1.95 seconds, before the units exist, yet control is still
		// expected to pass to unit 1, which answers the click.
		Host.Run(1.95f, 0.05f);
		Assert.False(generalesArea.jugadores[0]);
		Press(KeyCode.Tab);
		Click(new Vector3(-3, 1, 3));
		Assert.Equal("corriendo", Unit(1).estados);
	}

	[Fact]
	public void ASinglePlayerKnockedOutEndsTheBattle()
	{
		// With numeroPlayers 1, a single knocked-out unit is enough for gameOver.
		Battle(0, true).numeroPlayers = 1;
		Host.Run(2.1f, 0.05f);
		Unit(0).vida = 0;
		Host.Run(0.1f, 0.05f);
		Assert.Equal(1, generalesArea.muertesPlayers);
		Assert.True(generalesArea.gameOver);
	}

	[Fact]
	public void PlayersWalkFightWithMeleeAndPowerAndCollectOrbs()
	{
		Battle(1, true);
		Host.Run(2.1f, 0.05f);
		players hero = Unit(0), monster = Monster(0);
		// evento with espera holds the monster still, so hits on it can be measured.
		monster.evento = true;
		monster.estados = "espera";
		Click(new Vector3(5, 1, 5));
		Assert.Equal("corriendo", hero.estados);
		Host.Run(1.5f, 0.05f);
		AssertNear(new Vector3(5, 1, 5), hero.transform.position);
		Assert.Equal("espera", hero.estados);

		monster.transform.position = new Vector3(5, 1, 15);
		Press(KeyCode.Alpha2);
		Assert.Equal(1, hero.HabilidadActual);
		// Alpha2 picks ability index 1, and panel 0 shows its icon.
		Assert.Equal(hero.habilidadesIcon[1], generalesArea.paneles[0].guiTexture.texture);
		Click(new Vector3(5, 2, 15));
		Host.Run(0.4f, 0.05f);
		GameObject shot = GameObject.Find("projectile(Clone)");
		// 50.0 is a double for the same boxed comparison as id; the shot is expected to carry the
		// PoderJugadorTag tag, layer 10 and dano 50.
		Assert.Equal(new object[] { "PoderJugadorTag", 10, 50.0 }, new object[] { shot.tag, shot.layer, shot.GetComponent<armas>().dano });
		Assert.Equal(90, hero.mana);
		Host.Run(1f, 0.05f);
		Assert.False(shot);
		// The shot is gone and the monster is down from 100 to 50.
		Assert.Equal(50, monster.vida);

		Host.Run(1f, 0.05f);
		// A click at (20,20) in panel 0 picks ability 0.
		ClickAt(20, 20);
		Assert.Equal(0, hero.HabilidadActual);
		// 1.8 ahead of the hero, close enough for the melee hit checked next.
		monster.transform.position = new Vector3(5, 1, 6.8f);
		Host.Run(0.5f, 0.05f);
		int before = monster.vida;
		Click(new Vector3(5, 2, 6.8f));
		Host.Run(0.5f, 0.05f);
		// One regeneration point may come in the same half second.
		Assert.InRange(monster.vida, before - hero.fuerza, before - hero.fuerza + 1);

		// A fixed seed makes the orb count repeatable. Each orb is expected to add 10 mana, so two
		// orbs would take 50 to 70.
		Random.seed = 3;
		hero.mana = 50;
		monster.vida = 0;
		Host.Run(0.1f, 0.05f);
		Assert.False(monster.collider.enabled);
		Assert.Equal("muerte", monster.modeloAnimado.GetComponent<animacionPlayer>().estados);
		int orbs = Count("energy(Clone)");
		Assert.InRange(orbs, 1, 3);
		Host.Run(4f, 0.05f);
		Assert.False(generalesArea.monstruos[0]);
		Assert.Equal(50 + 10 * orbs, hero.mana);
	}

	// The dialog: right and left portraits, the text, and the tutorial backdrop and button that
	// autoEscalar places, the button in the screen's middle.
	static GameObject[] Dialog()
	{
		GameObject[] dialog = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			dialog[i] = Gui("dialog" + i, 0, 0, 10, 10).gameObject;
			if (i >= 3)
				dialog[i].AddComponent<autoEscalar>().siempreEscalar = true;
			// All dialog parts start hidden; the scripts show them as the story needs.
			dialog[i].active = false;
		}
		dialog[4].transform.position = new Vector3(0.5f, 0.5f, 0);
		return dialog;
	}

	static void Next(float seconds)
	{
		// The click lands away from the three panels and from the middle, where the button sits.
		ClickAt(600, 400);
		Host.Run(seconds, 0.05f);
	}

	[Fact]
	public void SecuenciaEventosWalksTalksAndWaitsForClicksAndTheButton()
	{
		secuenciaEventos story = Battle(0, false).gameObject.AddComponent<secuenciaEventos>();
		// Four points: (-3,3), (3,3), (0,5) and (0,10).
		story.posiciones = Points(-3, 3, 3, 3, 0, 5, 0, 10);
		story.guiImagenes = Dialog();
		story.portaretratos = Textures(3);
		story.guiTextos = Textures(6);
		story.habilidadIcono = new GameObject("icono");
		story.mostrarMercImagen = Gui("merc", 0, 0, 1, 1).gameObject;
		Host.Run(2.1f, 0.05f);
		Assert.True(generalesArea.activandoSecuencias);
		Assert.True(Unit(1).evento && Unit(2).evento);
		// The story starts with the units at 2.1 seconds and puts units 1 and 2 in evento.
		Assert.False(story.mostrarMercImagen.active);
		Host.Run(2f, 0.05f);
		AssertNear(story.posiciones[0].position, generalesArea.jugadores[1].transform.position);
		Assert.Equal(1, story.secuencias);
		Assert.True(story.guiImagenes[0].active && story.guiImagenes[2].active);
		Assert.Equal(story.portaretratos[0], story.guiImagenes[0].guiTexture.texture);
		Assert.Equal(story.guiTextos[0], story.guiImagenes[2].guiTexture.texture);

		// The first click hides the right portrait and moves unit 2 to the second point, reaching
		// sequence 3.
		Next(2f);
		Assert.False(story.guiImagenes[0].active);
		AssertNear(story.posiciones[1].position, generalesArea.jugadores[2].transform.position);
		Assert.Equal(3, story.secuencias);
		Assert.Equal(story.portaretratos[1], story.guiImagenes[1].guiTexture.texture);
		Next(2f);
		AssertNear(story.posiciones[2].position, generalesArea.jugadores[0].transform.position);
		Next(0.1f);
		Next(0.1f);
		Assert.Equal(9, story.secuencias);
		Assert.Equal(story.guiTextos[4], story.guiImagenes[2].guiTexture.texture);
		// The button appears, but a click away from it only advances to sequence 10; the click on
		// the middle at 856 is the one that hides it.
		Next(0.1f);
		Assert.True(story.guiImagenes[4].active);
		Next(0.1f);
		Assert.Equal(10, story.secuencias);
		ClickAt(400, 300);
		Assert.False(story.guiImagenes[4].active);
		// After the button, the leader walks to the last point, reaching sequence 12 with text 5.
		Host.Run(2f, 0.05f);
		AssertNear(story.posiciones[3].position, generalesArea.jugadores[0].transform.position);
		Assert.Equal(12, story.secuencias);
		Assert.Equal(story.guiTextos[5], story.guiImagenes[2].guiTexture.texture);
	}

	[Fact]
	public void SecuenciaEventos2StartsAtTheLaserTalksAndPushesTheMonsters()
	{
		secuenciaEventos2 story = Battle(0, false).gameObject.AddComponent<secuenciaEventos2>();
		story.posiciones = Points(0, 4, 0, 8, -6, 4, 6, 4, 0, 6, -10, 5);
		// Four monster points at z 20, spread from x -8 to 8.
		story.posicionesMonstruos = Points(-8, 20, -4, 20, 4, 20, 8, 20);
		story.guiImagenes = Dialog();
		story.portaretratos = Textures(2);
		story.guiTextos = Textures(5);
		story.laser = new Transform[] { new GameObject("laser0").transform, new GameObject("laser1").transform };
		story.laser[0].position = new Vector3(-5, 1.5f, 6);
		story.laser[1].position = new Vector3(5, 1.5f, 6);
		story.mostrarMercImagen = Portrait("Cendala").gameObject;
		story.escudoEnergia = new GameObject("escudo");
		story.escudoEnergia.active = false;
		story.sonidoGolpe = Prefab("golpe");
		Host.Run(2.2f, 0.05f);
		// Cendala's running trail is an effect, not a projectile that would block her sight.
		Unit(1).habilidadesObjetos[1] = Unit(1).habilidadesObjetos[0];
		// The story waits at sequence 1 until the leader is sent toward z 10, then raises
		// activandoSecuencias and puts the leader in evento.
		Assert.Equal(1, story.secuencias);
		Assert.True(Unit(1).evento);
		Assert.False(generalesArea.activandoSecuencias);
		Click(new Vector3(0, 1, 10));
		Host.Run(1.2f, 0.05f);
		Assert.True(generalesArea.activandoSecuencias);
		Assert.True(Unit(0).evento);
		Host.Run(7f, 0.05f);
		Assert.Equal(6, story.secuencias);
		AssertNear(new Vector3(-61.16143f, 6.74239f, -23.62763f), Camera.main.transform.position);
		Assert.Equal(story.guiTextos[0], story.guiImagenes[2].guiTexture.texture);
		Assert.True(story.guiImagenes[1].active);

		Next(0.1f);
		Assert.Equal(story.guiTextos[1], story.guiImagenes[2].guiTexture.texture);
		// This click turns on the shield, plays one golpe and places the leader at the first
		// point, at sequence 11.
		Next(2f);
		Assert.True(story.escudoEnergia.active);
		Assert.Equal(1, Count("golpe(Clone)"));
		AssertNear(story.posiciones[0].position, generalesArea.jugadores[0].transform.position);
		Assert.Equal(11, story.secuencias);
		Next(0.1f);
		AssertNear(story.posiciones[2].position, generalesArea.jugadores[1].transform.position);
		// Four monsters spawn, the last tagged EnemigosTag and not held by evento.
		Assert.Equal(4, generalesArea.numeroMonstruos);
		Assert.Equal("EnemigosTag", generalesArea.monstruos[3].tag);
		Assert.False(Monster(3).evento);
		Host.Run(7f, 0.05f);
		Assert.Equal(14, story.secuencias);
		Assert.Equal(story.guiTextos[3], story.guiImagenes[2].guiTexture.texture);

		Next(3f);
		Assert.Equal(17, story.secuencias);
		// Killing all four moves the leader to point 4 (sequence 19) and then unit 1 to point 5
		// (sequence 20).
		for (int i = 0; i < 4; i++)
			Monster(i).vida = 0;
		Host.Run(0.5f, 0.05f);
		AssertNear(story.posiciones[4].position, generalesArea.jugadores[0].transform.position);
		Assert.Equal(19, story.secuencias);
		Host.Run(1.5f, 0.05f);
		AssertNear(story.posiciones[5].position, generalesArea.jugadores[1].transform.position);
		Assert.Equal(20, story.secuencias);
	}

	[Fact]
	public void ADownedPlayerHandsOverControlAndRecoversAfterFifteenSeconds()
	{
		Battle(0, true);
		Host.Run(2.1f, 0.05f);
		generalesArea.jugadoresActuales = 3;
		// With three current players, one down gives control to unit 1 without gameOver. About 15
		// seconds later the unit is back at vidaTotal with its collider on, and muertesPlayers
		// returns to 0.
		Unit(0).vida = 0;
		Host.Run(14.5f, 0.05f);
		Assert.Equal("personaje", Unit(1).tipoUnidad);
		Assert.False(Unit(0).collider.enabled);
		Assert.Equal(1, generalesArea.muertesPlayers);
		Assert.False(generalesArea.gameOver);
		Host.Run(1f, 0.05f);
		Assert.Equal(Unit(0).vidaTotal, Unit(0).vida);
		Assert.True(Unit(0).collider.enabled);
		Assert.Equal(0, generalesArea.muertesPlayers);
	}

	[Fact]
	public void MercenariesRunToTheirPlacesBesideTheLeader()
	{
		Battle(0, true);
		Host.Run(2.1f, 0.05f);
		Click(new Vector3(0, 1, 15));
		Host.Run(1f, 0.05f);
		Assert.Equal("corriendo", Unit(1).estados);
		Host.Run(3f, 0.05f);
		// The mercenaries end on the leader's merc points, 3 back and 3 to each side of it.
		AssertNear(Unit(0).merc1poscion.position, generalesArea.jugadores[1].transform.position);
		AssertNear(Unit(0).merc2poscion.position, generalesArea.jugadores[2].transform.position);
		Assert.Equal("espera", Unit(2).estados);
	}

	[Fact]
	public void AMonsterChasesAndHitsTheNearestPlayer()
	{
		Battle(1, true);
		Host.Run(2.05f, 0.05f);
		// At (9,-6) the monster is about 6.7 from unit 2, 10.8 from unit 0 and 12.4 from unit 1,
		// so unit 2 is the one expected to be targeted and hit.
		generalesArea.monstruos[0].transform.position = new Vector3(9, 1, -6);
		Host.Run(3f, 0.05f);
		Assert.Equal(generalesArea.jugadores[2], Monster(0).targetObject);
		Assert.True(Unit(2).vida < 100);
		Assert.Equal(100, Unit(0).vida);
	}

	[Fact]
	public void CendalasClimbingMagicNeedsManaThenRunsItsStates()
	{
		Battle(1, true);
		Host.Run(2.1f, 0.05f);
		players monster = Monster(0), cendala = Unit(1);
		monster.evento = true;
		monster.estados = "espera";
		monster.vida = 1000;
		monster.transform.position = new Vector3(-3, 1, 5);
		Press(KeyCode.Tab);
		Host.Run(1f, 0.05f);
		Press(KeyCode.Alpha2);
		// Mana 5 is below the magic's cost of 10, so the click leaves Cendala in espera.
		cendala.mana = 5;
		Click(new Vector3(-3, 2, 5));
		Assert.Equal("espera", cendala.estados);
		Assert.False(monster.atrapado);

		cendala.mana = 100;
		// With enough mana the magic takes 10, traps the monster and hides the shadow; ten seconds
		// later all of that is undone.
		Click(new Vector3(-3, 2, 5));
		Host.Run(0.2f, 0.05f);
		Assert.Equal("magia2", cendala.estados);
		Assert.Equal(90, cendala.mana);
		Assert.True(monster.atrapado);
		Assert.False(cendala.sombra.active);
		Assert.Equal("personaje", Unit(0).tipoUnidad);
		Host.Run(10f, 0.05f);
		Assert.Equal("espera", cendala.estados);
		Assert.True(cendala.sombra.active);
		Assert.False(monster.atrapado);
		// Two points a second over the magic's eight and a half seconds.
		Assert.InRange(monster.vida, 980, 986);
	}
}
