// The stand-in for Unity: the host side, doing what the editor and the player loop do. It holds the
// scene, feeds the input and steps frames, calling the scripts' messages by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<UnityEngine.Object, float>> destroys = new List<KeyValuePair<UnityEngine.Object, float>>();
		internal static string levelToLoad;
		static HashSet<GUITexture> hovered = new HashSet<GUITexture>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// What OnGUI drew in the last frame, in order.
		public static List<(Rect rect, string text, Texture texture)> Drawn = new List<(Rect rect, string text, Texture texture)>();
		public static bool QuitRequested;

		static Host() { Reset(); }

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				DestroyNow(g);
			objects.Clear();
			destroys.Clear();
			hovered.Clear();
			Drawn.Clear();
			Physics.touching.Clear();
			levelToLoad = null;
			QuitRequested = false;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Screen.width = 800;
			Screen.height = 480;
			Input.held.Clear();
			Input.down.Clear();
			Input.up.Clear();
			Input.axes.Clear();
			Input.buttons.Clear();
			Input.touchList = new Touch[0];
			Input.mousePosition = Vector3.zero;
			Input.acceleration = Vector3.zero;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = "";
		}

		// Takes go and its children out of the scene; Instantiate puts copies of it in.
		public static GameObject Prefab(GameObject go)
		{
			go.inScene = false;
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		public static void KeyDown(KeyCode key) { Input.held.Add(key); Input.down.Add(key); }
		public static void KeyUp(KeyCode key) { Input.held.Remove(key); Input.up.Add(key); }
		public static void MouseAt(float x, float y) { Input.mousePosition = new Vector3(x, y, 0f); }
		public static void Touches(params Touch[] touches) { Input.touchList = touches; }
		public static void Axis(string name, float value) { Input.axes[name] = value; }
		public static void Button(string name, bool pressed) { Input.buttons[name] = pressed; }
		public static void Acceleration(Vector3 acceleration) { Input.acceleration = acceleration; }
		public static void Platform(RuntimePlatform platform) { Application.platform = platform; }

		public static void Run(float seconds, float step)
		{
			for (float passed = 0f; passed < seconds - 1e-5f; passed += step)
				Frame(step);
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
			{
				if (!b.started && Active(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			// Physics stands in for the fixed step, and no FixedUpdate message is ever sent to
			// scripts, unlike Unity.
			Physics.Step();
			foreach (GameObject g in objects.ToArray())
			{
				GUITexture t = g.guiTexture;
				if (t == null)
					continue;
				if (t.enabled && t.HitTest(Input.mousePosition))
				{
					hovered.Add(t);
					// Only OnMouseOver and OnMouseExit are sent; Unity also sends OnMouseEnter on
					// the first frame the pointer is over the element.
					SendAll(g, "OnMouseOver");
				}
				else if (hovered.Remove(t))
					SendAll(g, "OnMouseExit");
			}
			foreach (string message in new string[] { "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour b in Components<MonoBehaviour>())
				{
					if (b.started && Active(b))
						Send(b, message);
				}
			}
			Drawn.Clear();
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
			{
				if (b.started && Active(b))
					Send(b, "OnGUI");
			}
			foreach (KeyValuePair<UnityEngine.Object, float> d in destroys.ToArray())
			{
				if (d.Value <= Time.time)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
			Input.down.Clear();
			Input.up.Clear();
			// Loading a level here only destroys the root objects not kept by DontDestroyOnLoad
			// and brings in nothing, unlike Unity, which then loads that level's scene objects.
			if (levelToLoad != null)
			{
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
				foreach (GameObject g in objects.ToArray())
				{
					if (!g.keepOnLoad && g.transform.parent == null)
						DestroyNow(g);
				}
			}
		}

		static bool Active(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.live; }

		// Every component of that type in the scene, in creation order.
		internal static List<T> Components<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject g in objects.ToArray())
			{
				foreach (Component c in g.components)
				{
					if (c is T)
						list.Add((T)c);
				}
			}
			return list;
		}

		static void DestroyNow(UnityEngine.Object target)
		{
			if (target.destroyed)
				return;
			Component c = target as Component;
			if (c != null && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = c != null ? c.gameObject : (GameObject)target;
			foreach (Transform child in g.transform.children.ToArray())
				DestroyNow(child.gameObject);
			if (g.transform.parentTransform != null)
				g.transform.parentTransform.children.Remove(g.transform);
			g.destroyed = true;
			foreach (Component part in g.components)
				part.destroyed = true;
			objects.Remove(g);
		}

		// Calls the message on every enabled script of the object.
		internal static void SendAll(GameObject g, string message, params object[] args)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
					Send((MonoBehaviour)c, message, args);
			}
		}

		// Calls the method of that name, public or not, when the script has it; an exception is
		// logged and the frame goes on, as in Unity.
		internal static bool Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m;
			Type type = b.GetType();
			if (!methods.TryGetValue((type, message), out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (candidate.Name == message && candidate.GetParameters().Length <= 1)
							m = candidate;
					}
				}
				methods[(type, message)] = m;
			}
			if (m == null)
				return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}
}
