// Stand-in for Unity's 2D physics (part of the UnityEngine stand-in): bodies under gravity, drag and forces,
// axis-aligned box colliders that push a body out and send OnCollisionEnter2D, layer switches and a raycast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}

	/// <summary>Centred on its object's position; rotation is ignored.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Rigidbody2D : Component
	{
		public float mass = 1, gravityScale = 1, drag, angularVelocity;
		public Vector2 velocity;
		public bool isKinematic;
		internal Vector2 force;

		public void AddForce(Vector2 added)
		{
			force.x += added.x;
			force.y += added.y;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		const float Gravity = -9.81f;
		static readonly HashSet<int> ignored = new HashSet<int>();
		internal static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();

		static int LayerPair(int a, int b) { return Math.Min(a, b) * 32 + Math.Max(a, b); }

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore)
				ignored.Add(LayerPair(layer1, layer2));
			else
				ignored.Remove(LayerPair(layer1, layer2));
		}

		static List<BoxCollider2D> Colliders()
		{
			return Engine.objects.SelectMany(o => o.GetComponents<BoxCollider2D>()).Where(c => c.enabled).ToList();
		}

		/// <summary>How far two boxes overlap along one axis (negative: the gap between them).</summary>
		static float Overlap(float a, float sizeA, float b, float sizeB)
		{
			return Math.Min(a + sizeA / 2, b + sizeB / 2) - Math.Max(a - sizeA / 2, b - sizeB / 2);
		}

		/// <summary>Moves every body, pushes it out of what it overlaps and sends OnCollisionEnter2D for each new touch.</summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			var touching = new HashSet<Tuple<Collider2D, Collider2D>>();
			List<BoxCollider2D> colliders = Colliders();
			foreach (Rigidbody2D body in Engine.objects.SelectMany(o => o.GetComponents<Rigidbody2D>()).ToList())
			{
				Vector2 v = body.velocity;
				Vector3 p = body.transform.position;
				if (body.isKinematic)
				{
					body.force = new Vector2();
					continue;
				}
				v.x = (v.x + body.force.x / body.mass * dt) / (1 + body.drag * dt);
				v.y = (v.y + (Gravity * body.gravityScale + body.force.y / body.mass) * dt) / (1 + body.drag * dt);
				p.x += v.x * dt;
				p.y += v.y * dt;
				body.force = new Vector2();
				foreach (BoxCollider2D own in body.GetComponents<BoxCollider2D>().Where(c => c.enabled))
					foreach (BoxCollider2D other in colliders)
					{
						if (other.gameObject == body.gameObject || ignored.Contains(LayerPair(body.gameObject.layer, other.gameObject.layer)))
							continue;
						Vector3 o = other.transform.position;
						float overlapX = Overlap(p.x, own.size.x, o.x, other.size.x);
						float overlapY = Overlap(p.y, own.size.y, o.y, other.size.y);
						if (overlapX > 0 && overlapY > 0)
						{
							// A surface or a small step pushes up or down; a wall, out of its nearer side.
							if (overlapY <= own.size.y / 2 || overlapY <= overlapX)
							{
								bool above = p.y >= o.y;
								p.y += above ? overlapY : -overlapY;
								if (above ? v.y < 0 : v.y > 0)
									v.y = 0;
							}
							else
							{
								bool left = p.x < o.x;
								p.x += left ? -overlapX : overlapX;
								if (left ? v.x > 0 : v.x < 0)
									v.x = 0;
							}
						}
						if (overlapX > -0.01f && overlapY > -0.01f)
							touching.Add(Tuple.Create((Collider2D)own, (Collider2D)other));
					}
				body.velocity = v;
				body.transform.position = p;
			}
			foreach (var pair in touching.Where(t => !contacts.Contains(t)).ToList())
			{
				foreach (MonoBehaviour script in pair.Item1.gameObject.GetComponents<MonoBehaviour>())
					Engine.Call(script, "OnCollisionEnter2D", new Collision2D { gameObject = pair.Item2.gameObject });
				foreach (MonoBehaviour script in pair.Item2.gameObject.GetComponents<MonoBehaviour>())
					Engine.Call(script, "OnCollisionEnter2D", new Collision2D { gameObject = pair.Item1.gameObject });
			}
			contacts = touching;
		}

		/// <summary>The collider that holds the origin, else the nearest one that the ray crosses, on any layer.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			var hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (BoxCollider2D box in Colliders())
			{
				float enter = 0, leave = float.MaxValue;
				Vector3 centre = box.transform.position;
				foreach (var axis in new[] { Tuple.Create(origin.x, direction.x, centre.x, box.size.x), Tuple.Create(origin.y, direction.y, centre.y, box.size.y) })
				{
					float from = axis.Item3 - axis.Item4 / 2 - axis.Item1, to = axis.Item3 + axis.Item4 / 2 - axis.Item1;
					if (axis.Item2 == 0)
					{
						if (from > 0 || to < 0)
							enter = float.MaxValue;
						continue;
					}
					enter = Math.Max(enter, Math.Min(from / axis.Item2, to / axis.Item2));
					leave = Math.Min(leave, Math.Max(from / axis.Item2, to / axis.Item2));
				}
				if (enter <= leave && enter < nearest)
				{
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit;
		}
	}
}
