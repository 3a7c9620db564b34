/*
 * Plays whole levels through the test host and checks actors by when their effects appear: hit
 * points, car health, kill counts, the complete and fail flags, clips, positions and removed
 * objects. The gaps between waits bracket each timer, so an effect first asserted after a wait
 * happened inside that window.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ActorTests : GameTest
{
	static float HitPoints () { return Get<FPSPlayer> ("FPS Player").hitPoints; }

	[Fact]
	public void SoldierInRangeTurnsToThePlayerAndShootsEveryThreeSeconds ()
	{
		// One 10-point shot has landed within the first second. The next lands after 2.9 s but by
		// 3.2 s, three seconds later.
		Play ("Sniper3", 1);
		Assert.Equal (90, HitPoints ());
		// A forward z below -0.99 means Soldier1 has turned to face down negative z, while
		// Soldier2 keeps its yaw of 0.
		Assert.True (Find ("Soldier1").transform.TransformDirection (Vector3.forward).z < -0.99f);
		Assert.Equal (0, Find ("Soldier2").transform.eulerAngles.y);
		Assert.Equal ("Rifle_Fire 1", Anim ("Soldier1"));
		Do ("wait 1.9");
		Assert.Equal (90, HitPoints ());
		Do ("wait 0.3");
		Assert.Equal (80, HitPoints ());
	}

	[Fact]
	public void SoldierTurnsToTheCarWithinFifteenAndShootsOffOneHealth ()
	{
		Play ("Sniper4", 1);
		// Car health holds at 2 through 2.6 s after the move and is 1 by 3.2 s.
		Do ("move Car 0 0 25", "wait 0.1");
		Assert.Equal (2, Get<CarHealth> ("Car").healthCar);
		Do ("wait 2.5");
		Assert.Equal (2, Get<CarHealth> ("Car").healthCar);
		Do ("wait 0.6");
		Assert.Equal (1, Get<CarHealth> ("Car").healthCar);
	}

	[Theory]
	[InlineData ("Sniper1", 2, true)]
	[InlineData ("Assault1", 3, false)]
	public void SoldierDiesOnItsLastHealthAndCompletesOnlyTheListedScenes (string scene, int total, bool completes)
	{
		Play (scene, 1);
		// Each soldier takes two EnemyDie messages: the first leaves the counter at 0 and the
		// second counts the kill.
		Do ("send Soldier1 EnemyDie");
		Assert.Equal (0, Constants.killCounter);
		Do ("send Soldier1 EnemyDie");
		Assert.Equal (1, Constants.killCounter);
		Assert.Equal ("Rifle_Death_01 1", Anim ("Soldier1"));
		// A hit on the dying soldier counts nothing more.
		Do ("send Soldier1 EnemyDie", "wait 2.1");
		Assert.Equal (1, Constants.killCounter);
		Assert.Null (Find ("Soldier1"));
		// Both rows kill every soldier, yet only Sniper1 sets gameComplete at its total of 2;
		// Assault1 reaches 3 and stays incomplete.
		for (int i = 2; i <= total; i++) Do ("send Soldier" + i + " EnemyDie", "send Soldier" + i + " EnemyDie");
		Assert.Equal (total, Constants.killCounter);
		Assert.Equal (completes, Constants.gameComplete);
	}

	[Fact]
	public void PatrolEngagesWhenFiringStartsAndShootsAtMostEveryTwoSeconds ()
	{
		Play ("Assault2", 7);
		// Patrol3 keeps speed 1.5 near the player until the Fire click raises it to 4 and swaps
		// its clip; Patrol1 is untouched.
		Do ("move Patrol3 -5 0 50", "wait 1");
		Assert.Equal (1.5f, Get<hoMove> ("Patrol3").speed);
		Do ("click Fire");
		Assert.Equal (4, Get<hoMove> ("Patrol3").speed);
		Assert.Equal ("Rifle_Run", Get<hoMove> ("Patrol3").walkAnim.name);
		Assert.Equal (1.5f, Get<hoMove> ("Patrol1").speed);
		Do ("wait 2.5");
		Assert.True (Get<hoMove> ("Patrol3").isFiringState);
		Do ("wait 0.6");
		// Hit points drop by 5, hold 1.2 s later and drop by 5 again 0.6 s after that.
		Assert.Equal (95, HitPoints ());
		Do ("wait 1.2");
		Assert.Equal (95, HitPoints ());
		Do ("wait 0.6");
		Assert.Equal (90, HitPoints ());
	}

	[Fact]
	public void PatrolWithinTenEngagesBeforeFiring ()
	{
		Play ("Assault2", 1);
		Do ("move Patrol2 0 0 8");
		Assert.Equal (4, Get<hoMove> ("Patrol2").speed);
	}

	[Fact]
	public void PatrolKillsCountAndCompleteAtTheTotal ()
	{
		Play ("Assault2", 1);
		for (int i = 1; i <= 5; i++) Do ("send Patrol" + i + " EnemyKill");
		// A second hit on a dead patrol counts nothing.
		Do ("send Patrol5 EnemyKill");
		// Five distinct kills show as 5 of 6.
		Assert.Equal ("5/6", TextOf ("KillCounter"));
		Assert.False (Constants.gameComplete);
		Do ("send Patrol6 EnemyKill");
		Assert.True (Constants.gameComplete);
		Assert.Equal ("Rifle_Death_01 1", Anim ("Patrol6"));
	}

	[Fact]
	public void RunnerWaitsFourSecondsAfterFiringThenRunsAndFailsTheLevelOnArrival ()
	{
		Play ("Sniper3", 7);
		Vector3 start = Find ("Runner").transform.position;
		// The runner stands gazing around for 3.9 s after Fire, runs toward lower z by 4.2 s, and
		// arrives to set gameFail nine seconds later.
		Do ("click Fire", "wait 3.9");
		Assert.Equal (start, Find ("Runner").transform.position);
		Assert.Equal ("Gazing_Around 1", Anim ("Runner"));
		Do ("wait 0.3");
		Assert.Equal ("Rifle_Run 1", Anim ("Runner"));
		Assert.True (Find ("Runner").transform.position.z < start.z);
		Assert.False (Constants.gameFail);
		Do ("wait 9");
		Assert.True (Constants.gameFail);
	}

	[Fact]
	public void KilledRunnerCountsAndNeverArrives ()
	{
		Play ("Sniper3", 7);
		Do ("click Fire", "send Runner EnemyKill");
		Assert.Equal (1, Constants.killCounter);
		Do ("wait 4.1");
		Assert.Null (Find ("Runner"));
		Do ("wait 10");
		Assert.False (Constants.gameFail);
	}

	/// <summary>
	/// Dead counts gang members lying shot (itSelfKill set); Left counts gang objects still
	/// present.
	/// </summary>
	static int Dead () { return Engine.All ().Count (g => g.tag == "Gang" && g.GetComponent<TerroristAi> ().itSelfKill); }
	static int Left () { return Engine.All ().Count (g => g.tag == "Gang"); }

	[Fact]
	public void EnemyFindsTheGangInRangeAndShootsOneDeadAtMostEveryThreeSeconds ()
	{
		Play ("Assault3", 1);
		for (int i = 2; i <= 5; i++) Do ("send GangEnemy" + i + " EnemyDie", "send GangEnemy" + i + " EnemyDie");
		Do ("wait 4.5");
		// No gang member is shot by 4.5 s; one is by 5.0 s.
		Assert.Equal (0, Dead ());
		Do ("wait 0.5");
		Assert.Equal (1, Dead ());
		Assert.Equal ("Gang_Death", Engine.All ().First (g => g.tag == "Gang" && g.GetComponent<TerroristAi> ().itSelfKill).GetComponent<Animation> ().last.name);
		Do ("wait 2.7");
		// Dead plus removed ones counts each shot, e.g. none lying and one removed gives 0 + 3 - 2
		// = 1. No second shot by 7.7 s, one by 10.2 s.
		Assert.Equal (1, Dead () + 3 - Left ());
		Do ("wait 2.5");
		Assert.Equal (2, Dead () + 3 - Left ());
		// A dead enemy facing the last one left no longer shoots.
		Do ("send GangEnemy1 EnemyDie", "send GangEnemy1 EnemyDie");
		Find ("GangEnemy1").transform.LookAt (Engine.All ().First (g => g.tag == "Gang" && !g.GetComponent<TerroristAi> ().itSelfKill).transform.position);
		Do ("wait 1.5");
		Assert.Equal (2, Dead () + 3 - Left ());
	}

	[Fact]
	public void PlayerGetsInAndOutOfTheCar ()
	{
		Play ("Sniper3", 7);
		Assert.Null (Find ("CarInOut"));
		// Standing near the car shows CarInOut and makes the car's body non-kinematic.
		Do ("move FPS Player -23 0 -5");
		Assert.NotNull (Find ("CarInOut"));
		Assert.False (Get<Rigidbody> ("Car").isKinematic);
		Do ("click CarInOut");
		Assert.True (Constants.carActive);
		Assert.Same (Find ("Car"), Get<bl_MiniMap> ("MiniMapCircle").m_Target);
		Do ("wait 0.5");
		Assert.Null (Find ("FPS Player"));
		Assert.NotNull (Find ("CarCamera"));
		Assert.Null (Find ("PlayerControls"));
		Do ("wait 1.1");
		Assert.NotNull (Find ("CarControls"));
		// Key Z sets the player down at 44, 0, 0 beside the car moved to 40, 0, 0, and the compass
		// follows the player again.
		Do ("move Car 40 0 0", "key Z", "wait 0.6");
		Assert.False (Constants.carActive);
		Assert.Equal (new Vector3 (44, 0, 0), Find ("FPS Player").transform.position);
		Assert.Equal ("FPS Player", Get<bl_MMCompass> ("MiniMapCircle").Target.name);
		Assert.NotNull (Find ("PlayerControls"));
		Assert.Null (Find ("CarCamera"));
		Do ("move FPS Player 60 0 0");
		Assert.Null (Find ("CarInOut"));
		Assert.True (Get<Rigidbody> ("Car").isKinematic);
	}

	[Fact]
	public void CarBlowsUpOnceAtNoHealthAndTheLevelFails ()
	{
		Play ("Assault5", 1);
		Get<CarHealth> ("Car").healthCar = 0;
		// Half a second of updates at zero health still leaves a single Blast.
		Do ("wait 0.5");
		Assert.True (Constants.gameFail);
		Assert.Equal (1, Engine.All ().Count (g => g.name == "Blast(Clone)"));
		Assert.Equal (new Vector3 (-25, 2, -5), Find ("Blast(Clone)").transform.position);
	}

	[Fact]
	public void TrafficCarStopsNearThePlayersCarAndGoesOnWhenItIsAway ()
	{
		Play ("Sniper4", 1);
		Do ("move Car 0 0 -200");
		Vector3 a = Find ("TrafficCar1").transform.position;
		Do ("wait 1");
		Vector3 b = Find ("TrafficCar1").transform.position;
		Assert.True (Vector3.Distance (a, b) > 1);
		// With the player's car 5 or 12 units ahead the traffic car holds; far away it drives on.
		Find ("Car").transform.position = b + new Vector3 (0, 0, 5);
		Do ("wait 1");
		Assert.Equal (b, Find ("TrafficCar1").transform.position);
		Find ("Car").transform.position = b + new Vector3 (0, 0, 12);
		Do ("wait 1");
		Assert.Equal (b, Find ("TrafficCar1").transform.position);
		Do ("move Car 0 0 -200", "wait 1");
		Assert.NotEqual (b, Find ("TrafficCar1").transform.position);
	}

	[Fact]
	public void CivilianKillStopsTheAnimationAndHandsTheBodyToPhysics ()
	{
		Play ("Sniper2", 1);
		Assert.True (Engine.All ().First (g => g.name == "Body" && g.transform.parent.name == "Civilian1").GetComponent<Rigidbody> ().isKinematic);
		Do ("send Civilian1 Kill");
		Assert.False (Get<Animation> ("Civilian1").IsPlaying ("Walk"));
		Assert.False (Engine.All ().First (g => g.name == "Body" && g.transform.parent.name == "Civilian1").GetComponent<Rigidbody> ().isKinematic);
	}

	[Fact]
	public void HelicopterCountsAKillShowsItsEffectsAndGoesAfterThreeSeconds ()
	{
		Play ("Sniper3", 1);
		Do ("send Helicopter DestroyH");
		Assert.Equal (1, Constants.killCounter);
		Assert.NotNull (Find ("Smoke"));
		Assert.NotNull (Find ("Fire"));
		// The helicopter stays through 2.9 s and is gone by 3.1 s.
		Do ("wait 2.9");
		Assert.NotNull (Find ("Helicopter"));
		Do ("wait 0.2");
		Assert.Null (Find ("Helicopter"));
	}

	[Theory]
	[InlineData ("Helicopter", "DestroyH", "Runner", "EnemyKill")]
	[InlineData ("Runner", "EnemyKill", "Helicopter", "DestroyH")]
	public void TheLastEnemyCountsOnceAndCompletesTheLevel (string last, string message, string other, string otherMessage)
	{
		Play ("Sniper3", 7);
		for (int i = 1; i <= 5; i++) Do ("send Soldier" + i + " EnemyDie", "send Soldier" + i + " EnemyDie");
		// Five soldiers, the other enemy and the last make 7; the repeated message adds none, in
		// either order.
		Do ("send " + other + " " + otherMessage, "send " + last + " " + message, "send " + last + " " + message);
		Assert.Equal (7, Constants.killCounter);
		Assert.True (Constants.gameComplete);
	}

	[Fact]
	public void WaterOffsetScrollsWithTime ()
	{
		Play ("Sniper1", 30);
		// E.g. at Time.time 30: x = 0.75 and w = Repeat(-0.375, 1) = 0.625, compared to three
		// decimals.
		float x = Mathf.Repeat (0.5f * Time.time / 20, 1), w = Mathf.Repeat (-0.25f * Time.time / 20, 1);
		Vector4 offset = Get<Renderer> ("Water").sharedMaterial.GetVector ("_WaveOffset");
		Assert.Equal (x, offset.x, 3);
		Assert.Equal (w, offset.w, 3);
	}

	[Fact]
	public void TweenSamplesMoveAndTurnAndTheInfoButtonOpensTheLink ()
	{
		Do ("load Samples", "wait 1.08");
		Assert.Equal (-1, Find ("MoveSample").transform.position.x, 1);
		Do ("wait 1");
		Assert.Equal (0, Find ("MoveSample").transform.position.x, 1);
		float angle = Find ("RotateSample").transform.eulerAngles.x;
		Do ("wait 0.1");
		// 8.5 to 9.5 degrees in 0.1 s is about 90 degrees a second.
		Assert.InRange (Find ("RotateSample").transform.eulerAngles.x - angle, 8.5f, 9.5f);
		Assert.Contains ("button: http://itween.pixelplacement.com", Engine.gui);
		Do ("gui http://itween.pixelplacement.com");
		Assert.Contains ("OpenURL http://itween.pixelplacement.com", output.ToString ());
	}
}
