/*
 * Exercises the physics-driven scripts in the host's simulated world: a following camera, a
 * projectile, an explosion that throws a body, and a contact sensor. Box builds each actor as a
 * positioned box collider and returns the requested component. The tests then step time and check
 * positions, velocities, damage and spawned clones.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

// Scripts that run through bodies, contacts and the character controller.
public class PhysicsTests : SceneTest
{
	static T Box<T>(string name, Vector3 position, Vector3 size) where T : Component
	{
		GameObject g = new GameObject(name);
		g.transform.position = position;
		g.AddComponent<Collider>().size = size;
		// When T is Collider, the box's existing collider is returned; otherwise T is added.
		return g.GetComponent<T>() ?? g.AddComponent<T>();
	}

	[Fact]
	public void CameratercerapersonaClosesInThroughItsController()
	{
		GameObject target = new GameObject("target");
		target.transform.position = new Vector3(30, 0, 0);
		GameObject camera = new GameObject("camera");
		camera.AddComponent<CharacterController>();
		camera.AddComponent<cameratercerapersona>().target = target;
		// On the first frame the camera turns to face the target at +x.
		Host.Frame(0.1f);
		Assert.Equal(new Vector3(1, 0, 0), camera.transform.forward);
		// After 6 s it has closed to 9 to 10.5 units, and it holds that distance through the next
		// second.
		Host.Run(6f, 0.05f);
		float distance = Vector3.Distance(camera.transform.position, target.transform.position);
		Assert.InRange(distance, 9f, 10.5f);
		Host.Run(1f, 0.05f);
		Assert.Equal(distance, Vector3.Distance(camera.transform.position, target.transform.position), 3);
	}

	[Fact]
	public void ArmasSoundsThenExplodesAndHurtsTheUnitItHits()
	{
		GameObject sound = Host.Prefab(new GameObject("sound"));
		GameObject explosion = Host.Prefab(new GameObject("explosion"));
		// The unit's front face is at z 4.5, half its depth of 1 in from z 5.
		players unit = Box<players>("unit", new Vector3(0, 0, 5), new Vector3(1, 2, 1));
		unit.tag = "EnemigosTag";
		armas shot = Box<armas>("shot", Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f));
		shot.Sonido = sound;
		shot.explosion = explosion;
		shot.instanciarSonido = true;
		shot.dano = 30;
		Rigidbody body = shot.gameObject.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.AddForce(new Vector3(0, 0, 50), ForceMode.VelocityChange);
		// The sound clone appears on launch; the explosion appears only on impact.
		Host.Frame(0.02f);
		Assert.True(GameObject.Find("sound(Clone)"));
		Assert.False(GameObject.Find("explosion(Clone)"));
		Host.Run(0.5f, 0.02f);
		// One 30-damage hit leaves 70. The blast sits at the contact point on the front face, with
		// its up axis pointing back along -z.
		Assert.Equal(70, unit.vida);
		Assert.False(shot.gameObject);
		Transform blast = GameObject.Find("explosion(Clone)").transform;
		AssertNear(new Vector3(0, 0, 4.5f), blast.position);
		AssertNear(new Vector3(0, 0, -1), blast.rotation * Vector3.up);

		// This shot falls under gravity onto an untagged wall and is destroyed, and the unit's
		// health is unchanged.
		shot = Box<armas>("shot", new Vector3(5, 0, 0), Vector3.one);
		shot.explosion = explosion;
		shot.gameObject.AddComponent<Rigidbody>();
		Box<Collider>("wall", new Vector3(5, -1, 0), Vector3.one);
		Host.Run(0.5f, 0.02f);
		Assert.Equal(70, unit.vida);
		Assert.False(shot.gameObject);
	}

	[Fact]
	public void Explosion3DThrowsABodyThatMarksTheTerrainOnce()
	{
		GameObject[] marks = { Host.Prefab(new GameObject("blood0")), Host.Prefab(new GameObject("blood1")) };
		// The terrain's top is at y 0.
		Box<Collider>("Terrain", new Vector3(0, -0.5f, 0), new Vector3(100, 1, 100));
		instanciarencolision body = Box<instanciarencolision>("body", new Vector3(0, 2, 0), Vector3.one);
		body.objetos3D = marks;
		Rigidbody rigidbody = body.gameObject.AddComponent<Rigidbody>();
		GameObject blast = new GameObject("blast");
		blast.transform.position = new Vector3(-2, 2, 0);
		GameObject blood = new GameObject("blood");
		blood.transform.position = new Vector3(0, 0.25f, 0);
		explosion3D bomb = Add<explosion3D>("bomb");
		bomb.objetos3D = new GameObject[] { body.gameObject };
		bomb.posicionExplosion = blast.transform;
		bomb.posicionsangre = blood.transform;
		// The blast at (-2,2,0) is left of the body, so the body is thrown toward +x and upward,
		// and its posicion is set to the blood transform.
		Host.Frame(0.02f);
		Assert.True(rigidbody.velocity.x > 0.5f && rigidbody.velocity.y > 0f);
		Assert.Equal(blood.transform, body.posicion);
		// After 3 s the body rests with its centre at y 0.5. One mark lies at the body's x at the
		// blood height 0.25, and another second adds no second mark.
		Host.Run(3f, 0.02f);
		GameObject mark = GameObject.Find("blood0(Clone)") ?? GameObject.Find("blood1(Clone)");
		Assert.Equal(new Vector3(body.transform.position.x, 0.25f, 0), mark.transform.position);
		Assert.InRange(body.transform.position.y, 0.5f, 0.52f);
		Host.Run(1f, 0.02f);
		Assert.Equal(1, Count("blood0(Clone)") + Count("blood1(Clone)"));

		// Without posicionExplosion, the bomb's own position, 2 units to the right, throws the
		// body toward -x.
		explosion3D here = Add<explosion3D>("here");
		here.transform.position = body.transform.position + new Vector3(2, 0, 0);
		here.objetos3D = bomb.objetos3D;
		here.posicionsangre = blood.transform;
		Host.Frame(0.02f);
		Assert.True(rigidbody.velocity.x < -0.5f && rigidbody.velocity.y > 0f);
	}

	[Fact]
	public void DetectarCollsionFlagsOnlyEnemyContacts()
	{
		// The kinematic body lets the sensor receive contacts from the rock, which overlaps it by
		// half a unit. chocando turns true only once the rock is tagged EnemigosTag.
		detectarCollsion sensor = Box<detectarCollsion>("sensor", Vector3.zero, Vector3.one);
		sensor.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		Collider rock = Box<Collider>("rock", new Vector3(0.5f, 0, 0), Vector3.one);
		Host.Run(0.2f, 0.1f);
		Assert.False(sensor.chocando);
		rock.tag = "EnemigosTag";
		Host.Frame(0.1f);
		Assert.True(sensor.chocando);
	}
}
