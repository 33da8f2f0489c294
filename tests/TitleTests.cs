/*
 * Checks the title scene: defaults on a first launch, letter colours by progress, stage choice by
 * flick, drag and arrow buttons, the ball speed button, starting a stage, the rolling title ball
 * and the stage indicator cube. Several tests first launch once to write the defaults and then
 * change saved keys. They then launch a second Session on the same file, so the title reads the
 * new values when it starts.
 */
using UnityEngine;
using Xunit;

public class TitleTests {
	[Fact]
	public void FirstLaunchWritesTheDefaultsOnceAndALaterLaunchKeepsProgress() {
		// A new file counts one play and stores Cleard -1, Selected 0, Kando -100, Interstisials
		// -1, TimeScale 1 and FPS 0. A second launch raises the counter to 2 and keeps Cleard 3
		// and Kando -25 rather than writing the defaults again.
		var first = new Session();
		Assert.Contains("Play Counter->1 Cleard Stage->-1", first.Do());
		Assert.Equal(new[] { 0, -100, -1 }, new[] { PlayerPrefs.GetInt("Selected"), PlayerPrefs.GetInt("Kando"), PlayerPrefs.GetInt("Interstisials") });
		Assert.Equal(new[] { 1f, 0f }, new[] { PlayerPrefs.GetFloat("TimeScale"), PlayerPrefs.GetFloat("FPS") });
		PlayerPrefs.SetInt("Kando", -25);
		PlayerPrefs.SetInt("Cleard", 3);
		Assert.Contains("Play Counter->2 Cleard Stage->3", new Session(first.Prefs).Do());
		Assert.Equal(-25, PlayerPrefs.GetInt("Kando"));
	}

	[Theory]
	[InlineData(9, "White")]
	[InlineData(10, "GreenParl")]
	[InlineData(15, "PinkParl")]
	[InlineData(20, "Gold")]
	public void TitleLettersTakeTheColourOfProgress(int cleard, string colour) {
		// A Cleard of 9 leaves each of the four letters White. 10 gives GreenParl, 15 PinkParl and
		// 20 Gold.
		var first = new Session();
		PlayerPrefs.SetInt("Cleard", cleard);
		var shown = new Session(first.Prefs).Do();
		foreach (var letter in new[] { "K", "o1", "O2", "R" }) Assert.Contains(letter + " material: " + colour + "\n", shown);
	}

	[Fact]
	public void FlicksAndArrowButtonsSelectStagesAndWrap() {
		// With one stage cleared, the selection starts at Tutorial marked Clear. A leftward flick
		// or drag selects the next stage and a rightward one the previous stage. A mostly vertical
		// drag changes nothing. The selector shows Stage2 for stage 2 but Stage-1 for stage 3.
		var first = new Session();
		PlayerPrefs.SetInt("Cleard", 1);
		var s = new Session(first.Prefs);
		Assert.Contains("StageLabel: Tutorial Clear", s.Do());
		var shown = s.Do("touch 500 600 100 600");
		Assert.Contains("StageLabel: Stage1 Clear", shown);
		Assert.Contains("StageSelector2 texture: Stage1", shown);
		shown = s.Do("drag 500 600 100 620");
		Assert.Contains("StageLabel: Stage2\n", shown);
		Assert.Contains("texture: Stage2", shown);
		shown = s.Do("drag 500 600 100 600");
		Assert.Contains("StageLabel: Stage3", shown);
		Assert.Contains("texture: Stage-1", shown);
		Assert.DoesNotContain("StageLabel", s.Do("drag 300 300 310 700"));
		Assert.Contains("StageLabel: Stage2", s.Do("drag 100 600 500 600"));
		Assert.Contains("StageLabel: Stage3", s.Do("click 520 1200"));
		Assert.Contains("StageLabel: Stage2", s.Do("click 150 1200"));
		// From stage 0, the left arrow wraps to Stage20 and the right arrow wraps back to
		// Tutorial, leaving Selected at 0.
		PlayerPrefs.SetInt("Selected", 0);
		s = new Session(s.Prefs);
		Assert.Contains("StageLabel: Stage20", s.Do("click 150 1200"));
		Assert.Contains("StageLabel: Tutorial", s.Do("click 520 1200"));
		Assert.Equal(0, PlayerPrefs.GetInt("Selected"));
	}

