// The stand-in for Unity: the components, assets and attributes the scripts use. Nothing is drawn
// or heard; each keeps the state the scripts read back.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class AnimationClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		internal Material Copy() { return new Material { color = color, mainTexture = mainTexture }; }
	}

	public class GUIStyle { }

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;

		// The inset is placed from the object's position as a fraction of the screen.
		public bool HitTest(Vector3 screenPosition)
		{
			if (!gameObject.live)
				return false;
			Vector3 p = transform.position;
			Rect r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return r.Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();

		internal override void Cloned() { material = material.Copy(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override void Cloned() { material = material.Copy(); }
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public bool mute;

		/// <summary>
		/// Only sets the flag, which never goes back to false here, unlike Unity, where it clears
		/// when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float speed = 1f;
		public float time;
	}

	// Keeps one state per clip name and which clip plays; it does not advance time.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		internal override void Cloned()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states)
				copy[s.Key] = new AnimationState { wrapMode = s.Value.wrapMode, speed = s.Value.speed, time = s.Value.time };
			states = copy;
		}

		/// <summary>
		/// An unknown clip name gets a new state here, while Unity returns null for a clip the
		/// component does not have.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
					states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool Play(string animation)
		{
			if (playing != animation)
				this[animation].time = 0f;
			playing = animation;
			return true;
		}
		/// <summary>
		/// Switches at once with no blending, unlike Unity, which fades between the clips over
		/// time.
		/// </summary>
		public void CrossFade(string animation) { Play(animation); }
		public bool IsPlaying(string name) { return playing == name; }
		public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0f; }
		public void Rewind(string name) { this[name].time = 0f; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.objects)
				{
					Camera c = g.camera;
					if (g.tag == "MainCamera" && g.live && c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		// A perspective ray through the screen point, starting on the near plane.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2f * position.x / Screen.width - 1f) * h * aspect, (2f * position.y / Screen.height - 1f) * h, 1f);
			Vector3 direction = transform.TransformDirection(local);
			return new Ray(transform.position + direction * nearClipPlane, direction);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }
}
