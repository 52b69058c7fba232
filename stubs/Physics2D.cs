// Stand-in for the Unity engine: plain 2D physics. Each collider overlaps as its own shape in the
// world (a box turned with its object, a circle, a convex polygon; a polygon with no area has none);
// overlaps begun or ended after a step send OnTriggerEnter2D / OnTriggerExit2D to both objects. A
// body that is not kinematic falls and is pushed by forces, and stops where its solid (non-trigger)
// colliders would overlap another solid collider, losing its velocity that way.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider2D : Behaviour {
		public Vector2 offset;
		public bool isTrigger;

		/// <summary>
		/// The outline in the object's own space, before the offset: a unit square unless the kind
		/// has its own.
		/// </summary>
		internal virtual Vector2[] Shape () {
			return Square(new Vector2(1, 1));
		}

		internal virtual float Radius () {
			return 0;
		}

		internal static Vector2[] Square (Vector2 size) {
			Vector2 h = size * 0.5f;
			return new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, -h.y), new Vector2(h.x, h.y), new Vector2(-h.x, h.y) };
		}

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy && Shape().Length > 0; } }

		/// <summary>
		/// The Rigidbody2D on this object or the nearest parent holding one.
		/// </summary>
		public Rigidbody2D attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					if (t.GetComponent<Rigidbody2D>() != null) {
						return t.GetComponent<Rigidbody2D>();
					}
				}
				return null;
			}
		}

		/// <summary>
		/// The world shape: the outline, moved by the offset, through the object's transform; a
		/// circle's radius grows with the larger of its scales.
		/// </summary>
		internal Hull World () {
			Vector3 s = transform.lossyScale;
			return new Hull(Shape().Select(p => (Vector2)transform.TransformPoint(p + offset)).ToArray(), Radius() * Math.Max(Math.Abs(s.x), Math.Abs(s.y)));
		}
	}

	/// <summary>
	/// A convex shape in the world: its corners (one, the centre, for a circle) grown by a radius.
	/// </summary>
	internal class Hull {
		internal Vector2[] points;
		internal float radius;

		internal Hull (Vector2[] points, float radius) {
			this.points = points;
			this.radius = radius;
		}

		/// <summary>
		/// The ways that may part it from other: its edges' normals, and for a lone point (a circle's
		/// centre) the way to other's nearest corner.
		/// </summary>
		internal IEnumerable<Vector2> Axes (Hull other) {
			if (points.Length == 1) {
				yield return other.points.OrderBy(p => (p - points[0]).magnitude).First() - points[0];
			}
			for (int i = 0; i < points.Length; i++) {
				Vector2 e = points[(i + 1) % points.Length] - points[i];
				yield return new Vector2(-e.y, e.x);
			}
		}

		internal float Min (Vector2 n) {
			return points.Min(p => p.x * n.x + p.y * n.y) - radius * n.magnitude;
		}

		internal float Max (Vector2 n) {
			return points.Max(p => p.x * n.x + p.y * n.y) + radius * n.magnitude;
		}

		/// <summary>
		/// Separating axes: the two overlap unless some axis parts them; with touch, shapes that only
		/// touch count too.
		/// </summary>
		internal bool Overlaps (Hull b, bool touch) {
			foreach (Vector2 n in Axes(b).Concat(b.Axes(this)).Where(n => n.x != 0 || n.y != 0)) {
				if (touch ? Max(n) < b.Min(n) || b.Max(n) < Min(n) : Max(n) <= b.Min(n) || b.Max(n) <= Min(n)) {
					return false;
				}
			}
			return true;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2[] Shape () {
			return Square(size);
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override Vector2[] Shape () {
			return new[] { Vector2.zero };
		}

		internal override float Radius () {
			return radius;
		}
	}

	public class PolygonCollider2D : Collider2D {
		public Vector2[] points = Square(new Vector2(1, 1));

		/// <summary>
		/// Points that enclose no area (all on one line) make no shape, so the collider meets nothing.
		/// </summary>
		internal override Vector2[] Shape () {
			float area = 0;
			for (int i = 0; i < points.Length; i++) {
				Vector2 a = points[i], b = points[(i + 1) % points.Length];
				area += a.x * b.y - b.x * a.y;
			}
			return area != 0 ? points : new Vector2[0];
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
		/// The enabled colliders on active objects whose shape holds the point.
		/// </summary>
		public static Collider2D[] OverlapPointAll (Vector2 point) {
			Hull at = new Hull(new[] { point }, 0);
			return Live().Where(c => c.World().Overlaps(at, true)).ToArray();
		}

		static List<Collider2D> Live () {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live).ToList();
		}

		/// <summary>
		/// Moves the dynamic bodies, then sends the contacts that began or ended.
		/// </summary>
		internal static void Simulate (float dt) {
			List<Collider2D> live = Live();
			List<Collider2D> solid = live.Where(c => !c.isTrigger).ToList();
			foreach (Rigidbody2D body in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList()) {
				if (!body.isKinematic) {
					body.velocity = body.velocity + (gravity * body.gravityScale + body.force * (1 / body.mass)) * dt;
					Move(body, body.velocity * dt, solid);
				}
				body.force = Vector2.zero;
			}
			Dictionary<Collider2D, Hull> shapes = live.ToDictionary(c => c, c => c.World());
			Dictionary<Collider2D, Rigidbody2D> bodies = live.ToDictionary(c => c, c => c.attachedRigidbody);
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < live.Count; i++) {
				for (int j = i + 1; j < live.Count; j++) {
					if (live[i].gameObject != live[j].gameObject && (bodies[live[i]] == null || bodies[live[i]] != bodies[live[j]]) && shapes[live[i]].Overlaps(shapes[live[j]], false)) {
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
		/// Moves a body along x, then along y. Where its solid colliders would come to overlap a solid
		/// collider of something else, it stops against it and its velocity that way ends; what
		/// overlaps it already does not hold it.
		/// </summary>
		static void Move (Rigidbody2D body, Vector2 move, List<Collider2D> solid) {
			List<Collider2D> own = solid.Where(c => c.attachedRigidbody == body).ToList();
			List<Hull> others = solid.Where(c => c.attachedRigidbody != body).Select(c => c.World()).ToList();
			foreach (Vector2 way in new[] { new Vector2(move.x, 0), new Vector2(0, move.y) }) {
				Vector3 from = body.transform.position;
				List<Hull> walls = others.Where(o => !own.Any(c => c.World().Overlaps(o, false))).ToList();
				Func<float, bool> free = f => {
					body.transform.position = from + (Vector3)(way * f);
					return !own.Any(c => walls.Any(o => c.World().Overlaps(o, false)));
				};
				if (!free(1)) {
					// The farthest free part of the move, halved down to a hair.
					float lo = 0, hi = 1;
					for (int i = 0; i < 20; i++) {
						if (free((lo + hi) / 2)) {
							lo = (lo + hi) / 2;
						} else {
							hi = (lo + hi) / 2;
						}
					}
					free(lo);
					body.velocity = way.x != 0 ? new Vector2(0, body.velocity.y) : new Vector2(body.velocity.x, 0);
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
		/// To the collider's object, and to its Rigidbody2D's object when that is a parent.
		/// </summary>
		static void Send (Collider2D to, string message, Collider2D other) {
			to.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D body = to.attachedRigidbody;
			if (body != null && body.gameObject != to.gameObject) {
				body.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
