/*
 * Checks the follow cameras, the shadow follower, the bobbing effect, the model's animation states
 * and the mana orbs. Each test places targets, steps time through Host and compares positions,
 * clips and values. The shared statics efectoRebote.efecto and generalesArea.jugadores are set
 * inside the tests, and the bobbing flag is turned back off at the end.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

// Cameras, shadow, bobbing, animation states and energy orbs.
public class EffectsTests : SceneTest
{
	/// <summary>
	/// Builds a bare transform at a position, turned by yaw degrees about the Y axis.
	/// </summary>
	static Transform Target(Vector3 position, float yaw)
	{
		Transform t = new GameObject("target").transform;
		t.position = position;
		t.eulerAngles = new Vector3(0, yaw, 0);
		return t;
	}

	[Fact]
	public void CamaraDiabloEasesToThePointBesideItsTarget()
	{
		camaraDiablo camera = Add<camaraDiablo>("camera");
		// With yaw 90 the target faces +X, so 10 units behind it at height 5 is (1 - 10, 5, 0) =
		// (-9, 5, 0).
		camera.target = Target(new Vector3(1, 0, 0), 90);
		camera.distanceAltura = 5;
		camera.distanceZ = -10;
		Host.Frame(0.1f);
		// The camera starts at the origin, about 10.3 from the goal, and must still be between 1
		// and 11 away after one frame, so it eases toward the goal rather than jumping there.
		float first = Vector3.Distance(new Vector3(-9, 5, 0), camera.transform.position);
		Assert.InRange(first, 1f, 11f);
		Host.Run(3f, 0.05f);
		AssertNear(new Vector3(-9, 5, 0), camera.transform.position);
	}

	[Fact]
	public void TercerCameraControllerTurnsBehindZoomsWithClampAndLooksAtThePivot()
	{
		tercerCameraController camera = Add<tercerCameraController>("camera");
		camera.target = Target(Vector3.zero, 0);
		camera.rotarCamara = 90;
		camera.camaraY = 1;
		Host.Frame(0.05f);
		Assert.True(camera.transform.position.x > -5f);
		Host.Run(4f, 0.05f);
		AssertNear(new Vector3(-5, 1.3f, 0), camera.transform.position);
		// Stepping (5, -0.3, 0) from (-5, 1.3, 0) reaches (0, 1, 0), the target raised by camaraY.
		// The camera therefore sits 5 back from that pivot and 0.3 above it.
		AssertNear(new Vector3(5, -0.3f, 0).normalized, camera.transform.forward);
		// One scroll step down moves the camera out to 10, and one step up then brings it in to 3.
		Host.Axis("Mouse ScrollWheel", -1);
		Host.Frame(0.05f);
		AssertNear(new Vector3(-10, 1.3f, 0), camera.transform.position);
		Host.Axis("Mouse ScrollWheel", 1);
		Host.Frame(0.05f);
		AssertNear(new Vector3(-3, 1.3f, 0), camera.transform.position);
	}

	[Fact]
	public void SeguirSombraFollowsXAndZAtAFixedHeight()
	{
		seguirSombra shadow = Add<seguirSombra>("shadow");
		shadow.objetivo = Target(new Vector3(3, 7, -2), 0);
		Host.Frame(0.1f);
		// X and Z are copied from the target, and the height stays at 0.94 whatever the target's
		// Y.
		AssertNear(new Vector3(3, 0.94f, -2), shadow.transform.position);
	}

	[Fact]
	public void EfectoReboteBobsUpThenDownWhileOn()
	{
		efectoRebote.efecto = false;
		efectoRebote bob = Add<efectoRebote>("bob");
		Host.Run(1f, 0.1f);
		Assert.Equal(0, bob.transform.position.y);
		// While off, the object stays at 0. Once on, it reaches 0.5 after 1 s, is between 0.7 and
		// 0.85 by 2.5 s, is back near 0 at 4 s and is rising again by 4.5 s.
		efectoRebote.efecto = true;
		Host.Run(1f, 0.1f);
		Assert.Equal(0.5f, bob.transform.position.y, 3);
		Host.Run(1.5f, 0.1f);
		Assert.InRange(bob.transform.position.y, 0.7f, 0.85f);
		Host.Run(1.5f, 0.1f);
		Assert.InRange(bob.transform.position.y, -0.1f, 0.1f);
		Host.Run(0.5f, 0.1f);
		Assert.True(bob.transform.position.y > 0.1f);
		efectoRebote.efecto = false;
	}

	[Fact]
	public void AnimacionPlayerPlaysEachStatesClipAndDeathOnce()
	{
		animacionPlayer model = Model("model");
		Animation animation = model.animation;
		(string state, string clip, WrapMode mode, float speed)[] table = {
			("Standbye", "idleAnimacion", WrapMode.Loop, 0.3f), ("Run", "runAnimacion", WrapMode.Loop, 0.8f),
			("Atack2", "atack2Animacion", WrapMode.Loop, 0.6f), ("mareado1", "mareado1Animacion", WrapMode.Loop, 0.45f),
			("MagiaOnce", "magiaAnimacion", WrapMode.Once, 0.6f), ("danado", "danado", WrapMode.Once, 0.6f) };
		foreach (var row in table)
		{
			model.estados = row.state;
			Host.Frame(0.1f);
			Assert.True(animation.IsPlaying(row.clip), row.state);
			Assert.Equal(row.clip, model.animacioNActual);
			Assert.Equal(row.mode, animation[row.clip].wrapMode);
			Assert.Equal(row.speed, animation[row.clip].speed, 3);
		}
		// Walk has no row in the table, so the danado clip from the last row keeps playing.
		model.estados = "Walk";
		Host.Frame(0.1f);
		Assert.True(animation.IsPlaying("danado"));
		model.estados = "muerte";
		Host.Frame(0.1f);
		Assert.True(animation.IsPlaying("muerteAnimacion"));
		Assert.Equal(WrapMode.Once, animation["muerteAnimacion"].wrapMode);
		// After death, a clip played by hand is still playing 0.5 s later, so death is not forced
		// again each frame.
		animation.Play("idleAnimacion");
		Host.Run(0.5f, 0.1f);
		Assert.True(animation.IsPlaying("idleAnimacion"));
	}

	[Fact]
	public void BolasEnergiaGivesManaUpToTheTotalAndGoes()
	{
		players unit = Add<players>("unit");
		generalesArea.jugadores = new GameObject[] { unit.gameObject };
		GameObject sound = Host.Prefab(new GameObject("sound"));
		bolasEnergia orb = Add<bolasEnergia>("orb");
		orb.Sonido = sound;
		Host.Frame(0.1f);
		unit.mana = 50;
		orb.aumentarMana(0);
		// One call adds 10 mana. On the next frame the orb is gone and one sound clone exists.
		Assert.Equal(60, unit.mana);
		Host.Frame(0.1f);
		Assert.False(orb.gameObject);
		Assert.Equal(1, Count("sound(Clone)"));
		orb = Add<bolasEnergia>("orb");
		orb.Sonido = sound;
		unit.mana = 95;
		orb.aumentarMana(0);
		// From 95 the gain stops at 100 rather than reaching 105.
		Assert.Equal(100, unit.mana);
	}
}
