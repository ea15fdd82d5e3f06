// Stand-in for the game engine's physics (Unity 4 API): gravity, velocity, axis-aligned box
// colliders with contact and trigger messages, and ray casts. It is not the engine; see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public bool freezeRotation;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>A box of the given size centred on its object; rotation is ignored.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public Collider collider;

		internal Collision(Collider collider) { this.collider = collider; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public const float Gravity = 9.81f;
		/// <summary>Boxes this close count as touching, so a body at rest keeps its contact.</summary>
		const float ContactGap = 0.01f;
		static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();
		/// <summary>The pairs in contact that have overlapped since they came into contact.</summary>
		static HashSet<(BoxCollider, BoxCollider)> overlapped = new HashSet<(BoxCollider, BoxCollider)>();

		internal static void Reset() { contacts.Clear(); overlapped.Clear(); }

		static List<BoxCollider> ActiveBoxes()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in Engine.objects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box != null && go.activeInHierarchy)
				{
					boxes.Add(box);
				}
			}
			return boxes;
		}

		static bool Moves(Rigidbody body) { return body != null && !body.isKinematic; }

		/// <summary>
		/// Moves the bodies, pushes solid overlaps apart and sends OnCollisionEnter or
		/// OnTriggerEnter to both objects of each pair that has just come into contact.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Rigidbody body = go.rigidbody;
				if (Moves(body) && go.activeInHierarchy)
				{
					if (body.useGravity)
					{
						body.velocity.y -= Gravity * dt;
					}
					go.transform.position += body.velocity * dt;
				}
			}
			List<BoxCollider> boxes = ActiveBoxes();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			List<(BoxCollider, BoxCollider, bool)> events = new List<(BoxCollider, BoxCollider, bool)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Vector3 depth = Depth(a, b);
					if ((a.rigidbody == null && b.rigidbody == null) || depth.x < -ContactGap || depth.y < -ContactGap || depth.z < -ContactGap)
					{
						continue;
					}
					bool fresh = !contacts.Contains((a, b));
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !Moves(a.rigidbody) && !Moves(b.rigidbody))
					{
						continue;
					}
					if (fresh)
					{
						events.Add((a, b, trigger));
					}
					if (!trigger && depth.x > 0 && depth.y > 0 && depth.z > 0)
					{
						Separate(a, b, depth, overlapped.Add((a, b)));
					}
				}
			}
			contacts = now;
			overlapped.IntersectWith(now);
			foreach ((BoxCollider a, BoxCollider b, bool trigger) in events)
			{
				if (trigger)
				{
					Engine.Send(a.gameObject, "OnTriggerEnter", b);
					Engine.Send(b.gameObject, "OnTriggerEnter", a);
				}
				else
				{
					Engine.Send(a.gameObject, "OnCollisionEnter", new Collision(b));
					Engine.Send(b.gameObject, "OnCollisionEnter", new Collision(a));
				}
			}
		}

		/// <summary>How far the boxes overlap along each axis; negative is a gap.</summary>
		static Vector3 Depth(BoxCollider a, BoxCollider b)
		{
			Vector3 d = b.transform.position - a.transform.position;
			Vector3 depth = Vector3.zero;
			for (int k = 0; k < 3; k++)
			{
				depth[k] = (a.size[k] + b.size[k]) / 2 - Math.Abs(d[k]);
			}
			return depth;
		}

		/// <summary>
		/// The faster body is the mover: it is pushed out along the shallowest axis and stopped
		/// there; a struck body that can move takes the mover's velocity in the first frame that the
		/// pair overlaps, and after that, while the mover closes on it, only if it is already moving.
		/// </summary>
		static void Separate(BoxCollider a, BoxCollider b, Vector3 depth, bool first)
		{
			BoxCollider mover = a, other = b;
			if (!Moves(a.rigidbody) || (Moves(b.rigidbody) && b.rigidbody.velocity.magnitude > a.rigidbody.velocity.magnitude))
			{
				mover = b;
				other = a;
			}
			Rigidbody body = mover.rigidbody;
			int axis = depth.x <= depth.y && depth.x <= depth.z ? 0 : depth.y <= depth.z ? 1 : 2;
			float side = mover.transform.position[axis] >= other.transform.position[axis] ? 1 : -1;
			if (Moves(other.rigidbody) && (first || (other.rigidbody.velocity.magnitude > 0 && (body.velocity[axis] - other.rigidbody.velocity[axis]) * side < 0)))
			{
				other.rigidbody.velocity = body.velocity;
			}
			Vector3 position = mover.transform.position;
			position[axis] += side * depth[axis];
			mover.transform.position = position;
			if (body.velocity[axis] * side < 0)
			{
				body.velocity[axis] = 0;
			}
		}

		/// <summary>The nearest box along the ray within distance, leaving out a box the ray starts in.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			bool found = false;
			foreach (BoxCollider box in ActiveBoxes())
			{
				Vector3 centre = box.transform.position;
				double near = 0, far = double.MaxValue;
				bool inside = true;
				for (int k = 0; k < 3 && near <= far; k++)
				{
					double low = centre[k] - box.size[k] / 2, high = centre[k] + box.size[k] / 2, o = ray.origin[k], d = ray.direction[k];
					inside &= o >= low && o <= high;
					if (Math.Abs(d) < 1e-9)
					{
						far = o < low || o > high ? -1 : far;
						continue;
					}
					double t1 = (low - o) / d, t2 = (high - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far && near <= distance)
				{
					distance = (float)near;
					hit = new RaycastHit { collider = box };
					found = true;
				}
			}
			return found;
		}
	}
}
