/*
 * Plays stage 0, the tutorial, checking its balloon messages, the three-second level hold that
 * frees the ball and the gates that count only in order. The last two tests read the controller's
 * public countdowns and flags directly. They also move the ball by setting its position rather
 * than rolling it.
 */
using UnityEngine;
using Xunit;

public class TutorialTests {
	[Fact]
	public void TutorialPlaysFromAFirstLaunchToItsGoal() {
		// On a first launch Cleard is -1, so Start opens the tutorial. Clearing its goal leaves
		// Cleard at 0.
		var s = new Session();
		var shown = s.Do("click 300 1200", "wait 11.2");
		Session.InOrder(shown, "MessageLabel: Tutorial\nsound: Stage0", "sound: start\nMessageLabel: Start", "music: music", "あと2.9秒キープ！",
			"sound: power\nFukidashiMessageLabel: (*^-^*)【2:ボールを転がす】");
		shown = s.Do("key UpArrow", "wait 1.2", "key", "wait 5");
		Session.InOrder(shown, "Dev:Gate1Clear\nsound: power", "【2:ボールを転がす】 次はココ", "Dev:Gate2Clear\nsound: power", "【3:ボールを止める】 ここで３秒ストップ",
			"残り2.0秒", "sound: power", "【4:ゴール】", "Stage0(Clone) animation plays");
		shown = s.Do("key UpArrow", "wait 2", "key", "wait 1");
		Session.InOrder(shown, "sound: Goal", "Fukidashi is gone", "MessageLabel: Stage Clear");
		Assert.Equal(0, PlayerPrefs.GetInt("Cleard"));
	}

	[Fact]
	public void LevelHoldStartsAgainWhenATiltLeavesTheRangeAndOnlyAFullHoldUnlocksTheBall() {
		// After two level seconds the hold has about one second left. A 0.3 tilt on y resets it to
		// 3 and the ball stays at z 3. A full 3.1 level seconds frees the ball.
		var s = Session.AtStage(0, -1);
		Assert.Contains("【1:水平にする】 画面を真上に向け", s.Do("tilt 0.5 0", "key UpArrow", "wait 8.2"));
		var controller = Session.Get<Script_GameControll>("GameController");
		s.Do("tilt 0 0", "wait 2");
		Assert.InRange(controller.Tutorial1CountDown, 0.9f, 1.1f);
		s.Do("tilt 0 0.3", "wait 0.02");
		Assert.Equal(3f, controller.Tutorial1CountDown);
		Assert.Equal(3f, Session.Where("ball").z, 2);
		s.Do("tilt 0 0", "wait 3.1");
		Assert.True(Session.Where("ball").z < 3);
	}

	[Fact]
	public void GatesCountOnlyInOrderAndLeavingGate3EarlyPutsItsCountBack() {
		// The ball is placed at z -1 first. Gate2Clear is printed without the power sound, which
		// plays only after the ball passes z 1. At z -3 the countdown runs down from 3. Moving
		// away to z 0 after one second sets it back to 3 and clears Gate3Flag.
		var s = Session.AtStage(0, -1);
		s.Do("wait 11.2");
		var controller = Session.Get<Script_GameControll>("GameController");
		var ball = GameObject.Find("ball").transform;
		ball.position = new Vector3(0, 0.5f, -1);
		var shown = s.Do("wait 0.1");
		Assert.Contains("Dev:Gate2Clear", shown);
		Assert.DoesNotContain("sound: power", shown);
		ball.position = new Vector3(0, 0.5f, 1);
		Assert.Contains("sound: power", s.Do("wait 0.1"));
		ball.position = new Vector3(0, 0.5f, -1);
		s.Do("wait 0.1");
		Assert.True(controller.Gate2Flag);
		ball.position = new Vector3(0, 0.5f, -3);
		s.Do("wait 1");
		Assert.InRange(controller.CountDown, 1.8f, 2.2f);
		ball.position = new Vector3(0, 0.5f, 0);
		Assert.Contains("Dev:Gate3_Flag_Off \nFukidashiMessageLabel: (*^-^*)【3:ボールを止める】 ここで３秒間止める", s.Do("wait 0.1"));
		Assert.Equal(3f, controller.CountDown);
		Assert.False(controller.Gate3Flag);
	}
}
