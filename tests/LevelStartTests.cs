using UnityEngine;
using Xunit;

public class LevelStartTests : GameTest
{
	[Fact]
	public void CarLevelStartsDriving ()
	{
		Constants.killCounter = 4;
		Do ("load Assault4", "wait 1");
		Assert.Equal (0, Constants.killCounter);
		Assert.True (Constants.carActive);
		Assert.Null (Find ("FPS Player"));
		Assert.Null (Find ("PlayerControls"));
		Assert.Empty (Engine.exceptions);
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
		Do ("wait 5.5");
		Assert.NotNull (Find ("Camera2"));
		Assert.Null (Find ("Camera1"));
		Do ("wait 6");
		Assert.NotNull (Find ("FPS Player"));
		Assert.Null (Find ("Camera2"));
		Assert.Empty (Engine.exceptions);
	}
}
