using UnityEngine;
using UnityStandIn;
using Xunit;

// The engine is one static world: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
	}

	protected static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	protected static GameObject Child(GameObject parent, string name, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	// Level ground with its top at y 1.
	protected static Collider Ground()
	{
		Collider ground = Add<Collider>("ground");
		ground.transform.position = new Vector3(0, 0.5f, 0);
		ground.size = new Vector3(400, 1, 400);
		return ground;
	}

	// The single hero on the ground under the camera, with the three panels its scripts find.
	protected static T Hero<T>() where T : MonoBehaviour
	{
		cerrarAplicacion.androidSo = EscenarioDatos.ensimaDePaneles = clickMovePosition.marcando = clickMovePosition.moviendome = false;
		clickMovePosition.tipoDehabilidad = 1;
		Host.MouseAt(400, 300);
		Ground();
		MainCamera(new Vector3(0, 21, 0), new Vector3(0, 1, 0.001f));
		string[] panels = { "GUIMagia", "GUIataque", "GUIrecoverMagia" };
		for (int i = 0; i < 3; i++)
			Gui(panels[i], 40 * i, 0, 40, 40);
		GameObject hero = new GameObject("hero");
		hero.transform.position = new Vector3(0, 1, 0);
		hero.layer = 8;
		hero.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		T script = hero.AddComponent<T>();
		typeof(T).GetField("modelo").SetValue(script, Model("modelo").gameObject);
		return script;
	}

	protected static Transform[] Points(params float[] xz)
	{
		Transform[] points = new Transform[xz.Length / 2];
		for (int i = 0; i < points.Length; i++)
			(points[i] = new GameObject("point" + i).transform).position = new Vector3(xz[2 * i], 1, xz[2 * i + 1]);
		return points;
	}

	// Where the main camera sees a world point.
	protected static Vector3 ScreenOf(Vector3 world)
	{
		Transform camera = Camera.main.transform;
		Vector3 local = Quaternion.Inverse(camera.rotation) * (world - camera.position);
		float h = (float)System.Math.Tan(30 * Mathf.Deg2Rad);
		return new Vector3((local.x / (local.z * h * 800 / 480f) + 1) * 400, (local.y / (local.z * h) + 1) * 240, 0);
	}

	protected static void Click(Vector3 world, KeyCode key = KeyCode.Mouse0)
	{
		Vector3 p = ScreenOf(world);
		ClickAt(p.x, p.y, key);
	}

	protected static void ClickAt(float x, float y, KeyCode key = KeyCode.Mouse0)
	{
		Host.MouseAt(x, y);
		Press(key);
	}

	// A key down for one frame and up the next.
	protected static void Press(KeyCode key)
	{
		Host.KeyDown(key);
		Host.Frame(0.05f);
		Host.KeyUp(key);
		Host.Frame(0.05f);
	}

	// A GUITexture at the screen's corner with its inset in the 800x480 layout.
	protected static GUITexture Gui(string name, float x, float y, float width, float height)
	{
		GUITexture t = Add<GUITexture>(name);
		t.pixelInset = new Rect(x, y, width, height);
		return t;
	}

	// A model as the units carry it: an Animation and an animacionPlayer with every clip named.
	protected static animacionPlayer Model(string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Animation>();
		animacionPlayer player = g.AddComponent<animacionPlayer>();
		foreach (System.Reflection.FieldInfo f in typeof(animacionPlayer).GetFields())
		{
			if (f.FieldType == typeof(AnimationClip))
				f.SetValue(player, new AnimationClip { name = f.Name });
		}
		return player;
	}

	// "Main Camera" at the position, looking at the point.
	protected static Camera MainCamera(Vector3 position, Vector3 lookAt)
	{
		GameObject g = new GameObject("Main Camera");
		g.tag = "MainCamera";
		g.transform.position = position;
		g.transform.LookAt(lookAt);
		return g.AddComponent<Camera>();
	}

	// A character portrait with its frame and bars, as the battle HUD holds it.
	protected static apagarRetrato Portrait(string id)
	{
		apagarRetrato portrait = Gui("portrait " + id, 100, 100, 50, 50).gameObject.AddComponent<apagarRetrato>();
		portrait.id = id;
		portrait.textura = new Texture2D(1, 1);
		portrait.borde = Gui("borde", 0, 0, 1, 1).gameObject;
		portrait.mana = Gui("mana", 0, 0, 1, 1).gameObject;
		portrait.vida = Gui("vida", 0, 0, 1, 1).gameObject;
		return portrait;
	}

	protected static Texture2D[] Textures(int count)
	{
		Texture2D[] textures = new Texture2D[count];
		for (int i = 0; i < count; i++)
			textures[i] = new Texture2D(1, 1) { name = "texture" + i };
		return textures;
	}

	// How many live objects have the name (renaming each one found).
	protected static int Count(string name)
	{
		int n = 0;
		for (GameObject g = GameObject.Find(name); g != null; g = GameObject.Find(name), n++)
			g.name = "counted " + name;
		return n;
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
	}

	protected static void AssertColor(Color expected, Color actual)
	{
		Assert.Equal(expected.r, actual.r, 3);
		Assert.Equal(expected.g, actual.g, 3);
		Assert.Equal(expected.b, actual.b, 3);
		Assert.Equal(expected.a, actual.a, 3);
	}
}