	[Fact]
	public void BallSpeedButtonStepsTheSpeedAndGoesRound() {
		// Each click at (300, 240) steps Kando from the default -100 through -150, -200, -25 and
		// -50, then back to -100. The button reads speeds 4, 5, 1, 2 and 3, and the touch sound
		// plays each time.
		var s = new Session();
		foreach (var (kando, label) in new[] { (-150, "Ball Speed 4"), (-200, "Ball Speed 5"), (-25, "Ball Speed 1"), (-50, "Ball Speed 2"), (-100, "Ball Speed 3") }) {
			var shown = s.Do("click 300 240");
			Assert.Equal(kando, PlayerPrefs.GetInt("Kando"));
			Assert.Contains("button \"" + label + "\"", shown);
			Assert.Contains("sound: touch", shown);
		}
	}

	[Fact]
	public void StartLoadsTheLoadingScreenForUnlockedStagesWithAnAdBeforeOddOnes() {
		// On a first launch, Start goes straight to Loading with no ad. With Cleard 0, two right
		// arrows reach stage 2. There the Start button is gone and a click in its place loads
		// nothing. Back at stage 1, Start prints the interstitial ad line before loading.
		var s = new Session();
		var shown = s.Do("click 300 1200");
		Assert.Contains("sound: touch\n== scene Loading ==", shown);
		Assert.DoesNotContain("ad:", shown);
		PlayerPrefs.SetInt("Cleard", 0);
		s = new Session(s.Prefs);
		s.Do("click 520 1200");
		var locked = s.Do("click 520 1200");
		Assert.Contains("button \"<\"", locked);
		Assert.DoesNotContain("button \"Start\"", locked);
		Assert.DoesNotContain("scene", s.Do("click 300 1200"));
		Assert.Contains("button \"Start\"", s.Do("click 150 1200"));
		shown = s.Do("click 300 1200");
		Assert.Contains("ad: an interstitial ad would show here", shown);
		Assert.Contains("== scene Loading ==", shown);
	}

	[Fact]
	public void TitleBallRollsStaysOnScreenAndComesBackAfterFalling() {
		var s = new Session();
		// Tilting for four seconds rolls the ball to x 5.625, where it stays at the screen edge.
		// Holding UpArrow for 1.8 seconds takes it past z -4.5, and two seconds later it is back
		// at (0, 0.5, 0).
		var shown = s.Do("tilt -0.5 0", "wait 4");
		Assert.Contains("Block material: Green", shown);
		Assert.Equal(5.625f, Session.Where("ball").x, 2);
		s = new Session();
		s.Do("key UpArrow", "wait 1.8", "key");
		Assert.True(Session.Where("ball").z < -4.5f);
		s.Do("wait 2");
		Assert.Equal(new Vector3(0, 0.5f, 0).ToString(), Session.Where("ball").ToString());
		Assert.Contains("Block material: Green", s.Do("click 300 600 2"));
	}

	[Fact]
	public void StageIndicaterStopsAtItsEndsAndShowsItsStage() {
		var s = new Session();
		// The controller is added by hand. Twelve StageNext calls stop at 10 and twelve StagePrev
		// calls stop at 0, and its label shows the value one frame later.
		var indicater = (Script_StageIndicaterController)GameObject.Find("StageIndicater").AddComponent("Script_StageIndicaterController");
		for (int i = 0; i < 12; i++) indicater.StageNext();
		Assert.Equal(10, indicater.stageSelected);
		Assert.Contains("label \"Stage:10\"", s.Do("wait 0.02"));
		for (int i = 0; i < 12; i++) indicater.StagePrev();
		Assert.Contains("label \"Stage:0\"", s.Do("wait 0.02"));
	}

	[Fact]
	public void ArrowButtonAfterAFingerDragKeepsTheCubeOnItsQuarterTurn() {
		// A flick turns the cube to 90° on z. The left arrow afterwards keeps it at 90° and shows
		// Face2:0 and Stage0.
		var s = new Session();
		s.Do("touch 500 600 100 600");
		Assert.Equal(90f, GameObject.Find("StageIndicater").transform.eulerAngles.z, 2);
		var shown = s.Do("click 150 1200");
		Assert.Equal(90f, GameObject.Find("StageIndicater").transform.eulerAngles.z, 2);
		Assert.Contains("Face2:0", shown);
		Assert.Contains("StageSelector2 texture: Stage0", shown);
	}
}
