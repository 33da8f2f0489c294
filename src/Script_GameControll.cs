/*
 * Builds and runs one stage of a tilt-ball game. Awake reads the chosen stage and debug mode from
 * PlayerPrefs. Start loads the stage model from Resources, walks its transform tree and adds
 * physics, colliders and animation settings chosen by name substrings, then starts a timed intro
 * that shows messages, plays sounds and unlocks the ball. Stage 0 is a tutorial in which the gate
 * handlers set Gate1Flag, Gate2Flag and Gate3Flag in that order, and Update runs the level-hold
 * and gate-3 countdowns that move a speech bubble. Update and OnGUI handle pausing through
 * Time.timeScale, and GameGoal saves progress and returns to the Title scene.
 */
using UnityEngine;
using System.Collections;

public class Script_GameControll : MonoBehaviour {
	public PhysicMaterial movematerial;
	private string stageName;
	/// <summary>
	/// Divisor that turns a "_MESH" object's localScale into box collider size in SetRigidBone.
	/// </summary>
	public int modelScale = 50;
	public bool blnPause = false;
	/// <summary>
	/// When this is 1, OnGUI draws the FPS label.
	/// </summary>
	private int intDebugMode = 0;
	
	/// <summary>
	/// The stage model's Animation. Stage 0 keeps it stopped, slowed to 0.2, and plays it once gate
	/// 3 is held long enough; other stages destroy it.
	/// </summary>
	private Animation anim;
	public Mesh mesh1,mes;
		
	public bool Gate1Flag=false;//チュートリアルのゲート１に到着したかどうかのフラグ
	public bool Gate2Flag=false;//チュートリアルのゲート２に到着したかどうかのフラグ
	public bool Gate3Flag=false;//チュートリアルのゲート３に到着したかどうかのフラグ
	public bool Gate3CountFlag=false;//チュートリアルのゲート３でボールが３秒止まるまでのフラグ
	/// <summary>
	/// While Gate3CountFlag is set, Update counts this down in scaled time. It resets to 3 if the
	/// ball leaves gate 3 before it reaches 0.
	/// </summary>
	public float CountDown=3;		//ゲート３でボールが止まるまでのカウントダウン
	//チュートリアルの水平スタート地点での説明フラグ
	public bool Tutorial1Flag=false;
	/// <summary>
	/// Seconds the device must stay level before the tutorial ball is unlocked.
	/// </summary>
	public float Tutorial1CountDown=3;

	public float fps=0.0f;//FPS


	public Texture2D StartTexture;
	public GUISkin skin;
	public GUISkin skin2;

	public AudioClip touchSound;//ボタンを押した時の音
	public GameObject ballObj;

	public  float btnSize = 1.0f;

