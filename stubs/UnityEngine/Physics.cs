// Stand-in for the Unity engine: physics, plainly. Bodies fall with gravity and take forces; colliders
// are axis-aligned boxes from the object's scale; a falling body rests on the top of a solid collider;
// triggers report bodies that start or stop touching them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public sealed class Rigidbody : Component {
		public float mass = 1;
		// Plain linear damping, set by the host (Unity's drag).
		public float drag;
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
		internal Vector3 force;
		public Vector3 position => transform.position;
		public void AddForce(float x, float y, float z) => force = force + new Vector3(x, y, z);
		public void MovePosition(Vector3 position) => transform.position = position;
	}

	/// <summary>
	/// Has no effect here: the physics step reads no material, unlike Unity's friction and bounce.
	/// </summary>
	public sealed class PhysicMaterial : Object {
	}

	public class Collider : Component {
		public bool isTrigger;
		public PhysicMaterial material;

		// The world box: a unit box scaled by the object, at its position.
		internal virtual void Box(out Vector3 min, out Vector3 max) => Box(Vector3.zero, new Vector3(1, 1, 1), out min, out max);

		protected void Box(Vector3 center, Vector3 size, out Vector3 min, out Vector3 max) {
			var s = transform.localScale;
			var half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) * 0.5f;
			var middle = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			min = middle - half;
			max = middle + half;
		}
	}

	public sealed class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
		internal override void Box(out Vector3 min, out Vector3 max) => Box(center, size, out min, out max);
	}

	/// <summary>
	/// Has no mesh: it collides as the object's scaled unit box, where Unity uses the mesh's shape.
	/// </summary>
	public sealed class MeshCollider : Collider {
		public bool convex;
	}

	internal static class Physics {
		const float Gravity = -9.81f, Skin = 0.05f, Touch = 0.01f;
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Step(float dt) {
			var colliders = Engine.components.OfType<Collider>().ToList();
			var bodies = Engine.components.OfType<Rigidbody>().Where(b => !b.isKinematic).ToList();
			foreach (var body in bodies) {
				var v = body.velocity;
				if (body.useGravity) v.y += Gravity * dt;
				v = (v + body.force * (dt / body.mass)) * (1 / (1 + body.drag * dt));
				body.force = Vector3.zero;
				var move = v * dt;
				var shape = Shape(body.gameObject);
				if (shape != null) {
					shape.Box(out var min, out var max);
					float top = float.NegativeInfinity;
					foreach (var solid in colliders) {
						if (solid.isTrigger || solid.gameObject == body.gameObject) continue;
						solid.Box(out var smin, out var smax);
						// Only a landing on top stops a body: it passes through the sides and
						// undersides of solids, unlike Unity, which blocks it from every side.
						if (min.x + move.x < smax.x && max.x + move.x > smin.x && min.z + move.z < smax.z && max.z + move.z > smin.z
							&& min.y >= smax.y - Skin && min.y + move.y < smax.y && smax.y > top) top = smax.y;
					}
					if (top > float.NegativeInfinity) {
						move.y = top - min.y;
						if (v.y < 0) v.y = 0;
					}
				}
				body.velocity = v;
				body.transform.position = body.transform.position + move;
			}
			var now = new HashSet<(Collider, Collider)>();
			foreach (var body in bodies) {
				var shape = Shape(body.gameObject);
				if (shape == null) continue;
				shape.Box(out var min, out var max);
				foreach (var trigger in colliders) {
					if (!trigger.isTrigger || trigger.gameObject == body.gameObject) continue;
					trigger.Box(out var tmin, out var tmax);
					if (min.x <= tmax.x + Touch && max.x >= tmin.x - Touch && min.y <= tmax.y + Touch && max.y >= tmin.y - Touch
						&& min.z <= tmax.z + Touch && max.z >= tmin.z - Touch) now.Add((shape, trigger));
				}
			}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Report(pair, "OnTriggerEnter");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Report(pair, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static Collider Shape(GameObject go) => go.parts.OfType<Collider>().FirstOrDefault(c => !c.isTrigger);

		// Both objects' scripts hear of it, each given the other's collider.
		static void Report((Collider body, Collider trigger) pair, string method) {
			if (!pair.body.gameObject.inScene || !pair.trigger.gameObject.inScene) return;
			Engine.Message(pair.trigger.gameObject, method, pair.body, true);
			Engine.Message(pair.body.gameObject, method, pair.trigger, true);
		}
	}
}
