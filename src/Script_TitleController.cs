/// <summary>
/// Runs the title screen: a four-faced stage selector that turns with drags, flicks or arrow
/// buttons, a Start button for playable stages, a ball-speed toggle and progress-coloured title
/// letters. Awake updates the play counter, seeds defaults on a first run and applies the
/// frame-rate setting, and Start restores the last selection. PlayerPrefs hold the shared state:
/// Cleard marks stages up to it as cleared and the next one as playable, Selected is the chosen
/// stage and Kando is the tilt factor the ball reads. Every selection change saves Selected and
/// calls StageSelectorFaceChange.
/// </summary>
[System.Serializable]
public class Script_TitleController : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Its z rotation decides which of the four StageSelectors faces is in front.
	/// </summary>
	public UnityEngine.GameObject StageIndicater;
	public UnityEngine.AudioClip touchSound;
	public UnityEngine.AudioClip StageSelectSound;
	/// <summary>
	/// Current stage, from 0 for the tutorial through StageMax, wrapping at both ends and mirrored
	/// to PlayerPrefs Selected.
	/// </summary>
	private int StageNumber;
	public int StageMax;
	/// <summary>
	/// Faces set at quarter turns around StageIndicater; StageSelectorFaceChange indexes 0 to 3, so
	/// there must be at least four.
	/// </summary>
	public UnityEngine.GameObject[] StageSelectors;
	private UnityEngine.Material[] TitleMaterials;
	public UnityEngine.GameObject MainCam;
	/// <summary>
	/// Minimum release distance, in pixels, for a horizontal flick to change the stage.
	/// </summary>
	public int flickRange;
	/// <summary>
	/// Press position for the flick test; touchMovePos is the last position used for dragging, so
	/// each frame turns the selector only by new movement.
	/// </summary>
	private UnityEngine.Vector2 touchBeginPos;
	private UnityEngine.Vector2 touchMovePos;
	private UnityEngine.Vector3 touchBeginAngles;
	private int StageSelectorCurrentFace;
	public UnityEngine.Texture2D StartTexture;
	public UnityEngine.GUISkin skin;
	public UnityEngine.GUISkin skin2;
	public float btnSize;
	private string stageTitle;

	public Script_TitleController() {
		StageMax = 20;
		flickRange = 40;
		StageSelectorCurrentFace = 1;
		btnSize = 1f;
		stageTitle = "Stage Title";
	}

	public void Awake() {
		int playCount = UnityEngine.PlayerPrefs.GetInt("PlayCounter");
		playCount++;
		UnityEngine.PlayerPrefs.SetInt("PlayCounter", playCount);
		// GetInt returns 0 for a missing key, so a first run with no progress seeds these
		// defaults. Cleard -1 leaves only stage 0 playable, since a stage is playable when it is
		// at most Cleard + 1.
		if (UnityEngine.PlayerPrefs.GetInt("PlayCounter") == 1 && UnityEngine.PlayerPrefs.GetInt("Cleard") == 0) {
			UnityEngine.PlayerPrefs.SetInt("Cleard", -1);
			UnityEngine.PlayerPrefs.SetInt("Selected", 0);
			UnityEngine.PlayerPrefs.SetInt("Kando", -100);
			UnityEngine.PlayerPrefs.SetInt("Interstisials", -1);
			UnityEngine.PlayerPrefs.SetFloat("TimeScale", 1f);
			// FPS 0 means no fixed rate, because FPSSet turns vsync on for any value of 1 or less.
			UnityEngine.PlayerPrefs.SetFloat("FPS", 0f);
		}
		FPSSet();
		UnityEngine.PlayerPrefs.SetInt("DebugMode", 0);
		if (UnityEngine.PlayerPrefs.GetInt("DebugMode") == 1) UnityEngine.PlayerPrefs.SetInt("Cleard", StageMax);
		UnityEngine.Debug.Log("Play Counter->" + UnityEngine.PlayerPrefs.GetInt("PlayCounter") + " Cleard Stage->" + UnityEngine.PlayerPrefs.GetInt("Cleard"));
		TitleMaterials = new UnityEngine.Material[4];
		TitleMaterials[0] = (UnityEngine.Material)UnityEngine.Resources.Load("Color/White", typeof(UnityEngine.Material));
		TitleMaterials[1] = (UnityEngine.Material)UnityEngine.Resources.Load("Color/GreenParl", typeof(UnityEngine.Material));
		TitleMaterials[2] = (UnityEngine.Material)UnityEngine.Resources.Load("Color/PinkParl", typeof(UnityEngine.Material));
		TitleMaterials[3] = (UnityEngine.Material)UnityEngine.Resources.Load("Color/Gold", typeof(UnityEngine.Material));
		int materialIndex;
		// Title letters change with progress: gold with all StageMax stages cleared, pink from 15,
		// green from 10, white otherwise.
		if (UnityEngine.PlayerPrefs.GetInt("Cleard") == StageMax) materialIndex = 3; else if (UnityEngine.PlayerPrefs.GetInt("Cleard") >= 15) materialIndex = 2; else if (UnityEngine.PlayerPrefs.GetInt("Cleard") >= 10) materialIndex = 1; else materialIndex = 0;
		UnityEngine.GameObject.Find("K").renderer.material = TitleMaterials[materialIndex];
		UnityEngine.GameObject.Find("o1").renderer.material = TitleMaterials[materialIndex];
		UnityEngine.GameObject.Find("O2").renderer.material = TitleMaterials[materialIndex];
		UnityEngine.GameObject.Find("R").renderer.material = TitleMaterials[materialIndex];
	}

	public void Start() {
		UnityEngine.Debug.Log("Screen.sleepTimeout=" + UnityEngine.Screen.sleepTimeout);
		UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
		UnityEngine.Debug.Log("Screen.sleepTimeout=" + UnityEngine.Screen.sleepTimeout);
		UnityEngine.Debug.Log(UnityEngine.Application.systemLanguage.ToString());
		// Restores the stage chosen last time and paints the faces for it.
		StageNumber = UnityEngine.PlayerPrefs.GetInt("Selected");
		StageSelectorFaceChange(StageNumber);
	}

	public void Update() {
		// A single touch starting, or a left mouse press, records where the gesture began and the
		// selector's rotation at that moment.
		if (UnityEngine.Input.touchCount == 1 && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began) {
			touchBeginPos = UnityEngine.Input.GetTouch(0).position;
			touchMovePos = touchBeginPos;
			touchBeginAngles = StageIndicater.transform.eulerAngles;
		} else if (UnityEngine.Input.GetMouseButtonDown(0)) {
			touchBeginPos = UnityEngine.Input.mousePosition;
			touchMovePos = touchBeginPos;
			touchBeginAngles = StageIndicater.transform.eulerAngles;
		}
		// Only touch drags turn the selector, and only within about a quarter turn of the start
		// angle. eulerAngles stay in 0 to 360, so a difference of 270 or more also counts as
		// close: a begin angle of 350 and a current angle of 10 give 340, which is a 20 degree
		// turn across the wrap.
		if (UnityEngine.Input.touchCount == 1 && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved && (UnityEngine.Mathf.Abs(touchBeginAngles.z - StageIndicater.transform.eulerAngles.z) <= 90 || !(UnityEngine.Mathf.Abs(touchBeginAngles.z - StageIndicater.transform.eulerAngles.z) < 270))) {
			// Turns the selector one degree per 5 pixels of horizontal movement: a position 50
			// pixels left of touchMovePos adds 10 degrees.
			float dragAngle = StageIndicater.transform.eulerAngles.z + (touchMovePos.x - UnityEngine.Input.mousePosition.x) / 5;
			UnityEngine.Vector3 dragAngles = StageIndicater.transform.eulerAngles;
			dragAngles.z = dragAngle;
			StageIndicater.transform.eulerAngles = dragAngles;
			touchMovePos = UnityEngine.Input.GetTouch(0).position;
		}
		// Stays zero unless a touch ended or the left mouse button was released this frame, so the
		// block below runs only on release.
		UnityEngine.Vector2 releasePos = UnityEngine.Vector2.zero;
		if (UnityEngine.Input.touchCount == 1 && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended) {
			releasePos = UnityEngine.Input.GetTouch(0).position;
		} else if (UnityEngine.Input.GetMouseButtonUp(0)) releasePos = UnityEngine.Input.mousePosition;
		if (releasePos != UnityEngine.Vector2.zero) {
			// Snaps to the nearest quarter turn; for example, 130 degrees gives round(1.44) = 1,
			// so the angle becomes 90.
			float snapAngle = UnityEngine.Mathf.Round(StageIndicater.transform.eulerAngles.z / 90f) * 90f;
			UnityEngine.Vector3 snapAngles = StageIndicater.transform.eulerAngles;
			snapAngles.z = snapAngle;
			StageIndicater.transform.eulerAngles = snapAngles;
			// A mostly vertical release only logs up or down, while a mostly horizontal one beyond
			// flickRange changes the stage.
			if (!(UnityEngine.Mathf.Abs(touchBeginPos.y - releasePos.y) <= UnityEngine.Mathf.Abs(touchBeginPos.x - releasePos.x))) {
				if (!(touchBeginPos.y - releasePos.y >= flickRange * -1)) UnityEngine.Debug.Log("up flick"); else if (!(touchBeginPos.y - releasePos.y <= flickRange)) UnityEngine.Debug.Log("down flick");
			} else if (!(touchBeginPos.x - releasePos.x >= flickRange * -1)) {
				UnityEngine.Debug.Log("right flick");
				StageNumber--;
				if (StageNumber < 0) StageNumber = StageMax;
				UnityEngine.PlayerPrefs.SetInt("Selected", StageNumber);
				StageSelectorFaceChange(StageNumber);
				audio.PlayOneShot(StageSelectSound, 1f);
			} else if (!(touchBeginPos.x - releasePos.x <= flickRange)) {
				UnityEngine.Debug.Log("left flick");
				StageNumber++;
				if (StageNumber > StageMax) StageNumber = 0;
				UnityEngine.PlayerPrefs.SetInt("Selected", StageNumber);
				StageSelectorFaceChange(StageNumber);
				audio.PlayOneShot(StageSelectSound, 1f);
			}
		}
	}

	/// <summary>
	/// Paints the front face and its two neighbours with preview textures for the current, previous
	/// and next stage. The front face comes from the selector's z angle, so callers set the
	/// rotation first. Neighbours wrap around 0..StageMax, and any stage beyond Cleard + 1 becomes
	/// -1, so StageView/Stage-1 is loaded in its place.
	/// </summary>
	public void StageSelectorFaceChange(int stageNumber) {
		UnityEngine.Debug.Log(" Angle->" + StageIndicater.transform.eulerAngles.z);
		int prevStage = stageNumber - 1;
		if (prevStage < 0) prevStage = StageMax;
		int nextStage = stageNumber + 1;
		if (nextStage > StageMax) nextStage = 0;
		// The title is built from the real number before the lock check below can turn stageNumber
		// into -1.
		if (stageNumber == 0) stageTitle = "Tutorial"; else stageTitle = "Stage" + stageNumber;
		// Example with Cleard 3 and stage 5: previous 4 stays, while 5 and 6 both become -1.
		if (prevStage > UnityEngine.PlayerPrefs.GetInt("Cleard") + 1) prevStage = -1;
		if (stageNumber > UnityEngine.PlayerPrefs.GetInt("Cleard") + 1) stageNumber = -1;
		if (nextStage > UnityEngine.PlayerPrefs.GetInt("Cleard") + 1) nextStage = -1;
		// The thresholds sit 2 degrees past 0, 90 and 180, so a snapped angle that reads slightly
		// high still picks that face. Below 2 degrees, face 0 is in front, with face 3 before it
		// and face 1 after it.
		if (!(StageIndicater.transform.eulerAngles.z >= 2)) {
			UnityEngine.Debug.Log("Face1:" + stageNumber);
			StageSelectors[3].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + prevStage, typeof(UnityEngine.Texture));
			StageSelectors[0].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + stageNumber, typeof(UnityEngine.Texture));
			StageSelectors[1].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + nextStage, typeof(UnityEngine.Texture));
		} else if (!(StageIndicater.transform.eulerAngles.z >= 92)) {
			UnityEngine.Debug.Log("Face2:" + stageNumber);
			StageSelectors[0].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + prevStage, typeof(UnityEngine.Texture));
			StageSelectors[1].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + stageNumber, typeof(UnityEngine.Texture));
			StageSelectors[2].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + nextStage, typeof(UnityEngine.Texture));
		} else if (!(StageIndicater.transform.eulerAngles.z >= 182)) {
			UnityEngine.Debug.Log("Face3:" + stageNumber);
			StageSelectors[1].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + prevStage, typeof(UnityEngine.Texture));
			StageSelectors[2].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + stageNumber, typeof(UnityEngine.Texture));
			StageSelectors[3].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + nextStage, typeof(UnityEngine.Texture));
		} else {
			UnityEngine.Debug.Log("Face4:" + stageNumber);
			StageSelectors[2].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + prevStage, typeof(UnityEngine.Texture));
			StageSelectors[3].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + stageNumber, typeof(UnityEngine.Texture));
			StageSelectors[0].renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("StageView/Stage" + nextStage, typeof(UnityEngine.Texture));
		}
	}

	/// <summary>
	/// OnGUI can run several times per frame, so every pass rereads PlayerPrefs, and a button's
	/// block runs in the pass that registers the click.
	/// </summary>
	public void OnGUI() {
		UnityEngine.GUI.skin = skin;
		btnSize = 1f;
		string fpsLabel = null;
		if (UnityEngine.PlayerPrefs.GetInt("DebugMode") == 1) {
			// An FPS of 1 or less shows the first label, matching FPSSet's vsync mode.
			if (!(UnityEngine.PlayerPrefs.GetFloat("FPS") > 1)) fpsLabel = "FPS:自動"; else fpsLabel = "FPS:" + UnityEngine.PlayerPrefs.GetFloat("FPS");
			UnityEngine.Rect fpsRect = new UnityEngine.Rect(UnityEngine.Screen.width * 0.1f - 150, UnityEngine.Screen.height * 0.4f, 300f, 100f);
			if (UnityEngine.GUI.Button(fpsRect, new UnityEngine.GUIContent(fpsLabel, StartTexture))) {
				// Each press steps the rate from vsync to 10, then 15, 20 and so on up to 50, then
				// back to vsync at 0.
				if (!(UnityEngine.PlayerPrefs.GetFloat("FPS") > 1)) UnityEngine.PlayerPrefs.SetFloat("FPS", 10f); else if (!(UnityEngine.PlayerPrefs.GetFloat("FPS") < 49)) UnityEngine.PlayerPrefs.SetFloat("FPS", 0f); else UnityEngine.PlayerPrefs.SetFloat("FPS", UnityEngine.PlayerPrefs.GetFloat("FPS") + 5);
				FPSSet();
			}
		}
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 400 * btnSize / 2, UnityEngine.Screen.height * 0.8f, 400 * btnSize, 130 * btnSize), "<< F l i c k >>");
		// Start is drawn only for playable stages, meaning the tutorial through one past Cleard.
		if (StageNumber <= UnityEngine.PlayerPrefs.GetInt("Cleard") + 1) {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 250 * btnSize / 2, UnityEngine.Screen.height * 0.9f, 250 * btnSize, 130 * btnSize), new UnityEngine.GUIContent("Start", StartTexture))) {
				audio.PlayOneShot(touchSound, 1f);
				// Odd selected stages send ShowInterstisials to MainCam before the Loading scene
				// is loaded.
				if (UnityEngine.PlayerPrefs.GetInt("Selected") % 2 == 1) MainCam.SendMessage("ShowInterstisials");
				UnityEngine.Application.LoadLevel("Loading");
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 250 * btnSize / 2, UnityEngine.Screen.height * 0.9f, 250 * btnSize, 130 * btnSize), new UnityEngine.GUIContent("Start", StartTexture))) {
				audio.PlayOneShot(touchSound, 1f);
				if (UnityEngine.PlayerPrefs.GetInt("Selected") % 2 == 1) MainCam.SendMessage("ShowInterstisials");
				UnityEngine.Application.LoadLevel("Loading");
			}
		}
		// The < button turns the selector to a quarter turn and selects the previous stage,
		// wrapping from 0 to StageMax.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.25f - 100 * btnSize / 2, UnityEngine.Screen.height * 0.9f, 100 * btnSize, 130 * btnSize), new UnityEngine.GUIContent("<", StartTexture))) {
			// Snaps to the nearest quarter turn.
			float prevAngle = UnityEngine.Mathf.Round(StageIndicater.transform.eulerAngles.z / 90f + 0.11111111f) * 90f;
			UnityEngine.Vector3 prevAngles = StageIndicater.transform.eulerAngles;
			prevAngles.z = prevAngle;
			StageIndicater.transform.eulerAngles = prevAngles;
			StageNumber--;
			if (StageNumber < 0) StageNumber = StageMax;
			UnityEngine.PlayerPrefs.SetInt("Selected", StageNumber);
			StageSelectorFaceChange(StageNumber);
			audio.PlayOneShot(StageSelectSound, 1f);
		}
		// The > button mirrors the < button, selecting the next stage and wrapping to 0 after
		// StageMax.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.75f - 100 * btnSize / 2, UnityEngine.Screen.height * 0.9f, 100 * btnSize, 130 * btnSize), new UnityEngine.GUIContent(">", StartTexture))) {
			// The -1/9 bias moves the round-up point to 55 degrees past a quarter turn: 130 gives
			// 1.44 - 0.11 = 1.33, which rounds to 90.
			float nextAngle = UnityEngine.Mathf.Round(StageIndicater.transform.eulerAngles.z / 90f - 0.11111111f) * 90f;
			UnityEngine.Vector3 nextAngles = StageIndicater.transform.eulerAngles;
			nextAngles.z = nextAngle;
			StageIndicater.transform.eulerAngles = nextAngles;
			StageNumber++;
			if (StageNumber > StageMax) StageNumber = 0;
			UnityEngine.PlayerPrefs.SetInt("Selected", StageNumber);
			StageSelectorFaceChange(StageNumber);
			audio.PlayOneShot(StageSelectSound, 1f);
		}
		// The speed button shows the current level and advances Kando on each press, cycling -25,
		// -50, -100, -150, -200 and back to -25; the ball multiplies tilt by this value.
		if (UnityEngine.PlayerPrefs.GetInt("Kando") == -25) {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 400 * btnSize / 2, UnityEngine.Screen.height * 0.15f, 400 * btnSize, 100 * btnSize), new UnityEngine.GUIContent("Ball Speed 1", StartTexture))) {
				UnityEngine.PlayerPrefs.SetInt("Kando", -50);
				audio.PlayOneShot(touchSound, 1f);
			}
		} else if (UnityEngine.PlayerPrefs.GetInt("Kando") == -50) {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 400 * btnSize / 2, UnityEngine.Screen.height * 0.15f, 400 * btnSize, 100 * btnSize), new UnityEngine.GUIContent("Ball Speed 2", StartTexture))) {
				UnityEngine.PlayerPrefs.SetInt("Kando", -100);
				audio.PlayOneShot(touchSound, 1f);
			}
		} else if (UnityEngine.PlayerPrefs.GetInt("Kando") == -100) {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 400 * btnSize / 2, UnityEngine.Screen.height * 0.15f, 400 * btnSize, 100 * btnSize), new UnityEngine.GUIContent("Ball Speed 3", StartTexture))) {
				UnityEngine.PlayerPrefs.SetInt("Kando", -150);
				audio.PlayOneShot(touchSound, 1f);
			}
		} else if (UnityEngine.PlayerPrefs.GetInt("Kando") == -150) {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 400 * btnSize / 2, UnityEngine.Screen.height * 0.15f, 400 * btnSize, 100 * btnSize), new UnityEngine.GUIContent("Ball Speed 4", StartTexture))) {
				UnityEngine.PlayerPrefs.SetInt("Kando", -200);
				audio.PlayOneShot(touchSound, 1f);
			}
		} else if (UnityEngine.PlayerPrefs.GetInt("Kando") == -200) {
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 400 * btnSize / 2, UnityEngine.Screen.height * 0.15f, 400 * btnSize, 100 * btnSize), new UnityEngine.GUIContent("Ball Speed 5", StartTexture))) {
				UnityEngine.PlayerPrefs.SetInt("Kando", -25);
				audio.PlayOneShot(touchSound, 1f);
			}
		} else if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.5f - 400 * btnSize / 2, UnityEngine.Screen.height * 0.15f, 400 * btnSize, 100 * btnSize), new UnityEngine.GUIContent("Ball Speed 3", StartTexture))) {
			UnityEngine.PlayerPrefs.SetInt("Kando", -100);
			audio.PlayOneShot(touchSound, 1f);
		}
		// Looks up StageLabel on every pass, and the text gains Clear once StageNumber is at most
		// Cleard.
		UnityEngine.GameObject stageLabel = UnityEngine.GameObject.Find("StageLabel");
		UnityEngine.TextMesh stageLabelText = (UnityEngine.TextMesh)stageLabel.GetComponent("TextMesh");
		if (StageNumber <= UnityEngine.PlayerPrefs.GetInt("Cleard")) stageLabelText.text = stageTitle + " Clear"; else stageLabelText.text = stageTitle;
	}

	/// <summary>
	/// A stored FPS of 1 or less syncs to the display refresh. Above that, vsync is off, so
	/// targetFrameRate (the stored value truncated to an int) takes effect.
	/// </summary>
	public void FPSSet() {
		if (!(UnityEngine.PlayerPrefs.GetFloat("FPS") > 1f)) UnityEngine.QualitySettings.vSyncCount = 1; else {
			UnityEngine.QualitySettings.vSyncCount = 0;
			UnityEngine.Application.targetFrameRate = (int)UnityEngine.PlayerPrefs.GetFloat("FPS");
		}
	}
}