	void Awake () {
		//ステージ名をＰrefから取得する
		stageName="Stage"+PlayerPrefs.GetInt("Selected");
		Tutorial1Flag=false;
		blnPause = false;
		intDebugMode = PlayerPrefs.GetInt("DebugMode");
		
	}
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		StageSetUp();//ステージを構築します。
		// The ball is reset before the intro coroutine runs. It stays locked until GameStart or
		// the tutorial level-hold sends BallLock false.
		ballObj.SendMessage("BallReset");
		//ステージ0は説明スタートメッセージ後に吹き出し表示をクリアします
		if(PlayerPrefs.GetInt("Selected")==0)
				FukidashiDisp("",new Vector3(0,0,0));
		else
			Destroy(GameObject.Find("Fukidashi"));
		StartCoroutine(GameStart());//文字表示コルーチンの開始
		
	}

	
	/// <summary>
	/// The tutorial waits 1 + 2.5 + 1 + 1 = 5.5 s and then hands control to the level-hold check in
	/// Update. Normal stages wait 1 + 3 + 1 + 1 = 6 s and then send BallLock false directly.
	/// </summary>
	IEnumerator GameStart() {
		if(PlayerPrefs.GetInt("Selected")==0){
			//チュートリアル

			yield return new WaitForSeconds(1);
			MessageDisp("Tutorial");
			audio.PlayOneShot(Resources.Load("Sound/"+stageName,typeof(AudioClip)) as AudioClip);
			yield return new WaitForSeconds(2.5f);
			audio.PlayOneShot(Resources.Load("Sound/start",typeof(AudioClip)) as AudioClip);
			MessageDisp("Start");
			yield return new WaitForSeconds(1);
			MessageDisp("");
			yield return new WaitForSeconds(1);
			audio.volume=1.0f;
			// Plays the AudioSource's own assigned clip, separate from the one-shot effects above.
			audio.Play();
			
			Tutorial1Flag=true;//ゲームスタートから３秒後に水平開始知事のフラグON
		}else{
			//通常ステージ
			
			yield return new WaitForSeconds(1);
			MessageDisp(stageName);
			audio.PlayOneShot(Resources.Load("Sound/"+stageName,typeof(AudioClip)) as AudioClip);
			yield return new WaitForSeconds(3);
			audio.PlayOneShot(Resources.Load("Sound/start",typeof(AudioClip)) as AudioClip);
			MessageDisp("Start");
			yield return new WaitForSeconds(1);
			MessageDisp("");
			yield return new WaitForSeconds(1);
			audio.volume=1.0f;
			audio.Play();
			ballObj.SendMessage("BallLock",false);
		}
	}

	IEnumerator GameGoal() {
		LogOut("Goal" );
		// Locks the ball first so it can't keep moving during the clear sequence.
		ballObj.SendMessage("BallLock",true);
		audio.Stop();
		//Goalサウンド
		audio.volume=1.0f;
		audio.PlayOneShot(Resources.Load("Sound/Goal",typeof(AudioClip)) as AudioClip);
		//オブジェクト削除
		Destroy(GameObject.Find("GoalSparkle(Clone)"));
		GameObject objGoal = GameObject.Find ("GoalFlag");
		//ゴール時演出用のパーティクルシステムの呼び出し
		GameObject obj = Instantiate(Resources.Load("StageModel/FinishSparks", typeof(GameObject))) as GameObject;
		// The sparks share the goal's parent, so they sit in the stage hierarchy at the flag's
		// position.
		obj.transform.parent = objGoal.transform.parent;
		obj.transform.position = objGoal.transform.position;
		//クリアしたステージを保存
		if(PlayerPrefs.GetInt("Selected")>PlayerPrefs.GetInt("Cleard"))
			PlayerPrefs.SetInt("Cleard",PlayerPrefs.GetInt("Selected"));
		//吹き出しを消す
		if(PlayerPrefs.GetInt("Selected")==0)
				Destroy(GameObject.Find("Fukidashi"));
		//ゴール後の微妙な間
		yield return new WaitForSeconds(0.7f);
		//STAGE CLEAR文字表示
		audio.volume=1.0f;
		audio.PlayOneShot(Resources.Load("Sound/stageclear",typeof(AudioClip)) as AudioClip);
		MessageDisp("Stage Clear");
		yield return new WaitForSeconds(2);
		// The Title scene loads about 2.7 s after the goal, counting the 0.7 s and 2 s waits.
		Application.LoadLevel("Title");
	}

	//ゲーム終了破棄
	void GameFinish() {
			
	}
	//ステージ作成
	void StageSetUp() {
		LogOut("1 "+Time.fixedTime);

		GameObject stageModel = Instantiate(Resources.Load("StageModel/"+stageName, typeof(GameObject)),
				new Vector3(0,0,0),Quaternion.identity) as GameObject;

		
		anim = stageModel.GetComponent(typeof(Animation)) as Animation;		
		
		// The tutorial keeps the model animation but stops it; Update plays it after gate 3.
		if(stageName == "Stage0") {
			anim.Stop();
			TutorialStageSetUp ();
			AnimationSettings();
		}else{
			if(anim!=null){
				Destroy(anim);
				Debug.Log("stageModel Animation Destroy="+stageModel.name);
			}
		}
		
		// Only the direct children are visited here; SetCompornentToModel recurses into deeper
		// levels.
		foreach (Transform model in stageModel.transform) {
			SetCompornentToModel(model);
		}

		//ゴール配置
		GameObject objGoal = GameObject.Find ("GoalFlag");
		// The goal becomes a trigger volume carrying Script_Goal, and the GoalSparkle effect is
		// placed at it. GameGoal later destroys that effect by its clone name.
		objGoal.AddComponent(typeof(BoxCollider));
		objGoal.gameObject.collider.isTrigger = true;
		objGoal.AddComponent("Script_Goal");
		GameObject objSparkle = Instantiate(Resources.Load("StageModel/GoalSparkle", typeof(GameObject))) as GameObject;
		objSparkle.transform.parent = objGoal.transform.parent;
		objSparkle.transform.position = objGoal.transform.position;
	}
	
	/// <summary>
	/// Tags are matched anywhere in the name, and several can apply to one object. Each object is
	/// configured before its children, depth first.
	/// </summary>
	void SetCompornentToModel(Transform model) {
		
	
		//キネマティック設定
		if (model.gameObject.name.IndexOf("RIGID_") != -1) {
			SetRigidBody(model);
		}
		
		//ボーンキネマティック設定
		if (model.gameObject.name.IndexOf("RIGIDBONE_") != -1) {
			SetRigidBone(model);
		}
		//動く床設定
		if (model.gameObject.name.IndexOf("RIGIDMOVE_") != -1) {
			SetRigidBodyMove(model);
		}
		
		//色変わる床を設置いたします。
		if(model.gameObject.name.IndexOf("CNGCLR_") != -1){
			SetCangeColor(model);
		}
		
		if(stageName != "Stage0"){
			GameObjectAnimationSettings(model.gameObject);
		}
		
		foreach (Transform child in model){
			SetCompornentToModel(child);
		}
	}
	
	/// <summary>
	/// Kinematic, so the body is moved by its transform or animation and not by gravity or
	/// collisions. A mesh collider gives it its exact shape.
	/// </summary>
	void SetRigidBody(Transform child) {
		child.gameObject.AddComponent(typeof(Rigidbody));
		child.gameObject.rigidbody.mass = 15;
		child.gameObject.rigidbody.isKinematic = true;
		child.gameObject.AddComponent(typeof(MeshCollider));
		child.gameObject.renderer.castShadows = false;
		child.gameObject.renderer.receiveShadows = false;
		
	}
	
	/// <summary>
	/// Objects whose names contain "_MESH" are skipped; they only supply the size for the bone
	/// named without that suffix, found by a scene-wide Find.
	/// </summary>
	void SetRigidBone(Transform child) {
		Debug.Log(child.gameObject.name);
		if (child.gameObject.name.IndexOf("_MESH") != -1) {
			return;
		}
		
		child.gameObject.AddComponent(typeof(Rigidbody));
		child.gameObject.rigidbody.mass = 15;
		child.gameObject.rigidbody.isKinematic = true;
		
		child.gameObject.AddComponent(typeof(BoxCollider));
		var boxColli = child.gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider;
		
		var meshObj = GameObject.Find(child.gameObject.name + "_MESH");
		if (meshObj != null) {
			// Axes are remapped: mesh z becomes box x, x becomes y, and y becomes z. For example,
			// scale (50,100,150) with modelScale 50 gives size (3,1,2).
			float xsize = meshObj.transform.localScale.z / modelScale;
			float ysize = meshObj.transform.localScale.x / modelScale;
			float zsize = meshObj.transform.localScale.y / modelScale;
			Vector3 boxSize = boxColli.size;
			boxSize.x = xsize;
			boxSize.y = ysize;
			boxSize.z = zsize;
			boxColli.size = boxSize;
			boxColli.center = Vector3.zero;
			Vector3 boxCenter = boxColli.center;
			// The center is shifted by half the box width to -x, so with x size 3 the center is
			// -1.5. The box then spans from the pivot toward -x.
			boxCenter.x = boxColli.size.x / 2 * -1;
			boxColli.center = boxCenter;
		}
		
		var anime = child.GetComponent(typeof(Animation)) as Animation;
		if (anime != null) {
			foreach (AnimationState animState in anime) {
				animState.wrapMode = WrapMode.Loop;
			}
			
		}
		
	}
	
	/// <summary>
	/// The animation is removed and the part becomes a dynamic body with gravity. Its collider must
	/// be convex, because Unity does not allow non-convex mesh colliders on non-kinematic
	/// rigidbodies.
	/// </summary>
	void SetRigidBodyMove(Transform child) {
		Object.Destroy(child.GetComponent(typeof(Animation)));
		child.gameObject.AddComponent(typeof(Rigidbody));
		child.gameObject.rigidbody.mass = 1;
		child.gameObject.rigidbody.useGravity = true;
		child.gameObject.renderer.castShadows = false;
		child.gameObject.renderer.receiveShadows = false;
		child.gameObject.AddComponent(typeof(MeshCollider));
		var rigidMesh = child.gameObject.GetComponent(typeof(MeshCollider)) as MeshCollider;
		rigidMesh.convex = true;
		rigidMesh.material = movematerial;
		child.gameObject.AddComponent("Script_RIGIDMOVE");
		
	}
	
	void SetCangeColor(Transform child) {
		child.gameObject.AddComponent("Script_ChangeMaterial_Stage");
		// The MeshCollider is added first, so a part with no collider of its own takes it as its
		// trigger; a part that already has one (RIGID_) makes that one the trigger and keeps the
		// added MeshCollider solid.
		child.gameObject.AddComponent(typeof(MeshCollider));
		child.gameObject.collider.isTrigger = true;
		
	}
	
	void GameObjectAnimationSettings(GameObject obj) {
		
		// Names without "ANIME_" that have an Animation return here unchanged, and names without
		// an Animation return below. So only "ANIME_" objects with an Animation reach the
		// settings.
		if (obj.name.IndexOf("ANIME_") == -1) {
			var anime = obj.GetComponent(typeof(Animation)) as Animation;
			if (anime != null) {
				Debug.Log("GameObjectAnimationSettings Destroy Animation="+obj.name);
				return;
			}
		}else{	
			Debug.Log("GameObjectAnimationSettings Not Destroy Animation="+obj.name);				
		}
		
		var anim = obj.GetComponent(typeof(Animation)) as Animation;
		
		Debug.Log("GameObjectAnimationSettings1 GameObject Name="+obj.name);
		if (anim == null) {
			return;
		}
		Debug.Log("GameObjectAnimationSettings GameObject Name="+obj.name);
		if (obj.name.IndexOf("ANIPHYS_") != -1) {
			anim.animatePhysics = true;
		}
		
		// "ANIALWAYS_" keeps the object animating when off screen; otherwise animation follows
		// renderer visibility.
		if (obj.name.IndexOf("ANIALWAYS_") != -1) {
			anim.cullingType = AnimationCullingType.AlwaysAnimate;
		}else{
			anim.cullingType = AnimationCullingType.BasedOnRenderers;
		}
		
		foreach (AnimationState animState in anim) {
			if (obj.name.IndexOf("ANISPD05_") != -1) {
				animState.speed = 0.5f;
			}else{
				animState.speed = 1.0f;
			}
			
			animState.wrapMode = WrapMode.Loop;
		}
		// Its states already loop, so "RIGIDMOVE_" objects only skip the component-level wrap
		// mode.
		if (obj.name.IndexOf("RIGIDMOVE_") != -1) {
			return;
		}
		anim.wrapMode = WrapMode.Loop;
		
	}
	
	void AnimationSettings()
	{
		
		// Every clip on the tutorial model runs at a fifth of normal speed once Update plays it.
		foreach (AnimationState ani in anim.animation){
			Debug.Log("Ani name "+ani.name);
			ani.speed = 0.2f;
		}
		
		
	}
	void LogOut(object str){
		Debug.Log("Dev:"+str);
	}
	

	void TutorialStageSetUp() {
		//水平を取るゲート１
		GameObject objGate	= GameObject.Find ("Gate1_Flag");
		objGate.AddComponent(typeof(MeshCollider));
		objGate.gameObject.collider.isTrigger = true;
		objGate.AddComponent("Script_TutorialFlag");
		//ボールを転がすゲート２
		objGate	= GameObject.Find ("Gate2_Flag");
		objGate.AddComponent(typeof(MeshCollider));
		objGate.gameObject.collider.isTrigger = true;
		objGate.AddComponent("Script_TutorialFlag");
		//ボールを３秒止めるゲート３
		objGate	= GameObject.Find ("Gate3_Flag");
		objGate.AddComponent(typeof(MeshCollider));
		objGate.gameObject.collider.isTrigger = true;
		objGate.AddComponent("Script_TutorialFlag");
		
		
		Gate1Flag=false;
		Gate2Flag=false;
		Gate3Flag=false;
		
		
	}
	/// <summary>
	/// チュートリアルの水平をとるゲート１通過時の処理
	/// </summary>
	void Gate1_Flag() {
		LogOut("Gate1Clear" );
		//２回目以降は無視
		if( Gate1Flag)
			return;
		Gate1Flag=true;
		audio.volume=1.0f;
		audio.PlayOneShot(Resources.Load("Sound/power",typeof(AudioClip)) as AudioClip);
		FukidashiDisp("(≧∇≦)【2:ボールを転がす】\n次はココ\nコツをつかもう",GameObject.Find ("Gate2_Flag").transform.position);
	}
	/// <summary>
	/// チュートリアルのボールを転がすゲート２通過時の処理
	/// </summary>
	void Gate2_Flag() {
		LogOut("Gate2Clear" );
		if(Gate2Flag)
			return;
		// Gate 2 counts only after gate 1, which keeps the steps in order.
		if(!Gate1Flag)
			return;
		Gate2Flag=true;
		audio.volume=1.0f;
		audio.PlayOneShot(Resources.Load("Sound/power",typeof(AudioClip)) as AudioClip);
		FukidashiDisp("(*^-^*)【3:ボールを止める】\nここで３秒ストップ\nちょっと難しいよ",GameObject.Find ("Gate3_Flag").transform.position);
	}
	/// <summary>
	/// チュートリアルのボールを３秒間止める為のフラグON
	/// </summary>
	void Gate3_Flag_On() {
		LogOut("Gate3_Flag_On " );
		//２回目以降と、Gate2通過前は無視
		if(Gate3Flag||!Gate2Flag)
			return;
		// Starting this flag makes Update count CountDown toward zero.
		Gate3CountFlag=true;
		
	}
	/// <summary>
	/// チュートリアルのボールを３秒間止める為のフラグOFF
	/// 3秒止まる前にボールがゲート３から外れた時の処理
	/// </summary>
	void Gate3_Flag_Off() {
		LogOut("Gate3_Flag_Off " );
		//２回目以降と、Gate2通過前は無視
		if(Gate3Flag||!Gate2Flag)
			return;
		Gate3CountFlag=false;
		//デフォルトのCountDown時間
		if(CountDown>0){
			CountDown=3;
			FukidashiDisp("(*^-^*)【3:ボールを止める】\nここで３秒間止める\nチョット難しいヨ",GameObject.Find ("Gate3_Flag").transform.position);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// An estimate from the last frame only. While paused Time.deltaTime is 0, so the float
		// division yields Infinity.
		fps=1 / Time.deltaTime;

		if(Application.platform == RuntimePlatform.Android)
		if(Input.GetKey(KeyCode.Menu) || Input.GetKey(KeyCode.Escape) ||  Input.GetKey(KeyCode.F1)){
			// Time scale is restored before leaving, so a paused game does not carry a frozen
			// clock into the title scene.
			Time.timeScale =1;
			Application.LoadLevel("Title");
			audio.PlayOneShot(touchSound,1.0f);//タッチ音
			return;
		}
		// && binds tighter than ||. This reads as (one touch that just ended) or (mouse button
		// released).
		if(Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetMouseButtonUp(0)){
			blnPause = !blnPause;
			if(blnPause){
				audio.volume=0.3f;
				// A time scale of 0 freezes physics and the deltaTime countdowns below, so pausing
				// also stops the tutorial timers.
				Time.timeScale =0;
			}else{
				audio.volume=1.0f;
				Time.timeScale =1;
			}
			
		}

		if(Gate3CountFlag){
			if(CountDown>0){
				// At 60 fps each frame subtracts about 0.0167, so holding takes about 180 frames.
				// The bubble text is rewritten every frame with one decimal place.
				CountDown-=Time.deltaTime;
				FukidashiDisp("(≧∇≦)【3:ボールを止める】\nイイ感じだヨ\n残り"+CountDown.ToString("0.0")+"秒",GameObject.Find ("Gate3_Flag").transform.position);
			}else{
				Gate3Flag=true;
                Gate3CountFlag=false;
				audio.volume=1.0f;
				audio.PlayOneShot(Resources.Load("Sound/power",typeof(AudioClip)) as AudioClip);
				FukidashiDisp("＼(*￣▽￣*)／【4:ゴール】\nボールを落して\nゴールだよ",GameObject.Find ("GoalFlag").transform.position);
				// Starts the tutorial model animation at the 0.2 speed set in AnimationSettings.
				anim.Play();

			}
		}
			
		//チュートリアルの最初の水平に置く事を説明しているフラグON
		if(Tutorial1Flag){
			// The device counts as level when both x and y acceleration lie within ±0.3. Any tilt
			// outside that resets the countdown to 3.
			if(Input.acceleration.x > -0.3f && Input.acceleration.x < 0.3f && Input.acceleration.y > -0.3f && Input.acceleration.y < 0.3f){
				if(Tutorial1CountDown>0 ){
					Tutorial1CountDown-=Time.deltaTime;
					FukidashiDisp("(≧∇≦)【1:水平にする】\nほぼ　水平です。\nあと"+Tutorial1CountDown.ToString("0.0")+"秒キープ！",GameObject.Find ("ball").transform.position);
				}else{
					// Clearing the flag ends this block, so the ball is unlocked only once.
					Tutorial1Flag=false;//ここが肝
					audio.volume=1.0f;
					audio.PlayOneShot(Resources.Load("Sound/power",typeof(AudioClip)) as AudioClip);
					FukidashiDisp("(*^-^*)【2:ボールを転がす】\nゆ　っ　く　り　傾け\nこのゲートを通過しよう",GameObject.Find ("Gate1_Flag").transform.position);
					ballObj.SendMessage("BallLock",false);
				}
			}else{
				Tutorial1CountDown=3;
				FukidashiDisp("(*^-^*)【1:水平にする】\n画面を真上に向け\n水平にしま～す",GameObject.Find ("ball").transform.position);
			}
		}

	}

	void OnGUI() {
		GUI.skin = skin;
		// Set to 1 every frame, so any value assigned elsewhere is overridden here.
		btnSize = 1.0f;
			if(blnPause){
				//タイトルへ
				if (GUI.Button(new Rect(Screen.width*0.25f - 250*btnSize/2, Screen.height*0.9f, 250*btnSize, 130*btnSize), new GUIContent("Go to\ntitle" , StartTexture))) {
					audio.PlayOneShot(touchSound,1.0f);//タッチ音
					// Time scale is restored before loading, because pause left it at 0.
					Time.timeScale =1;
					Application.LoadLevel("Title");
				}
				GUI.Label(new Rect(Screen.width*0.5f - 250*btnSize/2, Screen.height*0.75f, 250*btnSize, 200*btnSize), "Touch\nReturn\nto game.");
				//ボールリセット
				if (GUI.Button(new Rect(Screen.width*0.75f - 250*btnSize/2, Screen.height*0.9f, 250*btnSize, 130*btnSize), new GUIContent("Reset\nball" , StartTexture))) {
					audio.PlayOneShot(touchSound,1.0f);//タッチ音
					ballObj.SendMessage("BallReset");
				}			
			}else{
				//ポーズ表示時以外	
				GUI.Label(new Rect(Screen.width*0.5f - 250*btnSize/2, Screen.height*0.9f, 250*btnSize, 130*btnSize), "Touch\nto pause.");	
			}
				//デバッグモードでＦＰＳを表示します
				if(intDebugMode==1){		
					GUI.Label(new Rect(Screen.width*0.5f - 250*btnSize/2, Screen.height*0.5f, 250*btnSize, 130*btnSize),"FPS="+fps);	
				}
			

	}
	void MessageDisp(object messageText){
		GameObject obj = null;
		TextMesh tmesh = null;
		obj = GameObject.Find("MessageLabel");
		tmesh = obj.GetComponent("TextMesh") as TextMesh;
		// Non-string input becomes null through the as cast.
		tmesh.text = messageText as string;
	}
	//水平に置く問題の為の吹き出し画像の表示
	void FukidashiDisp(object messageText, Vector3 position){
		GameObject obj = GameObject.Find("Fukidashi");
		if(PlayerPrefs.GetInt("DebugMode")==1){//もし、デバッグモード（段選択がある）時は表示しないように
			Vector3 scale = obj.transform.localScale;
			scale.x=0;
			obj.transform.localScale = scale;
		}else if("".Equals(messageText)){
			Vector3 scale = obj.transform.localScale;
			scale.x=0;
			obj.transform.localScale = scale;
		}else{
			Vector3 scale = obj.transform.localScale;
			scale.x=30;
			obj.transform.localScale = scale;
			position.y += 1.5f;
			obj.transform.position = position; 
			TextMesh tmesh = null;
			tmesh = GameObject.Find("FukidashiMessageLabel").GetComponent("TextMesh") as TextMesh;
			tmesh.text = messageText as string;
		}
	}
}
