// Stand-in for the Unity engine: objects, components, scripts and transforms, plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		public static Object Instantiate(Object original) =>
			original is GameObject go ? Engine.Copy(go) : original.Copy();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copy = Instantiate(original);
			// Only the position is applied; the rotation argument is ignored, where Unity sets the
			// copy's rotation too.
			if (copy is GameObject go) go.transform.position = position;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object o) => Engine.Destroy(o);

		internal virtual Object Copy() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> parts = new List<Component>();
		internal bool inScene = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public GameObject gameObject => this;
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Collider collider => (Collider)GetComponent(typeof(Collider));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Animation animation => (Animation)GetComponent(typeof(Animation));

		// Searches the live objects of the current scene at any depth.
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.go = this;
			parts.Add(c);
			Engine.Added(c);
			return c;
		}

		public Component AddComponent(string className) => AddComponent(Engine.ScriptType(className));
		public Component GetComponent(Type type) => parts.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string typeName) => parts.FirstOrDefault(c => c.GetType().Name == typeName);

		public void SendMessage(string method) => Send(method, null, false);
		public void SendMessage(string method, object value) => Send(method, value, true);

		void Send(string method, object value, bool hasValue) {
			if (!Engine.Message(this, method, value, hasValue)) Debug.LogError("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public Rigidbody rigidbody => go.rigidbody;
		public Renderer renderer => go.renderer;
		public Collider collider => go.collider;
		public AudioSource audio => go.audio;
		public Animation animation => go.animation;
		public Component GetComponent(Type type) => go.GetComponent(type);
		public Component GetComponent(string typeName) => go.GetComponent(typeName);
		internal new virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component {
	}

	// A script: the engine calls its Awake, Start, FixedUpdate, Update, OnGUI and trigger methods by name.
	public class MonoBehaviour : Behaviour {
		internal bool started;
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		internal override Component Copy() {
			var copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	// Position without rotation or scale from the parent: a child keeps its offset when the parent moves.
	public sealed class Transform : Component, IEnumerable {
		Vector3 local, euler, scale = new Vector3(1, 1, 1);
		Transform up;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			get => up == null ? local : up.position + local;
			set => local = up == null ? value : value - up.position;
		}

		public Vector3 localScale { get => scale; set => scale = value; }

		// Read back within 0-360, as Unity does.
		public Vector3 eulerAngles {
			get => new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
			set => euler = value;
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get => up;
			set {
				var world = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// Adds the angles to the stored Euler values, which matches Unity's Rotate only for turns
		/// about a single axis.
		/// </summary>
		public void Rotate(Vector3 angles) => euler = euler + angles;

		public void LookAt(Transform target) {
			var d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			euler = new Vector3(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		internal void CopyFrom(Transform original, Transform parent) {
			local = original.local;
			euler = original.euler;
			scale = original.scale;
			up = parent;
			parent?.children.Add(this);
		}

		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}
}
