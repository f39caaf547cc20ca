// The stand-in for Unity: plain physics. Colliders are boxes aligned with the world axes; bodies
// fall, move by their velocity, report contacts and stop on colliders that have no Rigidbody. No
// rotation, friction or bounce.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	/// <summary>
	/// Unlike Unity, where Collider is an abstract base and only BoxCollider has center and size,
	/// every collider here is a box aligned with the world axes. Its min and max ignore the
	/// transform's rotation and scale, which a Unity BoxCollider follows.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		internal Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 a = min, b = max;
			return new Vector3(Mathf.Clamp(p.x, a.x, b.x), Mathf.Clamp(p.y, a.y, b.y), Mathf.Clamp(p.z, a.z, b.z));
		}

		// Whether this box takes part: live, enabled and not in the other's own hierarchy.
		internal bool Solid(GameObject self)
		{
			if (!enabled || !gameObject.live)
				return false;
			return self == null || (!Physics.Within(gameObject.transform, self.transform) && !Physics.Within(self.transform, gameObject.transform));
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;

		public CharacterController() { size = new Vector3(1f, 2f, 1f); }

		// Moves the transform; moving down onto a box stops on top of it.
		public CollisionFlags Move(Vector3 motion)
		{
			float bottom = min.y;
			transform.position = transform.position + motion;
			isGrounded = false;
			// Only downward motion is resolved. Sideways or upward moves pass through boxes, and
			// Sides or Above is never returned, whereas Unity's CharacterController stops and
			// slides against any collider in its way.
			if (motion.y < 0f)
			{
				foreach (Collider c in Physics.Colliders(gameObject))
				{
					if (c.Overlaps(this) && c.max.y <= bottom + 1e-4f)
					{
						Vector3 p = transform.position;
						p.y += c.max.y - min.y;
						transform.position = p;
						isGrounded = true;
					}
				}
			}
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: velocity += force / mass * 0.02f; break;
				case ForceMode.Acceleration: velocity += force * 0.02f; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.rotation * force, mode); }

		// Pushes away from the position lowered by upwardsModifier, weaker with distance, nothing
		// past radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius)
				return;
			Vector3 direction = (transform.position - (explosionPosition - new Vector3(0f, upwardsModifier, 0f))).normalized;
			AddForce(direction * explosionForce * (1f - distance / explosionRadius));
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Rigidbody rigidbody { get { return collider.rigidbody; } }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		// Pairs of colliders touching in the last step, to tell Enter from Stay.
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static bool Within(Transform t, Transform ancestor)
		{
			for (; t != null; t = t.parentTransform)
			{
				if (t == ancestor)
					return true;
			}
			return false;
		}

		internal static List<Collider> Colliders(GameObject self)
		{
			return Host.Components<Collider>().FindAll(c => c.Solid(self));
		}

		internal static void Step()
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<Action> messages = new List<Action>();
			foreach (GameObject g in Host.objects.ToArray())
			{
				Rigidbody body = g.rigidbody;
				if (body == null || !g.live)
					continue;
				Vector3 before = g.transform.position;
				if (!body.isKinematic)
				{
					if (body.useGravity)
						body.velocity += gravity * Time.deltaTime;
					g.transform.position = before + body.velocity * Time.deltaTime;
				}
				Collider own = g.collider;
				if (own == null || !own.enabled)
					continue;
				// Contacts lie on the face a body came through: the closest point to its centre before the step.
				Vector3 centre = before + own.center;
				foreach (Collider other in Colliders(g))
				{
					if (!other.Overlaps(own) || now.Contains((other, own)))
						continue;
					now.Add((own, other));
					// Only colliders without a Rigidbody stop a body. Two bodies that both have a
					// Rigidbody pass through each other here, where Unity would push them apart.
					if (other.rigidbody == null && !body.isKinematic)
					{
						// Back toward the place before the step, halving the way, to stop where
						// the boxes touch.
						Vector3 free = before, blocked = g.transform.position;
						for (int i = 0; i < 8; i++)
						{
							g.transform.position = (free + blocked) * 0.5f;
							if (other.Overlaps(own))
								blocked = g.transform.position;
							else
								free = g.transform.position;
						}
						g.transform.position = free;
						body.velocity = Vector3.zero;
					}
					Vector3 point = other.ClosestPoint(centre);
					Vector3 normal = (centre - point).normalized;
					string message = touching.Contains((own, other)) || touching.Contains((other, own)) ? "OnCollisionStay" : "OnCollisionEnter";
					Collision toBody = new Collision { collider = other, contacts = new ContactPoint[] { new ContactPoint { point = point, normal = normal } } };
					Collision toOther = new Collision { collider = own, contacts = new ContactPoint[] { new ContactPoint { point = point, normal = -normal } } };
					messages.Add(() => Host.SendAll(g, message, toBody));
					messages.Add(() => Host.SendAll(other.gameObject, message, toOther));
				}
			}
			// No OnCollisionExit is sent when a pair stops touching, though Unity sends one.
			touching = now;
			foreach (Action m in messages)
				m();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Colliders(null))
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float distance;
				Vector3 normal;
				if (Hit(c, ray, out distance, out normal) && distance <= maxDistance && (!found || distance < hitInfo.distance))
				{
					hitInfo = new RaycastHit { collider = c, distance = distance, normal = normal, point = ray.origin + ray.direction * distance };
					found = true;
				}
			}
			return found;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(start, end - start), out hitInfo, Vector3.Distance(start, end), layerMask);
		}

		// The slab test; a box that holds the ray's origin is not hit.
		static bool Hit(Collider c, Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 lo = c.min, hi = c.max;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			distance = 0f;
			normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
				float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float a = i == 0 ? lo.x : i == 1 ? lo.y : lo.z;
				float b = i == 0 ? hi.x : i == 1 ? hi.y : hi.z;
				if (Math.Abs(d) < 1e-9f)
				{
					if (o < a || o > b)
						return false;
					continue;
				}
				float t1 = (a - o) / d, t2 = (b - o) / d;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > near) { near = t1; axis = i; }
				far = Math.Min(far, t2);
			}
			if (near > far || near < 0f)
				return false;
			distance = near;
			float sign = (axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z) > 0f ? -1f : 1f;
			normal = axis == 0 ? new Vector3(sign, 0, 0) : axis == 1 ? new Vector3(0, sign, 0) : new Vector3(0, 0, sign);
			return true;
		}
	}
}
