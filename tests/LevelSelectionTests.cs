/*
 * Walks the menus with clicks and waits and checks panel slide clips, level button states from
 * saved progress, and the loading bar before the chosen scene opens. Forward moves play a panel
 * clip at speed 1 and going back plays it at -1, so the tests read direction from the speed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	[Fact]
	public void NextBringsTheLevelPanelBackReturnsAndTheStoreOpensThere ()
	{
		// Launching shows the start interstitial and the banner; Escape at the top menu later
		// shows the exit one.
		Assert.Contains ("ad: show interstitialOnStart", output.ToString ());
		Assert.Contains ("ad: show banner", output.ToString ());
		Do ("click Play", "wait 1", "click Sniper", "click SniperNext", "wait 0.3");
		Assert.Equal ("GenericAnimCentretoLeft 1", Anim ("SniperSelectionBg"));
		Assert.Equal ("GenericAnimLeft 1", Anim ("SniperLevelSelectionBg"));
		Do ("click StoreLevelSelection", "wait 0.4");
		Assert.Equal ("GenericAnimLeft 1", Anim ("StoreBg"));
		Do ("click StoreLevelSelectionBackButton", "wait 0.3");
		Assert.Equal ("GenericAnimLeft -1", Anim ("StoreBg"));
		Assert.Equal ("GenericAnimCentretoLeft -1", Anim ("SniperLevelSelectionBg"));
		Do ("click LevelSelectionBackButton", "wait 0.3");
		Assert.Equal ("GenericAnimLeft -1", Anim ("SniperLevelSelectionBg"));
		Assert.Equal ("GenericAnimCentretoLeft -1", Anim ("SniperSelectionBg"));
		Do ("key Escape");
		Assert.Contains ("ad: show interstitialOnExit", output.ToString ());
	}

	[Fact]
	public void StoryNextBringsTheStoryLevelPanel ()
	{
		Do ("click Play", "wait 1", "click Story", "click StoryNext", "wait 1", "click AssaultNext", "wait 0.3");
		Assert.Equal ("GenericAnimLeft 1", Anim ("StoryLevelSelectionBg"));
		// No clip has played on the Assault level panel when StoryNext leads on to AssaultNext.
		Assert.Equal ("none", Anim ("AssaultLevelSelectionBg"));
	}

	[Fact]
	public void LevelsBeforeTheReachedOneShowCompleteAndLaterOnesLocked ()
	{
		// The progress is saved after launch: at 2.9 s the locks still show, and by 3.1 s the
		// buttons reflect level 3 reached, with 1 complete, 3 playable and 4 locked.
		PlayerPrefs.SetInt (Constants.lastCompleteLevelSniper, 3);
		Do ("wait 2.9");
		Assert.True (Find ("SniperLevel1").transform.Find ("Lock").gameObject.activeSelf);
		Assert.True (Find ("SniperLevel3").transform.Find ("Lock").gameObject.activeSelf);
		Do ("wait 0.2");
		Transform one = Find ("SniperLevel1").transform, three = Find ("SniperLevel3").transform, four = Find ("SniperLevel4").transform;
		Assert.True (one.Find ("COMPLETE").gameObject.activeSelf);
		Assert.False (one.Find ("PLAY").gameObject.activeSelf);
		Assert.False (three.Find ("COMPLETE").gameObject.activeSelf);
		Assert.True (three.Find ("PLAY").gameObject.activeSelf);
		Assert.False (three.Find ("Lock").gameObject.activeSelf);
		Assert.True (four.Find ("Lock").gameObject.activeSelf);
		// Assault progress is kept apart and still stands at its first level.
		Assert.True (Find ("AssaultLevel2").transform.Find ("Lock").gameObject.activeSelf);
		Assert.True (Find ("AssaultLevel1").transform.Find ("PLAY").gameObject.activeSelf);
	}

	[Theory]
	[InlineData ("Sniper", "SniperNext", "SniperLevel3", "Sniper3")]
	[InlineData ("Assault", "AssaultNext", "AssaultLevel2", "Assault2")]
	[InlineData ("Story", "AssaultNext", "StoryLevel1", "Assault5")]
	[InlineData ("Story", "AssaultNext", "StoryLevel2", "Assault4")]
	[InlineData ("Story", "AssaultNext", "StoryLevel3", "Assault2")]
	[InlineData ("Story", "AssaultNext", "StoryLevel4", "Assault3")]
	[InlineData ("Story", "AssaultNext", "StoryLevel5", "Assault1")]
	public void PlayLoadsTheSceneOfTheModeAndNumberAfterTheBarFills (string mode, string next, string level, string scene)
	{
		Do ("click Play", "wait 1", "click " + mode, "wait 1");
		if (mode == "Story") Do ("click StoryNext", "wait 1");
		Do ("click " + next, "wait 1", "click " + level, "wait 0.5");
		Assert.NotNull (Find ("LoadingImage"));
		float fill = Get<Image> ("LoadingBar").fillAmount;
		// Half a second after the level click the bar is partly filled while MainMenu is still
		// loaded; by one second the scene has changed.
		Assert.InRange (fill, 0.3f, 0.99f);
		Assert.Equal ("MainMenu", Engine.sceneName);
		Do ("wait 0.5");
		Assert.Equal (scene, Engine.sceneName);
		// Level takes the button's last digit, e.g. StoryLevel4 gives 4 while loading Assault3.
		Assert.Equal (int.Parse (level.Substring (level.Length - 1)), Constants.Level);
	}
}
