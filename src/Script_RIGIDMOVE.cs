/// <summary>
/// Destroys its own game object once it drops below world height -10.
/// </summary>
[System.Serializable]
public class Script_RIGIDMOVE : UnityEngine.MonoBehaviour {
	public Script_RIGIDMOVE() {
	}

	public void Start() {
	}

	public void Update() {
		if (!(transform.position.y >= -10)) UnityEngine.Object.Destroy(gameObject);
	}
}
