/*
 * These tests check the area scripts by building each scene from prefabs made by small factories.
 * Area wires those prefabs into an EscenarioDatos component, and the single-hero tests use Hero,
 * Add and Child instead. A test then feeds input through Click, Press, Touches, MouseAt or KeyDown
 * and advances time with Host.Run or Host.Frame before asserting positions, states, counts and
 * static fields. Static fields on EscenarioDatos, cerrarAplicacion and clickMovePosition carry
 * over from one test to the next. So each test sets the ones it reads first, and several put
 * androidSo, capelordVida or tipoDehabilidad back at the end.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

// The area of EscenarioDatos with playersFunctions characters and enemigosIA
// monsters, and the single hero of clickMovePosition and clickMoveRotation.
public class AreaTests : SceneTest
{
	/// <summary>
	/// A 0.2-wide box with a Rigidbody that ignores gravity. It serves as every projectile here
	/// (poder1, spit, fireball, magic, arrow), and the counts by name below rely on the name given.
	/// </summary>
	static GameObject Bolt(string name)
	{
		GameObject bolt = new GameObject(name);
		bolt.AddComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		bolt.AddComponent<Rigidbody>().useGravity = false;
		return Host.Prefab(bolt);
	}

	// A character prefab: a 1x2x1 box on the players' layer, its model with the sight lines and
	// the power point in front.
	static GameObject Character(string name, GameObject bolt, GameObject effect)
	{
		GameObject root = new GameObject(name);
		root.tag = "JugadorTag";
		root.layer = 8;
		root.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		playersFunctions p = root.AddComponent<playersFunctions>();
		p.modelo = Child(root, "modelo", 0, 0, 0);
		p.modeloAnimado = Model("modeloAnimado").gameObject;
		p.modeloAnimado.transform.parent = p.modelo.transform;
		p.vistaPosicinoIni = Child(p.modelo, "ini", 0, 0.5f, 0).transform;
		p.vistaPosicinoFin1 = Child(p.modelo, "fin1", 0, 0.5f, 2).transform;
		// The two outer sight ends sit 0.6 to each side, 2 ahead, so the three lines fan a little
		// wider than the 1-wide box.
		p.vistaPosicinoFin2 = Child(p.modelo, "fin2", -0.6f, 0.5f, 2).transform;
		p.vistaPosicinoFin3 = Child(p.modelo, "fin3", 0.6f, 0.5f, 2).transform;
		p.posicionPoder = Child(p.modelo, "poder", 0, 0.5f, 0.8f).transform;
		p.efectoEnArma = p.posicionPoder.gameObject;
		// One shared prefab fills all these slots, so no test tells them apart.
		p.efectoAtaque = p.efectoAtaque2 = p.sonidoAtaque = p.efectoPosicionMarca = p.poder3 = effect;
		p.poder1 = bolt;
		return Host.Prefab(root);
	}

	/// <summary>
	/// Unlike Character, no layer is set; the monster shoots the prefab passed in as poder1.
	/// </summary>
	static GameObject Monster(GameObject spit)
	{
		GameObject root = new GameObject("monster");
		root.tag = "EnemigosTag";
		root.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		enemigosIA ai = root.AddComponent<enemigosIA>();
		ai.modelo = Model("modelo").gameObject;
		ai.modelo.transform.parent = root.transform;
		ai.posicionPoder = Child(root, "poder", 0, 0.5f, 0.8f).transform;
		ai.poder1 = spit;
		return Host.Prefab(root);
	}

	// The area: ground, the camera looking down, the companions' marks, the three ability panels,
	// the mana bar and EscenarioDatos with three characters and the monsters at the points given.
	static EscenarioDatos Area(params float[] monsterXZ)
	{
		// Reset first because these statics keep the values an earlier test left.
		EscenarioDatos.ensimaDePaneles = cerrarAplicacion.androidSo = false;
		EscenarioDatos.tipoDehabilidad = 1;
		// The pointer starts away from the three panels, which span x 0 to 120 and y 0 to 40.
		Host.MouseAt(400, 300);
		Ground();
		Camera camera = MainCamera(new Vector3(0, 21, 0), new Vector3(0, 1, 0.001f));
		// Points returns the marker for (-3,-3) first, and the second marker is found by its name
		// point1. Test 1 expects Luna at the first and Sol near the second.
		Points(-3, -3, 3, -3)[0].name = "companero1";
		GameObject.Find("point1").name = "companero2";
		GameObject effect = Host.Prefab(new GameObject("effect")), bolt = Bolt("bolt");
		EscenarioDatos area = Add<EscenarioDatos>("area");
		area.personajesModelos = new GameObject[] { Character("Capelord", bolt, effect), Character("Luna", bolt, effect), Character("Sol", bolt, effect) };
		area.personajePosicion = Points(0, 0)[0];
		area.monstruoModelo1 = Monster(Bolt("spit"));
		// Values are read in x,z pairs: Area(0, 40, 20, -6) places two monsters, at (0,40) and
		// (20,-6).
		area.poscionesMonstruo1 = Points(monsterXZ);
		area.camara = camera.gameObject;
		VidaManaAnimacion bar = Gui("mana", 0, 400, 100, 20).gameObject.AddComponent<VidaManaAnimacion>();
		// With 21 textures, the first test expects texture 0 at the starting Mana and texture 10
		// at Mana 50.
		bar.texturas = Textures(21);
		area.mana = bar.gameObject;
		string[] panels = { "GUIMagia1", "GUIMagia2", "GUIrecoverMagia" };
		GameObject[] gui = new GameObject[3];
		for (int i = 0; i < 3; i++)
			(gui[i] = Gui(panels[i], 40 * i, 0, 40, 40).gameObject).AddComponent<presionandoGUI>().tipo = i + 1;
		area.Gui1 = gui[0];
		area.Gui2 = gui[1];
		area.Gui3 = gui[2];
		return area;
	}

	/// <summary>
	/// Copies made from prefabs carry the "(Clone)" suffix, so Find looks characters up by that
	/// name.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name + "(Clone)"); }
	static playersFunctions Leader { get { return Find("Capelord").GetComponent<playersFunctions>(); } }

	/// <summary>
	/// Renaming the object found lets the next search for the same name reach a different one.
	/// </summary>
	static GameObject Nth(string name, string rename)
	{
		GameObject g = GameObject.Find(name);
		g.name = rename;
		return g;
	}

	[Fact]
	public void EscenarioDatosSpawnsTheCastAndAssignsTargetsAndTheManaBar()
	{
		EscenarioDatos area = Area(0, 40, 20, -6);
		Host.Run(0.1f, 0.05f);
		Assert.Equal(Find("Capelord").transform, area.camara.transform.parent);
		AssertNear(new Vector3(-3, 1, -3), Find("Luna").transform.position);
		// Sol is only checked within 0.5 because by then it is chasing the near monster.
		Assert.InRange(Vector3.Distance(new Vector3(3, 1, -3), Find("Sol").transform.position), 0f, 0.5f);
		enemigosIA far = Nth("monster(Clone)", "far").GetComponent<enemigosIA>(), near = Nth("monster(Clone)", "near").GetComponent<enemigosIA>();
		// Each monster is expected to target the nearest character. The one at (0,40) is 40 from
		// Capelord and about 43.1 from Luna and Sol. The one at (20,-6) is about 17.3 from Sol,
		// 20.9 from Capelord and 23.2 from Luna.
		Assert.Equal(Find("Capelord"), far.targetObject);
		Assert.Equal(Find("Sol"), near.targetObject);
		playersFunctions sol = Find("Sol").GetComponent<playersFunctions>();
		Assert.Equal("persiguiendoObjetivo", sol.estados);
		Assert.Equal(near.gameObject, sol.target);
		Assert.Equal("enPosicion", Find("Luna").GetComponent<playersFunctions>().estados);
		Assert.Equal(area.mana.GetComponent<VidaManaAnimacion>().texturas[0], area.mana.guiTexture.texture);
		Leader.Mana = 50;
		Host.Run(0.1f, 0.05f);
		Assert.Equal(area.mana.GetComponent<VidaManaAnimacion>().texturas[10], area.mana.guiTexture.texture);
	}

	[Fact]
	public void EscenarioDatosTakesTheAbilityFromAPanelTouchOnAndroid()
	{
		Area(0, 60);
		cerrarAplicacion.androidSo = true;
		// The touch falls in the second panel, so tipoDehabilidad becomes 2 and the leader does
		// not walk to it.
		Host.Touches(new Touch { phase = TouchPhase.Began, position = new Vector2(60, 20) });
		Host.Frame(0.05f);
		Assert.Equal(2, EscenarioDatos.tipoDehabilidad);
		Assert.True(EscenarioDatos.ensimaDePaneles);
		AssertNear(new Vector3(0, 1, 0), Leader.transform.position);
		// With no touches, the test expects the ability to read 100 and ensimaDePaneles to clear.
		Host.Touches();
		Host.Frame(0.05f);
		Assert.Equal(100, EscenarioDatos.tipoDehabilidad);
		Assert.False(EscenarioDatos.ensimaDePaneles);
		cerrarAplicacion.androidSo = false;
	}

	[Fact]
	public void PlayersFunctionsWalksChasesHitsCastsAndRegenerates()
	{
		Area(0, 60);
		Host.Run(0.1f, 0.05f);
		playersFunctions hero = Leader;
		Click(new Vector3(5, 1, 5));
		Assert.Equal("alejado", hero.estados);
		// The target is about 7.07 away, so 1.5 seconds is enough only if the hero walks at least
		// about 4.7 units a second.
		Host.Run(1.5f, 0.05f);
		AssertNear(new Vector3(5, 1, 5), hero.transform.position);
		Assert.Equal("enPosicion", hero.estados);

		enemigosIA monster = GameObject.Find("monster(Clone)").GetComponent<enemigosIA>();
		// The monster is moved 5 ahead of the hero and given 200 Vida so one second of hits can be
		// measured: 200 to 150.
		monster.transform.position = new Vector3(5, 1, 10);
		monster.Vida = 200;
		Click(new Vector3(5, 2, 10));
		Assert.Equal("persiguiendoObjetivo", hero.estados);
		Host.Run(1f, 0.05f);
		Assert.Equal(150, monster.Vida);

		Host.Run(2f, 0.05f);
		// poder2 is set after the spawn because the character prefab leaves it empty.
		hero.poder2 = Bolt("fireball");
		Press(KeyCode.Alpha2);
		Assert.Equal(2, EscenarioDatos.tipoDehabilidad);
		Click(new Vector3(10, 1, 5), KeyCode.Mouse1);
		Host.Run(0.3f, 0.05f);
		Assert.Equal(1, Count("fireball(Clone)"));
		// One fireball takes Mana from 100 to 95; five seconds later it is back at 100.
		Assert.Equal(95, hero.Mana);
		Host.Run(5f, 0.05f);
		Assert.Equal(100, hero.Mana);

		// Ability 3 fires nothing and raises Mana by 5 at once, 50 to 55.
		hero.Mana = 50;
		Press(KeyCode.Alpha3);
		Click(new Vector3(10, 1, 5), KeyCode.Mouse1);
		Assert.Equal(55, hero.Mana);
		Assert.Equal(0, Count("bolt(Clone)"));

		playersFunctions luna = Find("Luna").GetComponent<playersFunctions>();
		// Luna is put 10 away from her mark and is expected back within 1 of it, in enPosicion.
		luna.transform.position = new Vector3(-3, 1, 7);
		Host.Run(2f, 0.05f);
		Assert.InRange(Vector3.Distance(new Vector3(-3, 1, -3), luna.transform.position), 0f, 1f);
		Assert.Equal("enPosicion", luna.estados);
	}

	[Fact]
	public void EnemigosIAIdlesWalksInFiresBacksOffAndDies()
	{
		GameObject target = new GameObject("target");
		target.transform.position = new Vector3(0, 1, 0);
		// The monster starts 30 from its target, far enough that it stays put in Standbye.
		enemigosIA monster = ((GameObject)Object.Instantiate(Monster(Bolt("spit")), new Vector3(0, 1, 30), Quaternion.identity)).GetComponent<enemigosIA>();
		monster.targetObject = target;
		animacionPlayer model = monster.modelo.GetComponent<animacionPlayer>();
		Host.Run(1f, 0.05f);
		Assert.Equal(30, monster.transform.position.z);
		Assert.Equal("Standbye", model.estados);
		monster.transform.position = new Vector3(0, 1, 20);
		Host.Run(1f, 0.05f);
		Assert.Equal("Run", model.estados);
		// At 20 away it runs, yet after one second it has only covered 0.2.
		Assert.Equal(19.8f, monster.transform.position.z, 2);

		monster.transform.position = new Vector3(0, 1, 10);
		Host.Run(0.5f, 0.05f);
		Assert.Equal("Atack1", model.estados);
		Host.Run(0.25f, 0.05f);
		// At 10 away it attacks, and its spit is expected to fly at (0,3,-15), toward the target
		// at lower z.
		AssertNear(new Vector3(0, 3, -15), GameObject.Find("spit(Clone)").rigidbody.velocity);
		// With the target 0.5 from the monster, it is expected to back off to about z 10.5.
		target.transform.position = new Vector3(0, 1, 9.5f);
		Host.Run(1.5f, 0.05f);
		Assert.InRange(monster.transform.position.z, 10.4f, 10.6f);

		monster.Vida = 0;
		Host.Frame(0.05f);
		Assert.False(monster.collider.enabled);
		Assert.Equal("muerte", model.estados);
		// After Vida reaches 0 the object is still there at about 2.95 seconds and gone by about
		// 3.15, so it is removed about 3 seconds after death.
		Host.Run(2.9f, 0.05f);
		Assert.True(monster.gameObject);
		Host.Run(0.2f, 0.05f);
		Assert.False(monster.gameObject);
	}

	[Fact]
	public void ClickMovePositionWalksUnlessWalledCastsAndRegeneratesLife()
	{
		// The hero's Vida and Mana live in cerrarAplicacion's statics, so they are set before the
		// hero exists.
		cerrarAplicacion.capelordVida = 80;
		cerrarAplicacion.capelordMana = 100;
		clickMovePosition hero = Hero<clickMovePosition>();
		GameObject effect = Host.Prefab(new GameObject("effect"));
		hero.efectoGolpe = hero.animacionMagia = effect;
		hero.poder1 = Bolt("magic");
		hero.poder2 = Bolt("arrow");
		hero.posicionPoder = hero.posicionAtaque = Child(hero.gameObject, "poder", 0, 0.5f, 0.8f).transform;
		Transform ahead = Child(hero.gameObject, "ahead", 0, 0.5f, 2).transform;
		hero.vision1 = hero.vision3 = hero.vision5 = Child(hero.gameObject, "eye", 0, 0.5f, 0).transform;
		hero.vision2 = hero.vision4 = hero.vision6 = ahead;
		// The wall spans z 1.25 to 1.75 and x -2 to 2, right across every sight line from the eye
		// to the point 2 ahead. A click beyond it is expected to leave the hero where it stands.
		Collider wall = Add<Collider>("wall");
		wall.tag = "muro";
		wall.transform.position = new Vector3(0, 1, 1.5f);
		wall.size = new Vector3(4, 2, 0.5f);
		Add<GUIText>("GUI Text");
		Host.Frame(0.05f);
		Click(new Vector3(0, 1, 8));
		Host.Run(1f, 0.05f);
		AssertNear(new Vector3(0, 1, 0), hero.transform.position);
		Object.Destroy(wall.gameObject);
		Host.Frame(0.05f);
		Click(new Vector3(0, 1, 8));
		Host.Run(1f, 0.05f);
		// With the wall gone, one second moves the hero only 0.15 to 0.25 along z.
		Assert.InRange(hero.transform.position.z, 0.15f, 0.25f);

		Press(KeyCode.Alpha2);
		Click(new Vector3(0, 1, 8), KeyCode.Mouse1);
		Host.Run(0.5f, 0.05f);
		Assert.Equal(1, Count("magic(Clone)"));
		// The magic costs 5 of the 100 Mana.
		Assert.Equal(95, cerrarAplicacion.capelordMana);
		Host.Run(0.5f, 0.05f);
		Press(KeyCode.Alpha1);
		Click(new Vector3(0, 1, 8), KeyCode.Mouse1);
		Host.Run(0.3f, 0.05f);
		Assert.Equal(1, Count("arrow(Clone)"));
		// Ability 2 (key 3) regenerates by motion: its right click ends at once and the hero walks on.
		Press(KeyCode.Alpha3);
		Click(new Vector3(0, 1, 8), KeyCode.Mouse1);
		float z = hero.transform.position.z;
		Click(new Vector3(0, 1, 8));
		Host.Run(0.5f, 0.05f);
		Assert.True(hero.transform.position.z > z + 0.05f);

		Host.Run(2.5f, 0.05f);
		// Vida is expected to have climbed from 80 to 90 by here; 0 then loads the GameOver level.
		Assert.Equal(90, cerrarAplicacion.capelordVida);
		cerrarAplicacion.capelordVida = 0;
		Host.Frame(0.05f);
		Assert.Equal("GameOver", Application.loadedLevelName);
		cerrarAplicacion.capelordVida = 100;
	}

	[Fact]
	public void ClickMovePositionMarksPowersOnAndroidAndRegeneratesManaByMotion()
	{
		cerrarAplicacion.capelordMana = 50;
		cerrarAplicacion.capelordVida = 100;
		clickMovePosition hero = Hero<clickMovePosition>();
		cerrarAplicacion.androidSo = true;
		Add<GUIText>("GUI Text");
		hero.efectoGolpe = hero.animacionMagia = Host.Prefab(new GameObject("spark"));
		hero.poder2 = Bolt("arrow");
		hero.posicionAtaque = Child(hero.gameObject, "poder", 0, 0.5f, 0.8f).transform;
		// Every sight point is the hero's own transform, so the sight lines have no length.
		hero.vision1 = hero.vision2 = hero.vision3 = hero.vision4 = hero.vision5 = hero.vision6 = hero.transform;
		Touch held = new Touch { phase = TouchPhase.Stationary };
		Host.Touches(held);
		Host.MouseAt(100, 20);
		Host.KeyDown(KeyCode.Mouse0);
		// Tilting to x 1 for 1.1 seconds with the touch held is expected to set marcando, raise
		// Mana from 50 to 60 and leave two sparks.
		Host.Acceleration(new Vector3(1, 0, 0));
		Host.Run(1.1f, 0.05f);
		Assert.True(clickMovePosition.marcando);
		Assert.Equal(60, cerrarAplicacion.capelordMana);
		Assert.Equal(2, Count("spark(Clone)"));
		Host.Touches();
		Host.KeyUp(KeyCode.Mouse0);
		Host.Frame(0.05f);
		Assert.False(clickMovePosition.marcando);
		Assert.Equal(10, clickMovePosition.tipoDehabilidad);

		Host.Touches(held);
		// Pointer and touch at x 60 select ability 1.
		Host.MouseAt(60, 20);
		Host.KeyDown(KeyCode.Mouse0);
		Host.Frame(0.05f);
		Assert.Equal(1, clickMovePosition.tipoDehabilidad);
		Host.MouseAt(400, 300);
		// A second touch starting at (400,300) while the first is held fires one arrow within 0.4
		// seconds.
		Host.Touches(held, new Touch { phase = TouchPhase.Began, position = new Vector2(400, 300) });
		Host.Run(0.4f, 0.05f);
		Assert.Equal(1, Count("arrow(Clone)"));
		cerrarAplicacion.androidSo = false;
		clickMovePosition.tipoDehabilidad = 1;
	}

	[Fact]
	public void ClickMoveRotationTurnsTowardTheGroundPointOrTheEnemy()
	{
		clickMoveRotation hero = Hero<clickMoveRotation>();
		Collider enemy = Add<Collider>("enemy");
		enemy.tag = "EnemigosTag";
		enemy.transform.position = new Vector3(0, 1, -5);
		enemy.size = new Vector3(1, 2, 1);
		Host.Frame(0.05f);
		Click(new Vector3(5, 1, 0));
		AssertNear(new Vector3(1, 0, 0), hero.transform.forward);
		// The click hits the enemy 0.4 off its centre, yet the hero is expected to face straight
		// down -z toward the enemy at (0,-5), not the point clicked.
		Click(new Vector3(0.4f, 2, -5));
		AssertNear(new Vector3(0, 0, -1), hero.transform.forward);
		enemy.tag = "muro";
		Click(new Vector3(0.4f, 2, -5));
		AssertNear(new Vector3(0, 0, -1), hero.transform.forward);
		Click(new Vector3(-3, 1, 0));
		AssertNear(new Vector3(-1, 0, 0), hero.transform.forward);
	}
}
