/// <summary>
/// Keeps a physics ball inside the camera view and moves it with arrow keys or device tilt. Update
/// clamps the ball to the screen edges, damps its velocity there and respawns it after a fall,
/// while FixedUpdate applies the input forces.
/// </summary>
[System.Serializable]
public class Script_BallControll_Title : UnityEngine.MonoBehaviour {
	public UnityEngine.Camera cam;

	public Script_BallControll_Title() {
	}

	public void Start() {
	}

	public void Update() {
		UnityEngine.Vector3 screenPos = cam.WorldToScreenPoint(transform.position);
		// Clamping yields exactly 0 or the screen size, which is what the edge tests below match.
		if (!(screenPos.x >= 0)) screenPos.x = 0; else if (!(screenPos.x <= UnityEngine.Screen.width)) screenPos.x = UnityEngine.Screen.width;
		if (!(screenPos.y >= 0)) screenPos.y = 0; else if (!(screenPos.y <= UnityEngine.Screen.height)) screenPos.y = UnityEngine.Screen.height;
		if (screenPos.x == 0 || screenPos.x == UnityEngine.Screen.width) {
			// screenPos.z still holds the camera distance from WorldToScreenPoint, so the ball
			// comes back at the same depth.
			transform.position = cam.ScreenToWorldPoint(screenPos);
			rigidbody.velocity = new UnityEngine.Vector3(rigidbody.velocity.x / 2, 0, rigidbody.velocity.z);
		} else if (screenPos.y == 0 || screenPos.y == UnityEngine.Screen.height) {
			transform.position = cam.ScreenToWorldPoint(screenPos);
			rigidbody.velocity = new UnityEngine.Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z / 2);
		}
		if (!(transform.position.y >= -1)) {
			transform.position = new UnityEngine.Vector3(0f, 5f, 0f);
			rigidbody.velocity = UnityEngine.Vector3.zero;
		}
	}

	public void FixedUpdate() {
		// Only one arrow key acts per physics step, checked in the order Up, Down, Left, Right.
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow)) rigidbody.AddForce(0f, 0f, -50f); else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.DownArrow)) rigidbody.AddForce(0f, 0f, 50f); else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow)) rigidbody.AddForce(50f, 0f, 0f); else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow)) rigidbody.AddForce(-50f, 0f, 0f);
		// Tilt is scaled by the stored Kando value, which the title screen sets between -25 and
		// -200.
		rigidbody.AddForce(UnityEngine.Input.acceleration.x * UnityEngine.PlayerPrefs.GetInt("Kando"), 0, UnityEngine.Input.acceleration.y * UnityEngine.PlayerPrefs.GetInt("Kando"));
	}
}
