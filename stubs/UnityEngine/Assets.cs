// Stand-in for the Unity engine: assets and the components that show or play them. What a person would
// see or hear (a new text, material or texture, a sound, an animation) is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public sealed class Mesh : Object {
	}

	public sealed class AudioClip : Object {
	}

	public sealed class Material : Object {
		internal Renderer owner;
		Texture texture;

		public Texture mainTexture {
			get => texture;
			set {
				texture = value;
				if (owner != null) Engine.Print(owner.name + " texture: " + value?.name);
			}
		}
	}

	public class Renderer : Component {
		public bool castShadows = true;
		public bool receiveShadows = true;
		Material current;

		// Reading it gives this renderer's own copy of the material, as in Unity.
		public Material material {
			get {
				if (current == null || current.owner != this) {
					current = current == null ? new Material { name = "Default" } : (Material)Instantiate(current);
					current.owner = this;
				}
				return current;
			}
			set {
				current = value;
				Engine.Print(name + " material: " + value?.name);
			}
		}
	}

	public sealed class TextMesh : Component {
		string shown;

		public string text {
			get => shown;
			set {
				if (value != shown) Engine.Print(name + ": " + value?.Replace("\n", " "));
				shown = value;
			}
		}
	}

	public sealed class AudioSource : Behaviour {
		public AudioClip clip;
		float level = 1;
		bool playing;

		public float volume {
			get => level;
			set {
				if (playing && value != level) Engine.Print("music volume " + value);
				level = value;
			}
		}

		public void PlayOneShot(AudioClip sound) => PlayOneShot(sound, 1);
		public void PlayOneShot(AudioClip sound, float volumeScale) => Engine.Print("sound: " + sound?.name);

		public void Play() {
			playing = true;
			Engine.Print("music: " + clip?.name);
		}

		public void Stop() {
			if (playing) Engine.Print("music stops");
			playing = false;
		}
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

	public sealed class AnimationState {
		public string name;
		public float length;
		public float speed = 1;
		public WrapMode wrapMode;
	}

	// Clips have no keyframes here (the art is missing): playing one moves nothing, but it is shown.
	public sealed class Animation : Behaviour, IEnumerable {
		List<AnimationState> states = new List<AnimationState>();
		public bool animatePhysics;
		public AnimationCullingType cullingType;
		public WrapMode wrapMode;
		bool playing;

		// The host's way to give the animation a clip.
		public void AddClip(string clipName, float length) => states.Add(new AnimationState { name = clipName, length = length });

		public bool Play() {
			playing = true;
			Engine.Print(name + " animation plays");
			return true;
		}

		public void Stop() {
			if (playing) Engine.Print(name + " animation stops");
			playing = false;
		}

		public IEnumerator GetEnumerator() => states.GetEnumerator();

		internal override Component Copy() {
			var copy = (Animation)base.Copy();
			copy.states = states.Select(s => new AnimationState { name = s.name, length = s.length, speed = s.speed, wrapMode = s.wrapMode }).ToList();
			return copy;
		}
	}

	// A plain top-down view: the screen's right is world -x, its top world -z, its depth the height below.
	public sealed class Camera : Behaviour {
		const float PixelsPerUnit = 64;

		public Vector3 WorldToScreenPoint(Vector3 p) {
			var c = transform.position;
			return new Vector3(Screen.width / 2f - (p.x - c.x) * PixelsPerUnit, Screen.height / 2f - (p.z - c.z) * PixelsPerUnit, c.y - p.y);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) {
			var c = transform.position;
			return new Vector3(c.x - (s.x - Screen.width / 2f) / PixelsPerUnit, c.y - s.z, c.z - (s.y - Screen.height / 2f) / PixelsPerUnit);
		}
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// The host registers an asset under its path; a GameObject leaves the scene, so only copies of it run.
		public static void Register(string path, Object asset) {
			Engine.Remove(asset, false);
			assets[path] = asset;
		}

		// A registered asset, else a blank placeholder of that type named after the path's last part.
		public static Object Load(string path, Type type) {
			if (assets.TryGetValue(path, out var asset) && type.IsInstanceOfType(asset)) return asset;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			var placeholder = type == typeof(GameObject) ? new GameObject(name) : (Object)Activator.CreateInstance(type);
			placeholder.name = name;
			Register(path, placeholder);
			return placeholder;
		}
	}
}
