/*
 * Loads level scenes and checks, at set points in simulated time, which player rig exists: car
 * controls on driving levels, the on-foot player otherwise, and Sniper1's two intro cameras before
 * its player. The last test loads every scene, fires once and requires the scene to stay loaded
 * with no recorded exception.
 */
using UnityEngine;
using Xunit;

public class LevelStartTests : GameTest
{
	[Fact]
	public void CarLevelStartsDriving ()
	{
		// A non-zero start value lets the assertion after loading prove that level start resets
		// the counter to 0.
		Constants.killCounter = 4;
		Do ("load Assault1", "wait 1");
		Assert.Equal (0, Constants.killCounter);
		Assert.True (Constants.carActive);
		Assert.Null (Find ("FPS Player"));
		Assert.Null (Find ("PlayerControls"));
		// Car controls are looked for only after 12 seconds in all, while the on-foot controls are
		// already absent at one second.
		Do ("wait 11");
		Assert.NotNull (Find ("CarControls"));
		Assert.Null (Find ("Crosshair(Clone)"));
	}

	[Fact]
	public void OnFootLevelStartsWalking ()
	{
		Do ("load Sniper3", "wait 1");
		Assert.NotNull (Find ("FPS Player"));
		Assert.False (Constants.carActive);
		Assert.Null (Find ("CarControls"));
	}

	[Fact]
	public void Sniper1RunsTheTwoCameraIntroThenThePlayer ()
	{
		Do ("load Sniper1", "wait 1");
		Assert.NotNull (Find ("Camera1"));
		Assert.Null (Find ("FPS Player"));
		// Camera2 has replaced Camera1 by 6.5 seconds, and the player has replaced Camera2 by 12.5
		// seconds.
		Do ("wait 5.5");
		Assert.NotNull (Find ("Camera2"));
		Assert.Null (Find ("Camera1"));
		Do ("wait 6");
		Assert.NotNull (Find ("FPS Player"));
		Assert.Null (Find ("Camera2"));
		Assert.Empty (Engine.exceptions);
	}

	[Theory]
	[InlineData ("Sniper1")]
	[InlineData ("Sniper2")]
	[InlineData ("Sniper3")]
	[InlineData ("Sniper4")]
	[InlineData ("Sniper5")]
	[InlineData ("Assault1")]
	[InlineData ("Assault2")]
	[InlineData ("Assault3")]
	[InlineData ("Assault4")]
	[InlineData ("Assault5")]
	[InlineData ("GamePlay")]
	[InlineData ("Samples")]
	public void EverySceneRunsWithoutAnException (string scene)
	{
		Do ("load " + scene, "wait 15");
		Game.Do ("click Fire");
		Do ("wait 15");
		Assert.Equal (scene, Engine.sceneName);
		Assert.Empty (Engine.exceptions);
	}
}
