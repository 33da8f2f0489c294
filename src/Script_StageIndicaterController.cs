/// <summary>
/// Holds a stage number that starts at 1, with a maximum of 10. StageNext and StagePrev step it by
/// one and stop once it equals stageMaxCount or 0, and OnGUI draws it as a fixed-position label.
/// </summary>
[System.Serializable]
public class Script_StageIndicaterController : UnityEngine.MonoBehaviour {
	public int stageSelected;
	public int stageMaxCount;
	public UnityEngine.GUISkin skin;

	public Script_StageIndicaterController() {
		stageSelected = 1;
		stageMaxCount = 10;
	}

	public void Start() {
	}

	public void Update() {
	}

	public void StageNext() {
		if (stageSelected == stageMaxCount) return;
		stageSelected++;
	}

	public void StagePrev() {
		if (stageSelected == 0) return;
		stageSelected--;
	}

	public void OnGUI() {
		UnityEngine.GUI.skin = skin;
		UnityEngine.GUI.Label(new UnityEngine.Rect(100f, 100f, 200f, 200f), "Stage:" + stageSelected);
	}
}
