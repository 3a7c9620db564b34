/*
 * Drives single levels and checks what they leave in the static Constants, in PlayerPrefs and in
 * on-screen text. Levels start either through Play or through the local Start helper, which sets
 * the mode, level number and story flag before loading, so per-mode enemy totals, targets and
 * progress can be reached in any scene. Time moves only through scripted waits. Assertions placed
 * between waits therefore pin down timed steps such as delayed dialogs and the later freeze of
 * Time.timeScale.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>Starts a scene as the level selection leaves it: mode, level number, story or not.</summary>
	static void Start (string scene, string mode, int level, bool story = false)
	{
		// These statics are assigned before LoadScene so the new level already sees them;
		// EnemyTotalIsSetPerModeAndLevel reads the enemy total straight after this call.
		MenuScript.selectedScene = mode;
		MenuScript.isStoryMode = story;
		Constants.Level = level;
		Engine.LoadScene (scene);
		// One step after loading runs the scene once, so its start-up values are in place before
		// the caller asserts.
		Engine.Step ();
	}

	[Fact]
	public void ObjectiveIsTypedInTheChosenLanguageThenTheControlsCome ()
	{
		// Language 1 gives the texts checked below. The objective is typed out, so at 0.3 seconds
		// only the first two characters show, and the full sentence is in place by 3.3 seconds.
		Constants.language = 1;
		Start ("Sniper3", "sniper", 3);
		Do ("wait 0.3");
		Assert.Equal ("清除", TextOf ("ObjectiveText"));
		Assert.Null (Find ("PlayerControls"));
		Do ("wait 3");
		Assert.Equal ("清除據點內的七名敵人。", TextOf ("ObjectiveText"));
		Assert.NotNull (Find ("Objective"));
		// Within a further 0.3 seconds the objective panel is gone and the on-foot controls have
		// taken its place.
		Do ("wait 0.3");
		Assert.Null (Find ("Objective"));
		Assert.NotNull (Find ("PlayerControls"));
		Assert.Null (Find ("CarControls"));
	}

	/// <summary>
	/// The total follows the mode, level and story flag, not the scene: Assault5 as non-story level
	/// 5 expects 10 enemies, but as story level 1 it expects 5.
	/// </summary>
	[Theory]
	[InlineData ("Sniper1", "sniper", 1, false, 2)]
	[InlineData ("Sniper2", "sniper", 2, false, 3)]
	[InlineData ("Sniper3", "sniper", 3, false, 7)]
	[InlineData ("Sniper4", "sniper", 4, false, 8)]
	[InlineData ("Sniper5", "sniper", 5, false, 10)]
	[InlineData ("Assault1", "assault", 1, false, 3)]
	[InlineData ("Assault2", "assault", 2, false, 6)]
	[InlineData ("Assault3", "assault", 3, false, 5)]
	[InlineData ("Assault4", "assault", 4, false, 7)]
	[InlineData ("Assault5", "assault", 5, false, 10)]
	[InlineData ("Assault5", "assault", 1, true, 5)]
	[InlineData ("Assault4", "assault", 2, true, 6)]
	[InlineData ("Assault2", "assault", 3, true, 5)]
	[InlineData ("Assault3", "assault", 4, true, 5)]
	[InlineData ("Assault1", "assault", 5, true, 5)]
	public void EnemyTotalIsSetPerModeAndLevel (string scene, string mode, int level, bool story, int total)
	{
		Start (scene, mode, level, story);
		Assert.Equal (total, Constants.totalNumberOfEnemies);
		Assert.Equal ("0/" + total, TextOf ("KillCounter"));
	}

	[Fact]
	public void PauseFreezesTimeLaterAndTheOtherButtonsResumeRestartAndLeave ()
	{
		Play ("Sniper3", 4);
		// Pausing works in two stages: the pause flag and dialog are set at once, while
		// Time.timeScale is still 1 at 1.2 seconds and only 0 by 1.4 seconds.
		Do ("click PauseButton", "wait 1.2");
		Assert.True (Constants.gamePause);
		Assert.NotNull (Find ("PauseDialogue"));
		Assert.Equal (1, Time.timeScale);
		Do ("wait 0.2");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("ad: show interstitialOnPause", output.ToString ());
		Do ("click Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Constants.gamePause);
		Assert.Null (Find ("PauseDialogue"));
		// A quick Resume leaves time running.
		Do ("click PauseButton", "wait 0.5", "click Resume", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Do ("click MoreApps");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/dev", output.ToString ());
		// Reading loadCount first proves that Restart reloads the same scene exactly once.
		int loads = Engine.loadCount;
		Do ("click PauseButton", "click Restart");
		Assert.Equal (loads + 1, Engine.loadCount);
		Assert.Equal ("Sniper3", Engine.sceneName);
		// After two seconds of pause time is frozen, yet Home must still hand the menu a
		// Time.timeScale of 1.
		Do ("click PauseButton", "wait 2", "click Home");
		Assert.Equal ("MainMenu", Engine.sceneName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LostLevelShowsItsDialogAfterASecondPaysOnceAndFreezes ()
	{
		Play ("Sniper3", 7);
		// A car health of 0 fails the level within 0.1 seconds.
		Get<CarHealth> ("Car").healthCar = 0;
		Do ("wait 0.1");
		Assert.True (Constants.gameFail);
		// The runner reaching its goal now does not fail the level a second time.
		Do ("move Runner 25 0 10.5", "wait 0.7");
		// The game-over dialog is still absent at 0.8 seconds, and the reward shows by 1.1
		// seconds. Time runs until at least 2.3 seconds and is frozen by 2.5. Saved cash of 1130
		// is 1000 plus the 130 reward paid a single time.
		Assert.Null (Find ("GameOverDialogue"));
		Do ("wait 0.3");
		Assert.Equal ("X 130", TextOf ("RewardText"));
		Do ("wait 1.2");
		Assert.Equal (1, Time.timeScale);
		Do ("wait 0.2");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1130, Pref (Constants.totalCash));
	}

	[Fact]
	public void WonLevelPaysByTheFormulaAndAdvancesTheModesProgress ()
	{
		Play ("Sniper1", 14);
		Constants.headShots = 1;
		// Each soldier gets EnemyDie twice, and a repeated message counts once, so this makes two
		// kills. The reward is 2 * 130 + 20 + 175 = 455, and cash rises from 1000 to 1455.
		Do ("send Soldier1 EnemyDie", "send Soldier1 EnemyDie", "send Soldier2 EnemyDie", "send Soldier2 EnemyDie");
		Assert.True (Constants.gameComplete);
		Assert.Equal ("X " + (2 * 130 + 20 + 175), TextOf ("RewardCashText"));
		Assert.Equal (1000 + 455, Pref (Constants.totalCash));
		Assert.Equal (8, Pref (Constants.totalCoins));
		Assert.Equal (5, Pref (Constants.totalGems));
		Assert.Null (Find ("GameCompleteDialogue"));
		Do ("wait 2.1");
		Assert.NotNull (Find ("GameCompleteDialogue"));
		// Only the sniper progress moves, from 1 to 2; the rifle progress stays 1, and no rate
		// prompt appears.
		Assert.Equal (2, Pref (Constants.lastCompleteLevelSniper));
		Assert.Equal (1, Pref (Constants.lastCompleteLevelRifle));
		Assert.Null (Find ("RateUsDialogue"));
		Do ("wait 2.1");
		// By 4.2 seconds after the win time is frozen.
		Assert.Equal (0, Time.timeScale);
		Do ("click Next");
		Assert.Equal ("MainMenu", Engine.sceneName);
	}

	[Theory]
	[InlineData ("sniper", false, 1, 3, 3, 1, 1)]
	[InlineData ("sniper", false, 3, 3, 4, 1, 1)]
	[InlineData ("assault", false, 2, 2, 1, 3, 1)]
	[InlineData ("assault", true, 2, 2, 1, 1, 3)]
	public void ProgressAdvancesOnlyOnTheLastReachedLevelOfThePlayedMode (string mode, bool story, int level, int reached,
		int sniper, int rifle, int storyProgress)
	{
		// Every progress key starts at 1. The nested condition then raises only the played mode's
		// key to the reached level: the sniper key for sniper mode, otherwise the story key in
		// story mode, else the rifle key.
		foreach (string key in new[] { Constants.lastCompleteLevelSniper, Constants.lastCompleteLevelRifle, Constants.lastCompleteLevelStory })
			PlayerPrefs.SetInt (key, 1);
		PlayerPrefs.SetInt (mode == "sniper" ? Constants.lastCompleteLevelSniper : story ? Constants.lastCompleteLevelStory : Constants.lastCompleteLevelRifle, reached);
		// Sniper3 hosts every row, and GameComplete is sent directly, so only the values passed to
		// Start decide which key moves. For example, sniper level 1 with 3 reached keeps 3, while
		// level 3 with 3 reached raises it to 4.
		Start ("Sniper3", mode, level, story);
		Find ("GameController").SendMessage ("GameComplete");
		Do ("wait 2.1");
		Assert.Equal (sniper, Pref (Constants.lastCompleteLevelSniper));
		Assert.Equal (rifle, Pref (Constants.lastCompleteLevelRifle));
		Assert.Equal (storyProgress, Pref (Constants.lastCompleteLevelStory));
	}

	[Fact]
	public void RateUsIsAskedOnceAModeReachedLevelTwoUntilRated ()
	{
		// Presetting rifle progress to 2 makes the first win show the prompt after 2.1 seconds.
		// NoRateUs leaves rateus at 0 so the prompt returns on the next win; RateUs stores 1, and
		// the third win shows none.
		PlayerPrefs.SetInt (Constants.lastCompleteLevelRifle, 2);
		Play ("Assault2", 1);
		Find ("GameController").SendMessage ("GameComplete");
		Do ("wait 2.1");
		Assert.NotNull (Find ("RateUsDialogue"));
		Do ("click NoRateUs");
		Assert.Null (Find ("RateUsDialogue"));
		Assert.Equal (0, Pref (Constants.rateus));
		Do ("load Assault2");
		Find ("GameController").SendMessage ("GameComplete");
		Do ("wait 2.1", "click RateUs");
		Assert.Equal (1, Pref (Constants.rateus));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details", output.ToString ());
		Do ("load Assault2");
		Find ("GameController").SendMessage ("GameComplete");
		Do ("wait 2.1");
		Assert.Null (Find ("RateUsDialogue"));
	}

	[Fact]
	public void KillCounterShowsKillsOverTotal ()
	{
		Play ("Sniper3", 1);
		// The second EnemyDie for the same soldier is not counted again, giving 1 of Sniper3's 7.
		Do ("send Soldier4 EnemyDie", "send Soldier4 EnemyDie");
		Assert.Equal ("1/7", TextOf ("KillCounter"));
	}

	[Fact]
	public void Assault1OnFootTargetShowsTheCctvThenWins ()
	{
		Play ("Assault1");
		// Moving the player onto the target hides the controls at once. The CCTV scene replaces
		// the player by 2.1 seconds, but the win comes only about 5 seconds later.
		Do ("key Z", "wait 2", "move FPS Player 30 0 60");
		Assert.Null (Find ("PlayerControls"));
		Do ("wait 2.1");
		Assert.NotNull (Find ("CCTVCamera"));
		Assert.NotNull (Find ("LockerRoomGang"));
		Assert.Null (Find ("FPS Player"));
		Assert.False (Constants.gameComplete);
		Do ("wait 5");
		Assert.True (Constants.gameComplete);
	}

	[Theory]
	[InlineData (false, 2, true)]
	[InlineData (true, 3, false)]
	public void CarTargetWinsOnlyAssaultLevelTwo (bool story, int level, bool wins)
	{
		// Reaching the car target in Assault2 always sets CarReached and shows CarInOut, but only
		// non-story level 2 wins; story level 3 in the same scene does not.
		Start ("Assault2", "assault", level, story);
		Do ("wait 12", "key Z", "wait 2", "move Car 0 0 79");
		Assert.Equal (wins, Constants.gameComplete);
		Assert.True (Constants.CarReached);
		Assert.NotNull (Find ("CarInOut"));
	}

	[Fact]
	public void OtherCarTargetsShowTheCarButtonAndLeavingHidesIt ()
	{
		Play ("Sniper4");
		Assert.Null (Find ("CarInOut"));
		// At z 148 the car is on the target and the button shows. Moving back to z 100 hides it
		// again and clears CarReached.
		Do ("move Car 0 0 148");
		Assert.NotNull (Find ("CarInOut"));
		Assert.False (Constants.gameComplete);
		Do ("move Car 0 0 100");
		Assert.Null (Find ("CarInOut"));
		Assert.False (Constants.CarReached);
	}

	[Fact]
	public void ControlsSetTheInputFlagsAndTheZoomSliderDrivesTheGun ()
	{
		Play ("Sniper3", 9);
		InputControl input = Get<InputControl> ("FPS Player");
		// Fire also raises Constants.startFiring. A second Forward click releases the forward
		// hold, and Backward sets the back hold.
		Do ("click Fire", "click Forward", "click Sprint", "click GunChange");
		Assert.True (Constants.startFiring);
		Assert.True (input.fireHold && input.forwardHold && input.sprintHold && input.selectNextPress);
		Do ("click Forward", "click Backward");
		Assert.False (input.forwardHold);
		Assert.True (input.backHold);
		Assert.Null (Find ("ZoomSlider"));
		// Zooming shows a slider with range 10 to 55, and the slider value is written straight
		// into the gun's zoomFOV; a second Zoom click removes the slider.
		Do ("click Zoom");
		Assert.NotNull (Find ("ZoomSlider"));
		Assert.True (Constants.zoomed);
		Assert.Equal (55, Get<Slider> ("ZoomSlider").maxValue);
		Assert.Equal (10, Get<Slider> ("ZoomSlider").minValue);
		Do ("slide ZoomSlider 30");
		Assert.Equal (30, Get<WeaponBehavior> ("Gun").zoomFOV);
		Do ("click Zoom");
		Assert.Null (Find ("ZoomSlider"));
	}

	[Fact]
	public void HealthBarShowsHitPointsOnFootAndCarHealthInTheCar ()
	{
		Play ("Sniper3", 1);
		// The bar follows the on-foot hit points, with a maximum of 100, within 0.1 seconds. In
		// the car level it switches to car health, with a maximum of 3.
		Get<FPSPlayer> ("FPS Player").hitPoints = 70;
		Do ("wait 0.1");
		Assert.Equal (70, Get<Slider> ("HealthBar").value);
		Assert.Equal (100, Get<Slider> ("HealthBar").maxValue);
		Play ("Assault4", 1);
		Get<CarHealth> ("Car").healthCar = 2;
		Do ("wait 0.1");
		Assert.Equal (2, Get<Slider> ("HealthBar").value);
		Assert.Equal (3, Get<Slider> ("HealthBar").maxValue);
	}
}
