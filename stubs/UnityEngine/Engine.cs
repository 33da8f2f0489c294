// Stand-in for the Unity engine: its core, the scene and the frame loop. Not a Unity API: the host
// program (player/) builds scenes and runs frames through this class, and everything a person would
// see or hear is printed through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 0.02f;
		public static System.IO.TextWriter Out = Console.Out;
		// Called with a scene's name to build its objects; the engine wakes them when it returns.
		public static Action<string> BuildScene;
		// Live objects and components of the current scene, in creation order.
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<string> drawn = new List<string>(), lastDrawn = new List<string>();
		internal static string nextLevel;
		static bool building;
		static double time, fixedDue;
		static int frame;

		public static void Print(string line) => Out.WriteLine(line);

		// Forgets everything: scene, assets, input, time and the level to load.
		public static void Reset() {
			ClearScene();
			lastDrawn.Clear();
			Resources.assets.Clear();
			Input.Reset();
			nextLevel = null; time = fixedDue = 0; frame = 0; Time.timeScale = 1; Time.fixedTime = 0;
		}

		// Runs the action as scene building: the scripts added meanwhile wake (Awake) when it ends.
		public static void Build(Action build) {
			int first = components.Count;
			building = true;
			try { build(); } finally { building = false; }
			foreach (var c in components.Skip(first).ToList()) Awake(c);
		}

		public static void LoadScene(string name) {
			ClearScene();
			Input.ForgetPresses();
			Print("== scene " + name + " ==");
			Build(() => BuildScene(name));
		}

		static void ClearScene() {
			foreach (var o in objects) o.inScene = false;
			objects.Clear(); components.Clear(); coroutines.Clear(); doomed.Clear(); Physics.touching.Clear();
		}

		// One frame of 0.02 s: Start, FixedUpdate and physics, Update, coroutines, OnGUI, then the end of the frame.
		public static void Frame() {
			RunStarts();
			fixedDue += FrameTime * Time.timeScale;
			while (fixedDue >= FrameTime - 1e-6) {
				fixedDue -= FrameTime;
				Time.fixedTime += FrameTime;
				Broadcast("FixedUpdate");
				Physics.Step(FrameTime);
			}
			RunStarts();
			Broadcast("Update");
			foreach (var c in coroutines.ToList())
				if (coroutines.Contains(c) && c.owner.gameObject.inScene && c.frame < frame && time >= c.wakeAt - 1e-6) Step(c);
			drawn = new List<string>();
			Broadcast("OnGUI");
			if (!drawn.SequenceEqual(lastDrawn)) foreach (var line in drawn) Print("gui " + line);
			lastDrawn = drawn;
			time += Time.deltaTime;
			frame++;
			foreach (var o in doomed.ToList()) Remove(o, true);
			doomed.Clear();
			Input.EndFrame();
			if (nextLevel != null) {
				string level = nextLevel;
				nextLevel = null;
				LoadScene(level);
			}
		}

		internal static void Draw(string control) => drawn.Add(control);

		static void RunStarts() {
			for (int i = 0; i < components.Count; i++)
				if (components[i] is MonoBehaviour mb && !mb.started) {
					mb.started = true;
					Call(mb, "Start", null, false);
				}
		}

		static void Broadcast(string method) {
			foreach (var c in components.ToList())
				if (c is MonoBehaviour mb && mb.started && mb.gameObject.inScene) Call(mb, method, null, false);
		}

		internal static void Awake(Component c) {
			if (c is MonoBehaviour mb && !building && c.gameObject.inScene) Call(mb, "Awake", null, false);
		}

		internal static void Added(Component c) {
			if (!c.gameObject.inScene) return;
			components.Add(c);
			Awake(c);
		}

		// Calls the script's method, private ones too; a method that returns IEnumerator runs as a coroutine.
		internal static bool Call(MonoBehaviour mb, string name, object value, bool hasValue) {
			var key = (mb.GetType(), name);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			if (method == null) return false;
			try {
				var args = method.GetParameters().Length == 0 ? null : new[] { hasValue ? value : null };
				if (method.Invoke(mb, args) is IEnumerator routine) StartCoroutine(mb, routine);
			} catch (TargetInvocationException e) {
				Print("error: " + mb.GetType().Name + "." + name + ": " + e.InnerException.Message);
			}
			return true;
		}

		internal static bool Message(GameObject go, string method, object value, bool hasValue) {
			bool received = false;
			foreach (var mb in go.parts.OfType<MonoBehaviour>().ToList()) received |= Call(mb, method, value, hasValue);
			return received;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c) {
			bool more;
			try { more = c.routine.MoveNext(); } catch (Exception e) {
				Print("error: " + c.owner.GetType().Name + ": " + e.Message);
				more = false;
			}
			if (!more) { coroutines.Remove(c); return; }
			c.frame = frame;
			c.wakeAt = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : time;
		}

		internal static void Destroy(Object o) {
			if (o != null && !doomed.Contains(o)) doomed.Add(o);
		}

		// Takes an object out of the scene: destroyed, or made an asset that only Instantiate copies.
		internal static void Remove(Object o, bool destroyed) {
			if (o is Component c) {
				c.gameObject.parts.Remove(c);
				components.Remove(c);
			} else if (o is GameObject go && go.inScene) {
				if (destroyed) {
					Print(go.name + " is gone");
					go.transform.parent = null;
				}
				Unscene(go);
			}
		}

		static void Unscene(GameObject go) {
			foreach (Transform child in go.transform) Unscene(child.gameObject);
			go.inScene = false;
			objects.Remove(go);
			components.RemoveAll(p => p.gameObject == go);
		}

		internal static Type ScriptType(string name) =>
			AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));

		internal static GameObject Copy(GameObject original) {
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			// References inside the copied hierarchy point at the copies, as in Unity.
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
			Print(copy.name + " appears");
			foreach (var c in map.Values.OfType<Component>().ToList()) Awake(c);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject(original.name) { tag = original.tag };
			go.transform.CopyFrom(original.transform, parent);
			map[original] = go;
			map[original.transform] = go.transform;
			foreach (var part in original.parts.Where(p => !(p is Transform))) {
				var c = part.Copy();
				c.go = go;
				go.parts.Add(c);
				components.Add(c);
				map[part] = c;
			}
			foreach (Transform child in original.transform) Copy(child.gameObject, go.transform, map);
			return go;
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal int frame;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
