/*
 * Plays runs in the game scene, mostly started by StartRun after the tutorial. It checks score,
 * speed, spawning, gestures, power-ups, fruit, gifts, death and revival, pausing and the camera
 * through scene objects, Constants flags and player prefs. The score rises about five points a
 * second: ten seconds give 50 and one second gives 5.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
	[Fact]
	public void ScoreAndSpeedRiseAndTheGeneratorsSpawn()
	{
		StartRun();
		Run("wait 10");
		Assert.Equal("50", Text("Score"));
		Run("wait 0.1");
		// Speed steps up over the run: 6 just after ten seconds, 9 after about forty-one and 10.5
		// after about sixty-one, when the enemy generator's timeMax reads 5.
		Assert.Equal(6f, Get<MonkeyController>("Monkey").velocity);
		Assert.True(Clones("GroundPiece") > 0 && Clones("UpperGround") > 0 && Clones("Cutter") > 0 && Clones("JumpPower") > 0 && Clones("PowerStar") > 0);
		Assert.True(Clones("Apple") + Clones("Banana") > 0);
		Run("wait 31");
		Assert.Equal(9f, Get<MonkeyController>("Monkey").velocity);
		Run("wait 20");
		Assert.Equal(10.5f, Get<MonkeyController>("Monkey").velocity);
		Assert.Equal(5f, Get<EnemyGenerator>("EnemyGenerator").timeMax);
	}

	[Fact]
	public void FirstRunTeachesSwipeUpSwipeDownAndDoubleTapThenNeverAgain()
	{
		// Without demoFinished the tutorial runs, back opens no pause menu during it, and each
		// hint freezes time until its gesture is made.
		Run("tap Play", "wait 1", "back", "wait 1.1");
		Assert.True(Time.timeScale == 0 && Shown("SwipeUpHint") && !Shown("PauseMenu"));
		Run("swipe up");
		Assert.True(Time.timeScale == 1 && !Shown("SwipeUpHint"));
		Run("wait 0.6");
		Assert.True(Time.timeScale == 0 && Shown("SwipeDownHint"));
		Run("swipe down", "wait 1.1");
		Assert.True(Time.timeScale == 0 && !Shown("SwipeDownHint") && Shown("DoubleTapHint"));
		Run("doubletap");
		Assert.True(Time.timeScale == 1 && !Shown("DoubleTapHint") && Shown("StarProgressBar"));
		// The double-tap lesson spends one of the 13 seeded stars, leaving 12, and marks the
		// tutorial finished, so a restart shows no hint.
		Assert.Equal(("12", "12", "demoFinished"), (Prefs("savedStars"), Text("SavedStars"), Prefs("demoCheck")));
		Run("tap Pause", "tap Restart", "wait 3");
		Assert.True(Time.timeScale == 1 && !Shown("SwipeUpHint"));
	}

	[Fact]
	public void SwipeUpJumpsAndSwipeDownDropsFastUntilLanding()
	{
		StartRun();
		Run("swipe up");
		Assert.Equal(5f, Get<Rigidbody2D>("Monkey").velocity.y);
		// A touch dragged 100 pixels down counts as a swipe down and raises gravity to 7; one
		// frame later it is back to 1.
		Engine.Touch(new Touch { position = new Vector2(400, 240), phase = TouchPhase.Began });
		Engine.Touch(new Touch { position = new Vector2(400, 140), phase = TouchPhase.Moved });
		Assert.Equal(7f, Get<Rigidbody2D>("Monkey").gravityScale);
		Engine.Frame();
		Assert.Equal(1f, Get<Rigidbody2D>("Monkey").gravityScale);
	}

	[Fact]
	public void StarPowerFromADoubleTapOrAPowerStarDestroysCutters()
	{
		StartRun();
		Run("wait 0.5", "doubletap");
		Assert.Equal(("12", "12"), (Prefs("savedStars"), Text("SavedStars")));
		Assert.True(Shown("StarProgressBar") && Constants.isProgressBarActive);
		Run("touch Cutter", "wait 1");
		Assert.True(Shown("Monkey") && !Shown("SaveMe") && Clones("Cutter") == 0);
		Run("wait 8");
		Assert.False(Shown("StarProgressBar"));
		// Two double-taps spend only one star, 12 to 11, as the second comes while the first one's
		// bar is active; a picked-up PowerStar then starts the bar without spending any.
		Run("doubletap", "doubletap");
		Assert.Equal("11", Prefs("savedStars"));
		Run("wait 8", "touch PowerStar", "wait 0.1");
		Assert.True(Shown("StarProgressBar") && Constants.isProgressBarActive);
		Assert.Equal("11", Prefs("savedStars"));
	}

	[Fact]
	public void JumpPowerMakesJumpsStrongerAndBringsHighFruitWhileItsSliderDrains()
	{
		StartRun();
		Run("wait 3");
		Assert.Equal(0, HighFruit());
		Run("touch JumpPower", "wait 0.1", "swipe up");
		Assert.True(Shown("JumpSlider") && Constants.isDoubleJumpSliderActive);
		// With jump power, a swipe up gives 7 instead of the plain 5.
		Assert.Equal(7f, Get<Rigidbody2D>("Monkey").velocity.y);
		Run("wait 3");
		Assert.True(HighFruit() > 0);
		Run("wait 5");
		Assert.False(Shown("JumpSlider") || Constants.isDoubleJumpSliderActive);
	}

	/// <summary>
	/// Counts clones of any prefab standing at exactly y 3, the height these tests treat as high
	/// fruit.
	/// </summary>
	static int HighFruit() { return Engine.Objects().Count(go => go.name.EndsWith("(Clone)") && go.transform.position.y == 3); }

	[Fact]
	public void FruitPickedUpIsHiddenAndCountedForTheGameOverScreen()
	{
		StartRun();
		Run("wait 8", "touch Apple", "touch Banana", "touch Banana");
		Assert.Equal((1, 2), (Constants.lastApples, Constants.lastBananas));
		Run("touch Cutter", "wait 5", "tap HighScoreContinue");
		Assert.True(Shown("GameOverScreen"));
		Assert.Equal(("1", "2"), (Text("RunApples"), Text("RunBananas")));
		Run("wait 1");
		// On game over the run's fruit is added to the seeded 1500 of each: one apple gives 1501
		// and two bananas give 1502.
		Assert.Equal(("1501", "1502"), (Text("TotalApples"), Prefs("bananaSavedPoints")));
	}

	[Fact]
	public void PastOneHundredPointsOneGiftComesAndTouchingItTakesIt()
	{
		StartRun();
		// At five points a second the score passes 100 near the twentieth second, so no gift has
		// come at 19.5 s and exactly one has come by 21 s.
		Run("wait 19.5");
		Assert.Equal(0, Clones("Gift"));
		Run("wait 1.5");
		Assert.Equal(1, Clones("Gift"));
		Run("touch Gift(Clone)");
		Assert.True(Constants.isGiftTaken && Clones("Gift") == 0 && Clones("Sparks") == 2);
		Run("wait 1.1");
		Assert.Equal(1, Engine.Objects().Count(go => go.name == "Sparks(Clone)" && go.GetComponent<ParticleEmitter>().emit));
		Assert.True(Get<ParticlesGenerator>("ParticlesGenerator").particleObject.GetComponent<ParticleEmitter>().emit);
	}

	[Fact]
	public void ACutterKillsAndSaveMeRevivesForDoublingDiamondsUntilTheyRunOut()
	{
		StartRun();
		Run("wait 19", "touch Cutter");
		Assert.True(!Shown("Monkey") && Clones("Explosion") == 1);
		Run("wait 0.7");
		// Each revive doubles the price, 1, 2 then 4 diamonds, against the 3 seeded: after paying
		// 1 and 2 none are left, and the 4-diamond revive fails.
		Assert.Equal(("1", "3"), (Text("SaveMePrice"), Text("DiamondsLeft")));
		int ground = Clones("GroundPiece");
		Run("press SaveMeController.OnClickSaveMeButton", "wait 0.3");
		Assert.True(Shown("Monkey") && !Shown("SaveMe") && Clones("GroundPiece") == ground + 1);
		Assert.Equal("2", Prefs("savedDiamonds"));
		// Right after a revive a cutter does not kill; 3.5 seconds later it does again.
		Run("touch Cutter");
		Assert.True(Shown("Monkey"));
		Run("wait 3.5", "touch Cutter", "wait 0.7");
		Assert.Equal(("2", "2"), (Text("SaveMePrice"), Text("DiamondsLeft")));
		Run("press SaveMeController.OnClickSaveMeButton", "wait 3.5", "touch Cutter", "wait 0.7");
		Assert.Equal(("4", "0"), (Text("SaveMePrice"), Text("DiamondsLeft")));
		Run("press SaveMeController.OnClickSaveMeButton", "wait 0.3");
		// An unaffordable revive leaves the save-me screen up until its countdown ends in the
		// game-over camera.
		Assert.True(!Shown("Monkey") && Shown("SaveMe") && !Shown("GameOverCamera"));
		Run("wait 3");
		Assert.True(!Shown("SaveMe") && Shown("GameOverCamera"));
	}

	[Fact]
	public void FallingIntoTheKillZoneHidesTheRunnerUntilSaved()
	{
		StartRun();
		Run("wait 1", "touch KillZone");
		Assert.True(!Shown("Monkey") && Shown("SaveMe"));
		int ground = Clones("GroundPiece");
		Run("wait 0.1", "press SaveMeController.OnClickSaveMeButton", "wait 0.3");
		Assert.True(Shown("Monkey") && !Shown("SaveMe") && Clones("GroundPiece") == ground + 1);
	}

	[Fact]
	public void PauseFreezesAndPlayCountsDownBeforeResuming()
	{
		StartRun();
		Run("wait 1", "tap Pause", "wait 1");
		Assert.True(Time.timeScale == 0 && Shown("PauseMenu") && !Shown("Pause") && Text("Score") == "5");
		Run("tap Play", "wait 1", "tap Pause", "wait 1");
		// Pausing again during the resume countdown keeps the score at 5 and hides the countdown
		// text.
		Assert.True(Time.timeScale == 0 && Shown("PauseMenu") && !Shown("ResumeTime") && Text("Score") == "5");
		Run("tap Play");
		Assert.Equal("3", Text("ResumeTime"));
		Run("wait 1.1");
		Assert.Equal("2", Text("ResumeTime"));
		Run("wait 1");
		// The countdown runs 3, 2, 1 with time still frozen, and play resumes only when it ends.
		Assert.True(Text("ResumeTime") == "1" && Time.timeScale == 0);
		Run("wait 1");
		Assert.True(Time.timeScale == 1 && !Shown("ResumeTime"));
		Run("wait 1", "back", "tap Restart", "wait 0.1");
		Assert.True(Time.timeScale == 1 && Text("Score") == "0");
		Run("background", "wait 0.1");
		Assert.True(Time.timeScale == 0 && Shown("PauseMenu"));
		Run("tap Home");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheCameraFollowsAndTheMusicChangesAtGameOver()
	{
		StartRun();
		Get<Transform>("Monkey").position = new Vector3(10, 0, 0);
		Run("wait 1");
		// The camera keeps 3 units ahead of the runner, so x 10 gives 13.
		Assert.Equal(13f, Get<Transform>("MainCamera").position.x);
		Assert.Equal(Time.time * 0.1f % 1, Get<Renderer>("Background").material.mainTextureOffset.x);
		Run("touch Cutter", "wait 0.1");
		Assert.Equal((0.15f, 1.1f), (Get<AudioSource>("MainCamera").volume, Get<AudioSource>("MainCamera").pitch));
	}
}
