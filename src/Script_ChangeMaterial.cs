/// <summary>
/// Cycles this object's material through six colours loaded from Resources. It advances one step on
/// each middle mouse click, and each time a Player-tagged collider enters its trigger.
/// </summary>
[System.Serializable]
public class Script_ChangeMaterial : UnityEngine.MonoBehaviour {
	private UnityEngine.Material[] materials;
	private int index;

	public Script_ChangeMaterial() {
	}

	public void Start() {
		materials = new UnityEngine.Material[6];
		materials[0] = (UnityEngine.Material)UnityEngine.Resources.Load("Color/Blue", typeof(UnityEngine.Material));
		materials[1] = (UnityEngine.Material)UnityEngine.Resources.Load("Color/Green", typeof(UnityEngine.Material));
		materials[2] = (UnityEngine.Material)UnityEngine.Resources.Load("Color/Pink", typeof(UnityEngine.Material));
		materials[3] = (UnityEngine.Material)UnityEngine.Resources.Load("Color/Red", typeof(UnityEngine.Material));
		materials[4] = (UnityEngine.Material)UnityEngine.Resources.Load("Color/Sky", typeof(UnityEngine.Material));
		materials[5] = (UnityEngine.Material)UnityEngine.Resources.Load("Color/Yellow", typeof(UnityEngine.Material));
		// index still holds its default of 0 here, so the object starts with the first material
		// loaded.
		renderer.material = materials[index];
	}

	public void Update() {
		if (UnityEngine.Input.GetMouseButtonDown(2)) {
			index++;
			// Wraps after the sixth material: index 5 advances to 6, which resets to 0.
			if (index > materials.Length - 1) index = 0;
			renderer.material = materials[index];
		}
	}

	public void OnTriggerEnter(UnityEngine.Collider myTrigger) {
		// This is the same advance-and-wrap as the click path in Update.
		if (myTrigger.tag == "Player") {
			index++;
			if (index > materials.Length - 1) index = 0;
			renderer.material = materials[index];
		}
	}
}
