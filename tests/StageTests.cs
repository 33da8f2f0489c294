/*
 * Drives whole stages through Session.AtStage, which saves a cleared count and a selected stage,
 * then clicks Start on the title. The tests then read the printed log, object positions and saved
 * preferences as waits, keys, tilts and clicks move the game on. Each AtStage call uses a new
 * temporary preference file, so tests share no progress. They do share static engine state such as
 * Time.timeScale, which the pause test checks is put back to 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests {
	[Fact]
	public void LoadingShowsTheHintStepsTheTextAndOpensTheStage() {
		// Stage 2 with one stage cleared. Within half a second the hint line and the first Loading
		// text are printed, and the ball already has a nonzero yaw.
		var s = Session.AtStage(2, 1);
		var shown = s.Do("wait 0.5");
		Assert.Contains("MessageLabelHint: 《ヒント》 基本は水平 傾けるのは少しだけ\nMessageLabel: Loading\n", shown);
		Assert.NotEqual(0f, GameObject.Find("ball").transform.eulerAngles.y);
		// Over the next 1.9 seconds the label gains up to three dots. The fourth dot and the scene
		// change come together only in the following 0.1 second, so loading takes 0.5 + 1.9 + 0.1
		// = 2.5 seconds.
		shown = s.Do("wait 1.9");
		Assert.Contains("MessageLabel: Loading.\nMessageLabel: Loading..\nMessageLabel: Loading...\n", shown);
		Assert.DoesNotContain("Loading....", shown);
		Assert.Contains("MessageLabel: Loading....\n== scene Stage ==", s.Do("wait 0.1"));
		// Stage 3 prints an empty hint.
		Assert.Contains("MessageLabelHint: \nMessageLabel: Loading\n", Session.AtStage(3, 2).Do("wait 0.5"));
	}

	[Fact]
	public void StageSetUpGivesEachPartWhatItsNameAsksFor() {
		// 2.6 seconds is past the 2.5 seconds of loading, so the Stage scene is built. Each part's
		// name prefix decides what it gets. RIGID gives a kinematic body with a mesh collider.
		// RIGIDMOVE gives a dynamic body of mass 1 with a convex collider that shares the
		// controller's movematerial. CNGCLR gives a trigger collider. RIGIDBONE gives a 2×1×1 box
		// centred one unit toward -x. ANISPD05 gives animations at half speed that loop.
		Session.AtStage(1, 0).Do("wait 2.6");
		Assert.True(Session.Get<Rigidbody>("RIGID_Floor").isKinematic);
		Assert.NotNull(Session.Get<MeshCollider>("RIGID_Floor"));
		var block = GameObject.Find("RIGIDMOVE_Block");
		Assert.Null(block.animation);
		Assert.False(block.rigidbody.isKinematic);
		Assert.Equal(1, block.rigidbody.mass);
		var mesh = Session.Get<MeshCollider>("RIGIDMOVE_Block");
		Assert.True(mesh.convex);
		Assert.Same(Session.Get<Script_GameControll>("GameController").movematerial, mesh.material);
		Assert.NotNull(Session.Get<Script_RIGIDMOVE>("RIGIDMOVE_Block"));
		Assert.NotNull(Session.Get<Script_ChangeMaterial_Stage>("RIGID_CNGCLR_Tile"));
		Assert.True(GameObject.Find("RIGID_CNGCLR_Tile").collider.isTrigger);
		Assert.True(GameObject.Find("CNGCLR_Arch").collider.isTrigger);
		var bone = Session.Get<BoxCollider>("RIGIDBONE_Arm");
		Assert.Equal("(2.00, 1.00, 1.00) (-1.00, 0.00, 0.00)", bone.size + " " + bone.center);
		var windmill = GameObject.Find("ANIME_ANISPD05_Windmill").animation;
		Assert.All(windmill.Cast<AnimationState>(), a => Assert.Equal((0.5f, WrapMode.Loop), (a.speed, a.wrapMode)));
		Assert.Equal(WrapMode.Loop, windmill.wrapMode);
		var goal = GameObject.Find("GoalFlag");
		Assert.True(goal.collider.isTrigger);
		Assert.NotNull(goal.GetComponent("Script_Goal"));
		// The goal's sparkle is spawned at the flag's position.
		Assert.Equal(goal.transform.position, Session.Where("GoalSparkle(Clone)"));
	}

	[Fact]
	public void StageStartsWithItsNameAndSoundThenStartAndMusicThenUnlocksTheBall() {
		var s = Session.AtStage(1, 0);
		// UpArrow is held from the start, yet the ball is still at z 3 after 8.4 seconds. Only in
		// the next half second, when the music starts, does it move toward -z.
		var shown = s.Do("key UpArrow", "wait 8.4");
		Session.InOrder(shown, "MessageLabel: Stage1\nsound: Stage1", "sound: start\nMessageLabel: Start", "MessageLabel: \n");
		Assert.Null(GameObject.Find("Fukidashi"));
		Assert.Equal(3f, Session.Where("ball").z, 2);
		Assert.Contains("music: music", s.Do("wait 0.5"));
		Assert.True(Session.Where("ball").z < 2.9f);
	}

	[Fact]
	public void BallRollsWithKeysAndTiltTheArrowFollowsAndAFallBringsItBack() {
		// After nine seconds the ball is free. Holding LeftArrow for half a second rolls it toward
		// +x.
		var s = Session.AtStage(1, 0);
		s.Do("wait 9", "key LeftArrow", "wait 0.5", "key");
		var ball = Session.Where("ball");
		var arrow = GameObject.Find("Arrow").transform;
		Assert.True(ball.x > 0.1f);
		// The arrow stays at most 0.2 behind the ball on x, its x scale is between 30 and 90, and
		// its yaw is 180.
		Assert.InRange(arrow.position.x, ball.x - 0.2f, ball.x);
		Assert.InRange(arrow.localScale.x, 30, 90);
		Assert.Equal(180f, arrow.eulerAngles.y, 2);
		// A tilt of 0.5 on x pushes the ball back toward -x. Kept for 2.5 seconds more, it rolls
		// off below y -1, and two seconds later it is back at its start of (0, 0.5, 3).
		s.Do("tilt 0.5 0", "wait 1");
		Assert.True(Session.Where("ball").x < ball.x);
		s.Do("wait 2.5", "tilt 0 0");
		Assert.True(Session.Where("ball").y < -1);
		s.Do("wait 2");
		Assert.Equal("(0.00, 0.50, 3.00)", Session.Where("ball").ToString());
	}

	[Fact]
	public void CameraFramesTheGoalThenSweepsToTheBallAndFollowsIt() {
		// When the stage opens, the camera is at (0, 8, -15). It is mid-sweep 2.5 seconds later
		// and rests at (0, 10.5, -5) after 5.5 more. Once the ball moves, the camera holds 8 units
		// behind it on z.
		var s = Session.AtStage(1, 0);
		s.Do("wait 2.6");
		Assert.Equal("(0.00, 8.00, -15.00)", Session.Where("MainCamera").ToString());
		s.Do("wait 2.5");
		Assert.InRange(Session.Where("MainCamera").z, -14.5f, -5.5f);
		s.Do("wait 3");
		Assert.Equal("(0.00, 10.50, -5.00)", Session.Where("MainCamera").ToString());
		s.Do("wait 1", "key UpArrow", "wait 0.5", "key");
		Assert.Equal(Session.Where("ball").z - 8, Session.Where("MainCamera").z, 3);
	}

	[Fact]
	public void PauseStopsTimeAndOffersTitleAndBallResetAndTheBackKeyGoesToTitle() {
		// A click at the screen centre pauses the game. The time scale becomes 0, the controller's
		// volume 0.3, and the ball does not move. A second centre click sets both back to 1. In
		// the pause menu, a click at the lower right resets the ball to (0, 1, 3). A click at the
		// lower left goes to the title with the time scale at 1. Escape while paused does the
		// same.
		var s = Session.AtStage(1, 0);
		s.Do("wait 9", "key UpArrow", "wait 0.5", "key");
		var shown = s.Do("click 360 600");
		Assert.Equal((0f, 0.3f), (Time.timeScale, Session.Get<AudioSource>("GameController").volume));
		Assert.Contains("button \"Go to title\"", shown);
		Assert.Contains("button \"Reset ball\"", shown);
		var paused = Session.Where("ball");
		s.Do("wait 1");
		Assert.Equal(paused, Session.Where("ball"));
		s.Do("click 360 600");
		Assert.Equal((1f, 1f), (Time.timeScale, Session.Get<AudioSource>("GameController").volume));
		Assert.Contains("sound: touch", s.Do("click 360 600", "click 500 1200"));
		Assert.Equal("(0.00, 1.00, 3.00)", Session.Where("ball").ToString());
		Assert.Contains("sound: touch\n== scene Title ==", s.Do("click 360 600", "click 100 1200"));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("== scene Title ==", Session.AtStage(1, 0).Do("wait 3", "click 360 600", "key Escape", "wait 0.02"));
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(5, 5)]
	public void GoalClearsTheStageAndGoesBackToTheTitle(int cleard, int after) {
		// A goal plays its sound and swaps the sparkle for sparks before Stage Clear. Clearing
		// stage 1 raises Cleard from 0 to 1 and keeps 5 as 5. Two seconds later the title shows
		// Stage2 on the selector.
		var s = Session.AtStage(1, cleard);
		var shown = s.Do("wait 9", "key UpArrow", "wait 3", "key", "wait 1.2");
		Session.InOrder(shown, "sound: Goal", "FinishSparks(Clone) appears", "GoalSparkle(Clone) is gone", "sound: stageclear\nMessageLabel: Stage Clear");
		Assert.Equal(after, PlayerPrefs.GetInt("Cleard"));
		shown = s.Do("wait 2");
		Assert.Contains("== scene Title ==", shown);
		Assert.Contains("StageSelector2 texture: Stage2", shown);
	}

	[Fact]
	public void StagePiecesChangeColourFallAwayAndSplash() {
		// The CNGCLR tile starts Blue. Within two seconds the RIGIDMOVE block splashes and is
		// removed. After the ball rolls up for two seconds, the tile turns Green.
		var s = Session.AtStage(1, 0);
		Assert.Contains("RIGID_CNGCLR_Tile material: Blue", s.Do("wait 2.6"));
		var shown = s.Do("wait 2");
		Session.InOrder(shown, "sound: splash", "RIGIDMOVE_Block is gone");
		Assert.Null(GameObject.Find("RIGIDMOVE_Block"));
		Assert.Contains("RIGID_CNGCLR_Tile material: Green", s.Do("wait 4.5", "key UpArrow", "wait 2", "key"));
	}
}
