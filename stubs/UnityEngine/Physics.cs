// Part of the Unity engine stand-in: sphere colliders, rigid bodies of mass 1 without gravity, raycasts and collision messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal Vector3 force;

		/// <summary>
		/// The force changes the velocity at the next physics step.
		/// </summary>
		public void AddForce (Vector3 force)
		{
			this.force += force;
		}
	}

	public class Collision
	{
		public Vector3 relativeVelocity { get; internal set; }
	}

	public static class Physics
	{
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)> ();

		/// <summary>
		/// Whether the ray meets an active sphere within maxDistance; a sphere holding the origin is not met.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance)
		{
			foreach (SphereCollider sphere in Engine.Find<SphereCollider> (true)) {
				Vector3 offset = origin - sphere.transform.position;
				float along = Vector3.Dot (offset, direction.normalized), outside = Vector3.Dot (offset, offset) - sphere.radius * sphere.radius;
				float hit = -along - System.MathF.Sqrt (along * along - outside);
				if (outside > 0 && hit >= 0 && hit <= maxDistance)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Applies forces, moves the bodies, and sends OnCollisionEnter to both objects of each pair of
		/// spheres that start to touch.
		/// </summary>
		internal static void Step (float deltaTime)
		{
			foreach (Rigidbody body in Engine.Find<Rigidbody> (true)) {
				body.velocity += body.force * deltaTime;
				body.force = default (Vector3);
				body.transform.position += body.velocity * deltaTime;
			}
			List<SphereCollider> spheres = Engine.Find<SphereCollider> (true);
			HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)> ();
			for (int i = 0; i < spheres.Count; i++)
				for (int j = i + 1; j < spheres.Count; j++) {
					SphereCollider a = spheres [i], b = spheres [j];
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
						continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b)))
						continue;
					Vector3 relative = Velocity (a) - Velocity (b);
					a.gameObject.Send ("OnCollisionEnter", new Collision { relativeVelocity = relative });
					b.gameObject.Send ("OnCollisionEnter", new Collision { relativeVelocity = -relative });
				}
			touching = now;
		}

		static Vector3 Velocity (Component collider)
		{
			Rigidbody body = collider.GetComponent<Rigidbody> ();
			return body ? body.velocity : default (Vector3);
		}
	}
}
