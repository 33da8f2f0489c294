/// <summary>
/// Plays the splash clip once on this object's AudioSource whenever any collider enters its
/// trigger.
/// </summary>
[System.Serializable]
public class Script_Water : UnityEngine.MonoBehaviour {
	public UnityEngine.AudioClip WaterSprushSound;
	public UnityEngine.GameObject WaterSprush;

	public Script_Water() {
	}

	public void Start() {
	}

	public void Update() {
	}

	public void OnTriggerEnter(UnityEngine.Collider col) => audio.PlayOneShot(WaterSprushSound, 1f);
}
