// Stand-in for the Unity engine: colliders, bodies and ray casts. There is no physics
// simulation: bodies are plain data that the host sets, and collision and trigger messages are
// the host's to send with SendMessage.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class CharacterController : Collider
	{
		/// <summary>Moves the transform, never below the flat ground at y = 0.</summary>
		public void Move(Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			position.y = Math.Max(position.y, 0);
			transform.position = position;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public float mass = 1, drag;
		public bool isKinematic;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		/// <summary>Nearest enabled collider of an active object, each an axis-aligned box at its
		/// position sized by its scale (a BoxCollider's times its size). A box that holds the origin
		/// is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			foreach (Collider collider in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled))
			{
				Vector3 scale = collider.transform.localScale, size = collider is BoxCollider ? ((BoxCollider)collider).size : new Vector3(1, 1, 1);
				Vector3 centre = collider.transform.position;
				float[] c = { centre.x, centre.y, centre.z }, half = { scale.x * size.x / 2, scale.y * size.y / 2, scale.z * size.z / 2 };
				float near = 0, far = maxDistance;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float min = c[i] - half[i], max = c[i] + half[i];
					inside &= o[i] >= min && o[i] <= max;
					if (Math.Abs(d[i]) < 1e-6f)
					{
						if (o[i] < min || o[i] > max)
							near = float.PositiveInfinity;
						continue;
					}
					float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far)
				{
					maxDistance = near;
					hitInfo = new RaycastHit { collider = collider, point = origin + dir * near };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
