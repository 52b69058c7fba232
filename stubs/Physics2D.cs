// Stand-in for the Unity engine: plain 2D physics. Colliders are boxes around their world shape;
// overlaps begun or ended after a step send OnTriggerEnter2D / OnTriggerExit2D to both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider2D : Behaviour {
		public Vector2 offset;
		public bool isTrigger;

		internal virtual Vector2[] Shape () {
			return new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, 0.5f) };
		}

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

		/// <summary>
		/// World bounds: the shape's corners, moved by the offset, through the object's transform.
		/// </summary>
		internal Bounds WorldBounds () {
			Vector2[] s = Shape();
			float minX = s.Min(p => p.x), maxX = s.Max(p => p.x), minY = s.Min(p => p.y), maxY = s.Max(p => p.y);
			Vector3[] corners = {
				transform.TransformPoint(new Vector3(minX + offset.x, minY + offset.y, 0)),
				transform.TransformPoint(new Vector3(maxX + offset.x, minY + offset.y, 0)),
				transform.TransformPoint(new Vector3(minX + offset.x, maxY + offset.y, 0)),
				transform.TransformPoint(new Vector3(maxX + offset.x, maxY + offset.y, 0)),
			};
			Vector3 min = new Vector3(corners.Min(c => c.x), corners.Min(c => c.y), 0);
			Vector3 max = new Vector3(corners.Max(c => c.x), corners.Max(c => c.y), 0);
			return new Bounds((min + max) * 0.5f, max - min);
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2[] Shape () {
			return new[] { size * -0.5f, size * 0.5f };
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override Vector2[] Shape () {
			return new[] { new Vector2(-radius, -radius), new Vector2(radius, radius) };
		}
	}

	public class PolygonCollider2D : Collider2D {
		public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, 0.5f) };

		internal override Vector2[] Shape () {
			return points;
		}
	}

	public class Rigidbody2D : Component {
		public bool isKinematic;
		public float mass = 1;
		public float gravityScale = 1;
		public Vector2 velocity;
		internal Vector2 force;

		public void AddForce (Vector2 f) {
			force = force + f;
		}
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);
		internal static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();

		/// <summary>
		/// The enabled colliders on active objects whose bounds hold the point.
		/// </summary>
		public static Collider2D[] OverlapPointAll (Vector2 point) {
			return Live().Where(c => {
				Bounds b = c.WorldBounds();
				return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
			}).ToArray();
		}

		static List<Collider2D> Live () {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live).ToList();
		}

		static bool Overlap (Bounds a, Bounds b) {
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}

		/// <summary>
		/// Moves the dynamic bodies, then sends the contacts that began or ended.
		/// </summary>
		internal static void Simulate (float dt) {
			foreach (Rigidbody2D body in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList()) {
				if (!body.isKinematic) {
					body.velocity = body.velocity + (gravity * body.gravityScale + body.force * (1 / body.mass)) * dt;
					body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
				}
				body.force = Vector2.zero;
			}
			List<Collider2D> live = Live();
			Dictionary<Collider2D, Bounds> bounds = live.ToDictionary(c => c, c => c.WorldBounds());
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < live.Count; i++) {
				for (int j = i + 1; j < live.Count; j++) {
					if (live[i].gameObject != live[j].gameObject && Overlap(bounds[live[i]], bounds[live[j]]) && (!Body(live[i]) || Body(live[i]) != Body(live[j]))) {
						now.Add(Tuple.Create(live[i], live[j]));
					}
				}
			}
			foreach (Tuple<Collider2D, Collider2D> pair in contacts.Where(p => !now.Contains(p)).ToList()) {
				End(pair);
			}
			foreach (Tuple<Collider2D, Collider2D> pair in now.Where(p => !contacts.Contains(p)).ToList()) {
				if (pair.Item1.Live && pair.Item2.Live) {
					contacts.Add(pair);
					Send(pair.Item1, "OnTriggerEnter2D", pair.Item2);
					Send(pair.Item2, "OnTriggerEnter2D", pair.Item1);
				}
			}
		}

		/// <summary>
		/// A collider switched off, reshaped away or gone ends its contacts at once.
		/// </summary>
		internal static void EndContacts (Collider2D c) {
			if (!ReferenceEquals(c, null)) {
				foreach (Tuple<Collider2D, Collider2D> pair in contacts.Where(p => p.Item1 == (object)c || p.Item2 == (object)c).ToList()) {
					End(pair);
				}
			}
		}

		static void End (Tuple<Collider2D, Collider2D> pair) {
			if (contacts.Remove(pair)) {
				Send(pair.Item1, "OnTriggerExit2D", pair.Item2);
				Send(pair.Item2, "OnTriggerExit2D", pair.Item1);
			}
		}

		/// <summary>
		/// The Rigidbody2D a collider moves with: on its object or the nearest parent's; colliders of
		/// one body do not touch each other.
		/// </summary>
		static Rigidbody2D Body (Collider2D c) {
			for (Transform t = c.transform; t != null; t = t.parent) {
				Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D>();
				if (body) {
					return body;
				}
			}
			return null;
		}

		/// <summary>
		/// A contact message goes to the collider's object and to its body's object.
		/// </summary>
		static void Send (Collider2D c, string message, Collider2D other) {
			c.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D body = Body(c);
			if (body && body.gameObject != c.gameObject) {
				body.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
