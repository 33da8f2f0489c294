// Stand-in for the Unity engine: input and immediate-mode GUI. The host sets the input for the next
// frame with the methods marked "host"; points are given as the GUI gives them (origin top left) and
// turned into Unity's screen points (origin bottom left) for the mouse and touches.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Menu, F1 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly bool[] down = new bool[3], up = new bool[3], pressed = new bool[3];
		static Touch? finger;
		internal static Vector2? click;

		public static Vector3 mousePosition { get; private set; }
		// Lying flat the phone reads 0, 0, -1.
		public static Vector3 acceleration { get; private set; } = new Vector3(0, 0, -1);
		public static int touchCount => finger == null ? 0 : 1;
		public static Touch GetTouch(int index) => finger.Value;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetMouseButtonDown(int button) => down[button];
		public static bool GetMouseButtonUp(int button) => up[button];

		// host: a key is held until it is released.
		public static void HoldKey(KeyCode key, bool hold) {
			if (hold) held.Add(key); else held.Remove(key);
		}

		// host
		public static void Tilt(float x, float y) => acceleration = new Vector3(x, y, -1);

		// host: a button goes down this frame; a click is also offered to the GUI.
		public static void PressMouse(int button, float x, float y, bool guiClick) {
			MoveMouse(x, y);
			down[button] = pressed[button] = true;
			if (guiClick) click = new Vector2(x, y);
		}

		// host: a button goes up this frame; a press that a scene now gone took is not seen to end.
		public static void ReleaseMouse(int button) {
			up[button] = pressed[button];
			pressed[button] = false;
		}

		// host
		public static void MoveMouse(float x, float y) => mousePosition = new Vector3(x, Screen.height - y, 0);

		// host: one finger, which moves the mouse position too, as on a phone.
		public static void SetTouch(TouchPhase phase, float x, float y) {
			MoveMouse(x, y);
			finger = new Touch { phase = phase, position = mousePosition };
		}

		internal static void EndFrame() {
			down[0] = down[1] = down[2] = up[0] = up[1] = up[2] = false;
			finger = null;
			click = null;
		}

		internal static void ForgetPresses() => pressed[0] = pressed[1] = pressed[2] = false;

		internal static void Reset() {
			EndFrame();
			ForgetPresses();
			held.Clear();
			Tilt(0, 0);
			mousePosition = Vector3.zero;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"{x:0},{y:0} {width:0}x{height:0}";
	}

	public sealed class GUISkin : Object {
	}

	public sealed class GUIStyle {
	}

	public sealed class GUIContent {
		public string text;

		public GUIContent(string text, Texture image) {
			this.text = text;
		}
	}

	// Each control drawn is listed; the list is printed whenever it differs from the last frame's.
	public static class GUI {
		public static GUISkin skin;

		// True when the host's click of this frame falls inside; the click is then used.
		public static bool Button(Rect position, GUIContent content) {
			Engine.Draw("button \"" + content.text.Replace("\n", " ") + "\" at " + position);
			if (Input.click is Vector2 p && position.Contains(p)) {
				Input.click = null;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text) => Engine.Draw("label \"" + text.Replace("\n", " ") + "\" at " + position);
	}
}
