// The host's part: the scenes that the scripts load ("Title", "Loading", "Stage"), built as the objects
// that the scripts look up by name or are handed in public fields, and the stage models registered
// under StageModel/Stage0 ... Stage20. The art is missing: these are blank placeholder layouts.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Unknown names log an error and build nothing.
	/// </summary>
	public static void Build(string scene) {
		switch (scene) {
			case "Title": Title(); break;
			case "Loading": Loading(); break;
			case "Stage": Stage(); break;
			default: Debug.LogError("no scene " + scene); break;
		}
	}

	/// <summary>
	/// The title controller gets the objects it needs through its public fields, set below.
	/// </summary>
	static void Title() {
		var cam = Make("MainCam", new Vector3(0, 10, 0), null);
		var camera = Add<Camera>(cam);
		Add<InterstitialAd>(cam);
		var indicater = Make("StageIndicater", new Vector3(0, 2, 5), null);
		var selectors = new GameObject[4];
		// Each selector is stored for the controller and made a child of the indicater at the
		// indicater's own point, so it moves with the indicater.
		for (int i = 0; i < 4; i++) Add<Renderer>(selectors[i] = Make("StageSelector" + (i + 1), new Vector3(0, 2, 5), indicater));
		foreach (var letter in new[] { "K", "o1", "O2", "R" }) Add<Renderer>(Make(letter, new Vector3(0, 2, -6), null));
		Add<TextMesh>(Make("StageLabel", new Vector3(0, 2, 2), null));
		// Scaled, the floor's box spans x -8 to 8, z -4 to 4, top at y 0.
		Add<BoxCollider>(Make("Floor", new Vector3(0, -0.5f, 0), null)).transform.localScale = new Vector3(16, 1, 8);
		var block = Make("Block", new Vector3(3, 0.5f, 0), null);
		Add<Renderer>(block);
		// The block spans x 2.5 to 3.5, y 0 to 1; as a trigger it reports the ball instead of
		// stopping it.
		Add<BoxCollider>(block).isTrigger = true;
		Add<Script_ChangeMaterial>(block);
		// The ball's unit box spans y 0 to 1, so it starts resting on the floor's top.
		Add<Script_BallControll_Title>(Ball(new Vector3(0, 0.5f, 0))).cam = camera;
		var title = Make("TitleController", Vector3.zero, null);
		Add<AudioSource>(title);
		var controller = Add<Script_TitleController>(title);
		controller.StageIndicater = indicater;
		controller.StageSelectors = selectors;
		controller.MainCam = cam;
		controller.touchSound = Clip("touch");
		controller.StageSelectSound = Clip("select");
		controller.StartTexture = new Texture2D();
		controller.skin = new GUISkin();
	}

	static void Loading() {
		Add<TextMesh>(Make("MessageLabel", new Vector3(0, 0, -2), null));
		Add<TextMesh>(Make("MessageLabelHint", new Vector3(0, 0, 2), null));
		// Unlike the ball from Ball, this one has no Rigidbody or collider, so physics neither
		// moves it nor reports it to triggers.
		Add<Ball_Script>(Make("ball", Vector3.zero, null));
	}

	// GameController comes first: it builds the stage in its Start, before the camera looks for GoalFlag.
	static void Stage() {
		var controllerObj = Make("GameController", Vector3.zero, null);
		Add<AudioSource>(controllerObj).clip = Clip("music");
		var controller = Add<Script_GameControll>(controllerObj);
		var ball = Ball(new Vector3(0, 1, 3));
		var arrow = Make("Arrow", new Vector3(0, 1, 3), null);
		Add<Renderer>(arrow);
		Add<Script_BallControll>(ball).ArrowObj = arrow;
		Make("StartPosition", new Vector3(0, 1, 3), null);
		Add<TextMesh>(Make("MessageLabel", new Vector3(0, 3, 0), null));
		Add<TextMesh>(Make("FukidashiMessageLabel", Vector3.zero, Make("Fukidashi", Vector3.zero, null)));
		var cam = Add<Script_Cam>(Make("MainCamera", Vector3.zero, null));
		Add<Camera>(cam.gameObject);
		cam.target = ball.transform;
		cam.distance = 8;
		cam.height = 10;
		// These fields are set after the scripts are added; when building runs under Engine.Build,
		// Awake waits until building ends and so sees them.
		controller.ballObj = ball;
		controller.touchSound = Clip("touch");
		controller.movematerial = new PhysicMaterial();
		controller.StartTexture = new Texture2D();
		controller.skin = new GUISkin();
	}

	// One placeholder layout of the parts that StageSetUp reads by name. The ball starts at z 3 and rolls
	// toward -z through the colour arch, over the colour tile, off the floor's edge at z -5 and down into GoalFlag.
	public static void RegisterModels() {
		for (int n = 0; n <= 20; n++) {
			var root = Make("Stage" + n, Vector3.zero, null);
			// Part adds only a Renderer, so of this layout only Water gets a collider. The floor
			// spans -5 to 5 in x and z, with its top at y 0.
			Part("RIGID_Floor", new Vector3(0, -0.5f, 0), new Vector3(10, 1, 10), root);
			Part("RIGID_CNGCLR_Tile", new Vector3(0, -0.5f, -3), new Vector3(2, 1, 2), root);
			Part("CNGCLR_Arch", new Vector3(0, 1, 2), new Vector3(2, 2, 0.5f), root);
			Add<Animation>(Part("RIGIDMOVE_Block", new Vector3(8, 2, 0), new Vector3(2, 0.5f, 2), root)).AddClip("Slide", 2);
			var water = Make("Water", new Vector3(8, -3, 0), root);
			water.transform.localScale = new Vector3(4, 1, 4);
			// The trigger box spans x 6 to 10, y -3.5 to -2.5 and z -2 to 2, under the block.
			Add<BoxCollider>(water).isTrigger = true;
			Add<AudioSource>(water);
			Add<Script_Water>(water).WaterSprushSound = Clip("splash");
			Part("RIGIDBONE_Arm_MESH", new Vector3(-4, 0.5f, 4), new Vector3(50, 50, 100), Make("RIGIDBONE_Arm", new Vector3(-4, 0.5f, 4), root));
			Add<Animation>(Part("ANIME_ANISPD05_Windmill", new Vector3(4, 1, 4), new Vector3(1, 2, 1), root)).AddClip("Turn", 2);
			Make("GoalFlag", new Vector3(0, -2, -7), root).transform.localScale = new Vector3(6, 2, 4);
			// Only Stage0 gets an animation on its root, a 4-second clip, and the three gate flags
			// at z 1, -1 and -3.
			if (n == 0) {
				Add<Animation>(root).AddClip("Stage0", 4);
				Make("Gate1_Flag", new Vector3(0, 1, 1), root).transform.localScale = new Vector3(4, 2, 0.5f);
				Make("Gate2_Flag", new Vector3(0, 1, -1), root).transform.localScale = new Vector3(4, 2, 0.5f);
				Make("Gate3_Flag", new Vector3(0, 1, -3), root).transform.localScale = new Vector3(4, 2, 2);
			}
			// Registering takes root and its children out of the scene, so none of this model's
			// parts run or are found by Find until a copy is made.
			Resources.Register("StageModel/Stage" + n, root);
		}
	}

	/// <summary>
	/// Mass 10 scales each force's effect by a tenth; drag 1 divides velocity by 1.02 on each 0.02
	/// s step.
	/// </summary>
	static GameObject Ball(Vector3 position) {
		var ball = Make("ball", position, null);
		ball.tag = "Player";
		var body = Add<Rigidbody>(ball);
		body.mass = 10;
		body.drag = 1;
		Add<BoxCollider>(ball);
		return ball;
	}

	static GameObject Part(string name, Vector3 position, Vector3 scale, GameObject parent) {
		var part = Make(name, position, parent);
		part.transform.localScale = scale;
		Add<Renderer>(part);
		return part;
	}

	/// <summary>
	/// Position is in world space, since the parent setter keeps world position and the position
	/// setter stores the offset; a null parent leaves a root object.
	/// </summary>
	static GameObject Make(string name, Vector3 position, GameObject parent) {
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.position = position;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component => (T)go.AddComponent(typeof(T));

	static AudioClip Clip(string name) => new AudioClip { name = name };
}
