using UnityEngine;
using UnityStandIn;
using Xunit;

// The FPS input controller, the laser keys, and the panel-hover flag that clickMovePosition reads.
public class ControlTests : SceneTest
{
	[Fact]
	public void FPSInputControllerWalksWithSquaredAxesAndJumpsOnlyFromTheGround()
	{
		// The box is centred at y -0.5 with height 1, so its top face is at y 0.
		GameObject ground = new GameObject("ground");
		ground.transform.position = new Vector3(0, -0.5f, 0);
		ground.AddComponent<Collider>().size = new Vector3(100, 1, 100);
		GameObject character = new GameObject("character");
		character.transform.position = new Vector3(0, 3, 0);
		character.AddComponent<FPSInputController>();
		// Jump is held while the character is still falling from y 3, and staying below 2.5 shows
		// no jump starts in mid-air.
		Host.Button("Jump", true);
		Host.Run(0.3f, 0.02f);
		Assert.True(character.transform.position.y < 2.5f);
		Host.Button("Jump", false);
		Host.Run(1f, 0.02f);
		Assert.Equal(1f, character.transform.position.y, 3);

		// Half axis for 1 s covers 1.5 units and full axis covers 6. That is a quarter of full
		// speed, which is 0.5 squared.
		Host.Axis("Horizontal", 0.5f);
		Host.Run(1f, 0.02f);
		Assert.Equal(1.5f, character.transform.position.x, 0.05f);
		Host.Axis("Horizontal", 0f);
		Host.Axis("Vertical", 1f);
		Host.Run(1f, 0.02f);
		Assert.Equal(6f, character.transform.position.z, 0.15f);

		Host.Button("Jump", true);
		Host.Run(0.2f, 0.02f);
		Assert.True(character.transform.position.y > 1.8f);
	}

	[Fact]
	public void LlamarFuncionTurnsAUnitsLaserOnAndOff()
	{
		GameObject laser = Host.Prefab(new GameObject("laser"));
		players unit = Add<players>("unit");
		unit.gameObject.AddComponent<Collider>();
		unit.modeloAnimado = Model("modeloAnimado").gameObject;
		unit.efectoEnArma = new GameObject("efectoEnArma").transform;
		unit.efectoEnArma.parent = unit.transform;
		unit.laser = laser;
		Add<llamarFuncion>("input").laser = unit.gameObject;
		Host.KeyDown(KeyCode.W);
		for (int i = 0; i < 5; i++)
		{
			Host.Frame(0.1f);
			unit.estadoPlayer();
		}
		GameObject created = GameObject.Find("laser(Clone)");
		Assert.Equal(unit.efectoEnArma, created.transform.parent);
		// Renaming the clone and then finding no other proves that five frames with W held made
		// only one laser.
		created.name = "first";
		Assert.False(GameObject.Find("laser(Clone)"));
		Assert.Equal("MagiaOnce", unit.modeloAnimado.GetComponent<animacionPlayer>().estados);

		Host.KeyUp(KeyCode.W);
		Host.KeyDown(KeyCode.S);
		// The extra frame lets the laser's removal take effect before the check.
		Host.Frame(0.1f);
		unit.estadoPlayer();
		Host.Frame(0.1f);
		Assert.False(created);
	}

	[Fact]
	public void APanelUnderTheMouseKeepsClickMovePositionFromWalking()
	{
		cerrarAplicacion.capelordVida = 100;
		clickMovePosition hero = Hero<clickMovePosition>();
		foreach (string name in new string[] { "GUIMagia", "GUIataque", "GUIrecoverMagia" })
			GameObject.Find(name).AddComponent<presionandoGUI>();
		hero.efectoGolpe = Host.Prefab(new GameObject("mark"));
		// Every vision field points at the hero, so none is left unset during the runs.
		hero.vision1 = hero.vision2 = hero.vision3 = hero.vision4 = hero.vision5 = hero.vision6 = hero.transform;

		Host.MouseAt(20, 20);
		Host.KeyDown(KeyCode.Mouse0);
		Host.Run(1f, 0.1f);
		Assert.True(EscenarioDatos.ensimaDePaneles);
		Assert.Equal(new Vector3(0, 1, 0), hero.transform.position);

		// The button is released and one frame passes with the mouse off the panels, so the hover
		// flag can clear before the new press.
		Host.KeyUp(KeyCode.Mouse0);
		Host.MouseAt(600, 240);
		Host.Frame(0.1f);
		Host.KeyDown(KeyCode.Mouse0);
		Host.Run(1f, 0.1f);
		Assert.False(EscenarioDatos.ensimaDePaneles);
		Assert.InRange(hero.transform.position.x, 0.15f, 0.25f);
		Assert.Equal("Run", hero.modelo.GetComponent<animacionPlayer>().estados);
	}
}
