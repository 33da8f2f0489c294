/// <summary>
/// Relays trigger events to GameController through SendMessage, using this object's name as the
/// message. An object named Gate3_Flag instead sends Gate3_Flag_On on enter and Gate3_Flag_Off on
/// exit.
/// </summary>
[System.Serializable]
public class Script_TutorialFlag : UnityEngine.MonoBehaviour {
	public Script_TutorialFlag() {
	}

	public void OnTriggerEnter(UnityEngine.Collider myTrigger) {
		if (gameObject.name == "Gate3_Flag") UnityEngine.GameObject.Find("GameController").SendMessage("Gate3_Flag_On"); else UnityEngine.GameObject.Find("GameController").SendMessage(gameObject.name);
	}

	public void OnTriggerExit(UnityEngine.Collider myTrigger) {
		if (gameObject.name == "Gate3_Flag") UnityEngine.GameObject.Find("GameController").SendMessage("Gate3_Flag_Off");
	}
}
