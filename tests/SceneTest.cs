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

	// A GUITexture at the screen's corner with its inset in the 800x480 layout.
	protected static GUITexture Gui(string name, float x, float y, float width, float height)
	{
		GUITexture t = Add<GUITexture>(name);
		t.pixelInset = new Rect(x, y, width, height);
		return t;
	}

	protected static void AssertColor(Color expected, Color actual)
	{
		Assert.Equal(expected.r, actual.r, 3);
		Assert.Equal(expected.g, actual.g, 3);
		Assert.Equal(expected.b, actual.b, 3);
		Assert.Equal(expected.a, actual.a, 3);
	}
}
