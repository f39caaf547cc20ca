// The stand-in for Unity: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform,
// with the scene kept by UnityStandIn.Host.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityStandIn;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		static int lastInstanceID;
		readonly int instanceID = ++lastInstanceID;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID() { return instanceID; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if ((object)obj != null)
				Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target is Component ? ((Component)target).gameObject : (GameObject)target;
			g.keepOnLoad = true;
		}

		// Copies original's GameObject with its children and components into the scene; references
		// into the copied hierarchy are pointed at the copy's counterparts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Value is Component)
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			copy.transform.parentTransform = null;
			foreach (object c in map.Values)
			{
				Transform t = c as Transform;
				if (t != null && t.parentTransform != null)
					t.parentTransform.children.Add(t);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only Awake is sent to each copied script; Unity also sends OnEnable to enabled
			// scripts on active objects.
			foreach (object c in new List<object>(map.Values))
			{
				if (c is MonoBehaviour)
					Host.Send((MonoBehaviour)c, "Awake");
			}
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component n = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
				n.go = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			copy.transform = (Transform)map[source.transform];
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map);
			return copy;
		}

		/// <summary>
		/// Copies every instance field, private ones too, unlike Unity, whose copy gets only
		/// serialized fields and leaves the others at their defaults.
		/// </summary>
		static void CopyFields(Component source, Component copy, Dictionary<object, object> map)
		{
			for (Type t = source.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					if (f.Name != "go")
						f.SetValue(copy, Map(f.GetValue(source), map));
				}
			}
			copy.Cloned();
		}

		static object Map(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value == null)
				return null;
			if (map.TryGetValue(value, out mapped))
				return mapped;
			Array array = value as Array;
			// A List or other collection that is not an array comes back as the same instance, so
			// the original and the copy share it; Unity gives the copy its own serialized list.
			if (array == null || array.GetType().GetElementType().IsValueType)
				return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue(Map(copy.GetValue(i), map), i);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, inScene = true, keepOnLoad;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool withTransform)
		{
			this.name = name;
			Host.objects.Add(this);
			if (withTransform)
				transform = AddComponent<Transform>();
		}

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// The object's own flag; it updates and is found only while it and its parents are active.
		public bool active { get { return activeSelf; } set { activeSelf = value; } }

		internal bool live
		{
			get
			{
				Transform p = transform.parentTransform;
				return inScene && !destroyed && activeSelf && (p == null || p.gameObject.live);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Adds the components that the type requires first, as Unity does, then runs Awake.
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.m_Type0) == null)
					AddComponent(r.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			// Awake runs even when the object is inactive, unlike Unity, which holds Awake until
			// the object becomes active, and no OnEnable follows.
			if (c is MonoBehaviour)
				Host.Send((MonoBehaviour)c, "Awake");
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			}
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>
		/// Matches the whole name only, unlike Unity, which also reads a name holding '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Host.objects)
			{
				if (g.name == name && g.live)
					return g;
			}
			return null;
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && Host.Send((MonoBehaviour)c, methodName))
					received = true;
			}
			// Printed as a plain log line, while Unity reports a missing receiver as an error.
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public GUIText guiText { get { return go.guiText; } }
		public Renderer renderer { get { return go.renderer; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public Light light { get { return go.light; } }
		public Camera camera { get { return go.camera; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

		// Called on a fresh copy made by Instantiate, after its fields were copied.
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// A copy starts on its own.
		internal override void Cloned() { started = false; }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal override void Cloned() { children = new List<Transform>(); }

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = (parentTransform == null ? p : parentTransform.InverseTransformPoint(p)) - localPosition;
			Vector3 unrotated = Quaternion.Inverse(localRotation) * local;
			return new Vector3(unrotated.x / localScale.x, unrotated.y / localScale.y, unrotated.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		// Moves along the object's own axes.
		public void Translate(Vector3 translation) { position = position + rotation * translation; }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero)
				rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}
}
