/// <summary>
/// Tells GameController to run GameGoal the first time a Player-tagged object enters this trigger,
/// and GoalFlag then blocks any repeats.
/// </summary>
[System.Serializable]
public class Script_Goal : UnityEngine.MonoBehaviour {
	public object GoalFlag;

	public Script_Goal() {
	}

	public void Start() => GoalFlag = false;

	public void OnTriggerEnter(UnityEngine.Collider myTrigger) {
		if (myTrigger.gameObject.tag == "Player" && Equals(GoalFlag, false)) {
			GoalFlag = true;
			UnityEngine.GameObject.Find("GameController").SendMessage("GameGoal");
		}
	}
}
