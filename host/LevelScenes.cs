// The gameplay scenes (Sniper1-5, Assault1-5, GamePlay) and the Samples scene, built in code in
// place of the engine's scene files: the player rig, the car, the HUD and dialogs every level shares,
// then each level's actors. The player stands at the origin; the car waits at (-25, 0, -5), out of the soldiers' line.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class LevelScenes
{
	/// <summary>
	/// Rig fills gc, prefabs and muzzle, and the level builders read them afterwards (Assault level
	/// 3 uses gc.gang, every soldier uses muzzle). Rig must therefore run first in every level
	/// builder.
	/// </summary>
	static GameController gc;
	static GameObject prefabs, muzzle;

	/// <summary>
	/// Indexed by level - 1. Each entry holds an English and a Chinese text, which Rig hands to
	/// changeLanguageText on the objective panel.
	/// </summary>
	static readonly string[][] objectives = {
		new[] { "Take out the two guards on the bridge.", "消滅橋上的兩名守衛。" },
		new[] { "Eliminate three snipers. Spare the civilians.", "消滅三名狙擊手，不要傷害平民。" },
		new[] { "Clear the compound: seven hostiles.", "清除據點內的七名敵人。" },
		new[] { "Drive through the city and stop eight gunmen.", "駕車穿越城市，阻止八名槍手。" },
		new[] { "Hunt down the ten-man patrol.", "追捕十人巡邏隊。" },
	};

	/// <summary>
	/// Level must be 1..5: level - 1 indexes objectives, so 0 or 6 throws before anything else is
	/// built. Each block adds that level's actors on top of the shared rig.
	/// </summary>
	public static void Sniper (int level)
	{
		Rig (objectives [level - 1]);
		if (level == 1) {
			Soldiers (new Vector3 (5, 0, 30), new Vector3 (-10, 0, 60));
			Runner (new Vector3 (20, 0, 50), new Vector3 (20, 0, 20));
			// The new material and its wave values are set in the renderer's setup, so they exist
			// before WaterBasic is added to the same object.
			Obj ("Water").At (0, -1, 40).Add<Renderer> (r => {
				r.sharedMaterial = new Material ();
				r.sharedMaterial.SetVector ("WaveSpeed", new Vector4 (0.5f, 0.25f, -0.5f, -0.25f));
				r.sharedMaterial.SetFloat ("_WaveScale", 1);
			}).gameObject.Add<UnityStandardAssets.Water.WaterBasic> ();
		}
		if (level == 2) {
			Soldiers (new Vector3 (-5, 0, 25), new Vector3 (5, 0, 35), new Vector3 (15, 0, 70));
			Runner (new Vector3 (-20, 0, 50), new Vector3 (-20, 0, 20));
			// Two civilians at (-22, 0, 10) and (-14, 0, 10). Each plays Walk, moves by
			// CivilianMovement and has a Body child with a Rigidbody.
			for (int i = 1; i <= 2; i++) {
				GameObject civilian = Obj ("Civilian" + i).At (-30 + 8 * i, 0, 10);
				civilian.Add<Animation> ().Play ("Walk");
				civilian.Add<CivilianMovement> ();
				Obj ("Body", civilian).Add<Rigidbody> ();
			}
		}
		if (level == 3) {
			Soldiers (new Vector3 (0, 0, 30), new Vector3 (10, 0, 45), new Vector3 (-10, 0, 45), new Vector3 (20, 0, 60),
				new Vector3 (-20, 0, 60));
			Runner (new Vector3 (25, 0, 40), new Vector3 (25, 0, 10));
			Helicopter (new Vector3 (0, 25, 90));
		}
		if (level == 4) {
			// Eight soldiers alternate between x = 8 and x = -8 every 15 units of z, from 30 to
			// 135.
			Soldiers (new Vector3 (8, 0, 30), new Vector3 (-8, 0, 45), new Vector3 (8, 0, 60), new Vector3 (-8, 0, 75),
				new Vector3 (8, 0, 90), new Vector3 (-8, 0, 105), new Vector3 (8, 0, 120), new Vector3 (-8, 0, 135));
			// Three traffic points west of the player; the two traffic cars start beside the first
			// point.
			Traffic (new Vector3 (-40, 0, 0), new Vector3 (-40, 0, 60), new Vector3 (-70, 0, 30));
			CarTarget ("CarTarget", new Vector3 (0, 0, 150));
		}
		if (level == 5) {
			// Ten patrols, numbered 1..10, at x = -45, -35, ..., 45. Each starts at z 300 and
			// walks to waypoints at z 40, then z 30.
			for (int i = 0; i < 10; i++)
				Patrol (i + 1, new Vector3 (-45 + 10 * i, 0, 300), new Vector3 (-45 + 10 * i, 0, 40), new Vector3 (-45 + 10 * i, 0, 30));
			// Patrol numbering is separate from the soldiers counter, so this soldier is still
			// Soldier1.
			Soldiers (new Vector3 (10, 0, 20));
			CarTarget ("CarTarget", new Vector3 (0, 0, 150));
		}
	}

	/// <summary>
	/// Same layout as objectives (English, then Chinese), indexed by Assault level - 1.
	/// </summary>
	static readonly string[][] assaultObjectives = {
		new[] { "Drive to the warehouse and reach the security room on foot.", "駕車前往倉庫，步行進入監控室。" },
		new[] { "Take the car to the drop point.", "駕車前往交接地點。" },
		new[] { "Protect your gang and wipe out the rival crew.", "保護你的幫派，消滅敵對幫派。" },
		new[] { "Break through the roadblocks.", "突破路障。" },
		new[] { "Storm the highway checkpoints.", "強攻公路檢查站。" },
	};

	/// <summary>
	/// Same contract as Sniper: level must be 1..5, and Rig runs before any actor is built.
	/// </summary>
	public static void Assault (int level)
	{
		Rig (assaultObjectives [level - 1]);
		if (level == 1) {
			Soldiers (new Vector3 (10, 0, 30), new Vector3 (-10, 0, 45), new Vector3 (10, 0, 60), new Vector3 (-10, 0, 75), new Vector3 (12, 0, 90));
			// This target is tagged "target" rather than "carTarget" (which CarTarget uses), and
			// stands at (30, 0, 60) with a trigger of radius 3.
			GameObject target = Obj ("OnFootTarget", null, true, "target").At (30, 0, 60);
			target.Add<Collider> (c => { c.isTrigger = true; c.radius = 3; });
			Obj ("TargetMarker", target);
			target.Add<LevelCompleteTarget> (t => {
				// Looks up the CarInOut button that Rig made on the canvas. The two extra objects
				// handed over are created inactive.
				t.carInOutButton = GameObject.Find ("CarInOut");
				t.cctvCamera = Obj ("CCTVCamera", null, false);
				t.lockerRommGang = Obj ("LockerRoomGang", null, false);
			});
		}
		if (level == 2) {
			for (int i = 0; i < 6; i++)
				Patrol (i + 1, new Vector3 (-25 + 10 * i, 0, 120), new Vector3 (-25 + 10 * i, 0, 50), new Vector3 (-25 + 10 * i, 0, 40));
			Runner (new Vector3 (-30, 0, 40), new Vector3 (-30, 0, 10));
			CarTarget ("Target", new Vector3 (0, 0, 80));
		}
		if (level == 3) {
			for (int i = 1; i <= 3; i++) {
				// Three gang members under gc.gang at x = -2, 0 and 2. z alternates with i % 2: i
				// = 1 gives 14, i = 2 gives 12, i = 3 gives 14.
				GameObject member = Obj ("GangMember" + i, gc.gang, true, "Gang").At (-4 + 2 * i, 0, 12 + (i % 2) * 2);
				member.Add<Collider> ();
				member.Add<Animation> ().Play ("Idle");
				member.Add<TerroristAi> (t => t.DeathAnim = Clip ("Gang_Death"));
			}
			for (int i = 0; i < 5; i++) {
				// Five enemies at x = -12 to 12 in steps of 6, with z alternating between 55 and
				// 58. GetChild (1) is the FirePosition that Soldier makes second, after Body.
				GameObject enemy = Soldier ("GangEnemy" + (i + 1), new Vector3 (-12 + 6 * i, 0, 55 + (i % 2) * 3));
				enemy.Add<EnemyAttackToGang> (a => {
					a.range = 50;
					a.fireParticles = muzzle;
					a.firePosition = enemy.transform.GetChild (1).gameObject;
					a.DeathAnim = Clip ("Rifle_Death_01");
					a.FireAnim = Clip ("Rifle_Fire");
				});
			}
			Runner (new Vector3 (30, 0, 45), new Vector3 (30, 0, 15));
		}
		if (level == 4) {
			Soldiers (new Vector3 (8, 0, 30), new Vector3 (-8, 0, 45), new Vector3 (8, 0, 60), new Vector3 (-8, 0, 75),
				new Vector3 (8, 0, 90), new Vector3 (-8, 0, 105));
			Helicopter (new Vector3 (0, 25, 130));
			CarTarget ("CarTarget", new Vector3 (0, 0, 150));
		}
		if (level == 5) {
			// Ten one-soldier calls: x alternates 9, -9, and z runs 30, 42, ..., 138. All go
			// through the shared counter, so the names run Soldier1..Soldier10.
			for (int i = 0; i < 10; i++)
				Soldiers (new Vector3 (i % 2 == 0 ? 9 : -9, 0, 30 + 12 * i));
			Traffic (new Vector3 (40, 0, 0), new Vector3 (40, 0, 80), new Vector3 (70, 0, 40));
		}
	}

	/// <summary>
	/// Like Sniper level 5, but the patrols start at z 120 with waypoints at z 45 and 35, and there
	/// is one runner.
	/// </summary>
	public static void GamePlay ()
	{
		Rig (new[] { "Defeat the assault squad.", "擊敗突擊小隊。" });
		for (int i = 0; i < 10; i++)
			Patrol (i + 1, new Vector3 (-45 + 10 * i, 0, 120), new Vector3 (-45 + 10 * i, 0, 45), new Vector3 (-45 + 10 * i, 0, 35));
		Runner (new Vector3 (35, 0, 45), new Vector3 (35, 0, 15));
	}

	/// <summary>
	/// Builds no rig: only three sample objects, with RotateSample at x = 3.
	/// </summary>
	public static void Samples ()
	{
		Obj ("MoveSample").Add<MoveSample> ();
		Obj ("RotateSample").At (3, 0, 0).Add<RotateSample> ();
		Obj ("SampleInfo").Add<SampleInfo> ();
	}

	/// <summary>What every level holds: controller, player, car, HUD and dialogs.</summary>
	static void Rig (string[] objective)
	{
		// Resets the counter on every level build so soldier names restart at Soldier1. The field
		// is static and would otherwise keep counting across scene loads.
		soldiers = 0;
		GameObject controller = Obj ("GameController");
		controller.Add<Constants> ();
		gc = controller.Add<GameController> ();
		gc.buttonSound = Sound ("ButtonClick");
		gc.gameOverSound = Sound ("LevelFail");
		gc.gameCompleteSound = Sound ("LevelComplete");
		gc.soundAS = Audio ("ButtonSound", controller);
		gc.musicAS = Audio ("Music", controller);
		gc.musicAS.clip = Sound ("LevelTheme");
		gc.musicAS.loop = true;
		gc.musicAS.Play ();
		// An inactive holder for the muzzle-flash object that enemies receive and the blast object
		// that the car receives.
		prefabs = Obj ("Prefabs", null, false);
		muzzle = Obj ("MuzzleFlash", prefabs);
		Obj ("TempCamera");
		gc.camera1 = Obj ("Camera1", null, false);
		gc.camera2 = Obj ("Camera2", null, false);
		// The levels that start in the car (GameController.Start) hold their car camera on.
		string scene = Application.loadedLevelName;
		// Reads the scene name while the scene is being built, so it must already hold the scene
		// being loaded. For example, "Assault1" makes CarCamera active and "Sniper1" leaves it
		// inactive.
		gc.carCamera = Obj ("CarCamera", null, scene == "Assault1" || scene == "Assault4" || scene == "Assault5" || scene == "Sniper4" || scene == "Sniper5");
		Obj ("Crosshair(Clone)");

		// Sniper1 and Sniper2 start with the FPS rig inactive; every other level shows it at once.
		bool intro = scene == "Sniper1" || scene == "Sniper2";
		gc.FPS = Obj ("FPS", null, !intro);
		// The player is a child of FPS, so switching FPS off takes the player with it.
		GameObject player = Obj ("FPS Player", gc.FPS, true, "Player");
		player.Add<Collider> ();
		player.Add<InputControl> ();
		FPSPlayer fps = player.Add<FPSPlayer> ();
		// Gun hangs under Main Camera, which hangs under the player, and is tagged "gun".
		Obj ("Gun", Obj ("Main Camera", player), true, "gun").Add<WeaponBehavior> ();
		Obj ("PlayerPosition", player, true, "PlayerPosition");
		gc.gang = Obj ("Gang");

		// Kinematic car with a trigger of radius 4. At sets world positions, so the respawn point
		// ends up 4 units along x from the car.
		GameObject car = Obj ("Car", null, true, "Car").At (-25, 0, -5);
		car.Add<Rigidbody> (r => r.isKinematic = true);
		car.Add<Collider> (c => { c.isTrigger = true; c.radius = 4; });
		// The blast object is built under the inactive prefabs holder.
		car.Add<CarHealth> (h => h.blast = Obj ("Blast", prefabs));
		Obj ("PlayerRespawnPosition", car).At (-21, 0, -5);
		GameObject miniMap = Obj ("MiniMapCircle");
		miniMap.Add<bl_MiniMap> (m => m.m_Target = player);
		miniMap.Add<bl_MMCompass> (m => m.Target = player.transform);

		GameObject canvas = Obj ("Canvas");
		GameObject objectivePanel = Obj ("Objective", canvas);
		ShowObjectives show = objectivePanel.Add<ShowObjectives> ();
		// ObjectiveTranslations carries both language texts. ObjectiveText starts empty, for
		// ShowObjectives to fill, using the Letter sound and the AudioSource added next.
		Label ("ObjectiveTranslations", objectivePanel, "").gameObject.Add<changeLanguageText> (c => c.textInLanguage = objective);
		show.objectiveText = Label ("ObjectiveText", objectivePanel, "");
		show.LetterSound = Sound ("Letter");
		objectivePanel.Add<AudioSource> ();

		// The chained assignment gives GameController and ShowObjectives the same inactive
		// PlayerControls object.
		gc.PlayerControls = show.playerControls = Obj ("PlayerControls", canvas, false);
		PlayerControlerScript controls = gc.PlayerControls.Add<PlayerControlerScript> ();
		controls.FPSPlayer = player;
		// Each control button passes the opposite of the current InputControl flag. With fireHold
		// false, for example, Fire calls PlayerFiring (true).
		InputControl input = player.GetComponent<InputControl> ();
		Btn ("Fire", gc.PlayerControls, b => controls.PlayerFiring (!input.fireHold));
		Btn ("Zoom", gc.PlayerControls, b => controls.PlayerZooming (!input.zoomHold));
		Btn ("Sprint", gc.PlayerControls, b => controls.Sprinting (!input.sprintHold));
		Btn ("Forward", gc.PlayerControls, b => controls.WalkFwd (!input.forwardHold));
		Btn ("Backward", gc.PlayerControls, b => controls.WalkBwd (!input.backHold));
		Btn ("GunChange", gc.PlayerControls, b => controls.GunChange (!input.selectNextPress));
		Slider zoom = Obj ("ZoomSlider", gc.PlayerControls).Add<Slider> ();
		// The listener ignores v and hands over the slider itself.
		zoom.onValueChanged.AddListener (v => controls.OnChangeZoomValue (zoom));
		controls.zoomSlider = zoom.gameObject;

		gc.carControls = show.carControls = Obj ("CarControls", canvas);
		// The button is made before CarActiveOrDeactive exists, so its click looks the component
		// up with GetComponent at click time. The button is then handed to that component.
		GameObject carButton = Btn ("CarInOut", canvas, b => car.GetComponent<CarActiveOrDeactive> ().CarInOutMethod ()).gameObject;
		car.Add<CarActiveOrDeactive> (c => {
			c.playerCar = car;
			c.fpsPlayer = player;
			c.miniMapCircle = miniMap;
			c.carInOutButton = carButton;
		});

		// The setup reads the Text that Label already put on the same object.
		Label ("KillCounter", canvas, "").gameObject.Add<KillCounter> (k => k.killCounterText = k.GetComponent<Text> ());
		Obj ("HealthBar", canvas).Add<Slider> ().gameObject.Add<PlayerHealth> (h => {
			h.healthSlider = h.GetComponent<Slider> ();
			h.fps = player;
			// Max health comes from the FPSPlayer's hitPoints at the moment this setup runs.
			h.playerMaxHealth = fps.hitPoints;
		});
		// Pause, MoreApps and every dialog button share gc.ButtonPressed, which receives the
		// pressed button. Restart and Home appear in several dialogs under the same names.
		Btn ("PauseButton", canvas, gc.ButtonPressed);
		Btn ("MoreApps", canvas, gc.ButtonPressed);
		gc.pauseDialogue = Obj ("PauseDialogue", canvas);
		foreach (string name in new[] { "Resume", "Restart", "Home" }) Btn (name, gc.pauseDialogue, gc.ButtonPressed);
		gc.gameOverDialogue = Obj ("GameOverDialogue", canvas);
		gc.gameOverRwardText = Label ("RewardText", gc.gameOverDialogue, "");
		foreach (string name in new[] { "Restart", "Home" }) Btn (name, gc.gameOverDialogue, gc.ButtonPressed);
		gc.gameCompleteDialogue = Obj ("GameCompleteDialogue", canvas);
		gc.rewardCashText = Label ("RewardCashText", gc.gameCompleteDialogue, "");
		foreach (string name in new[] { "Next", "Restart", "Home" }) Btn (name, gc.gameCompleteDialogue, gc.ButtonPressed);
		// The rate-us dialog starts inactive, and its two buttons call their own GameController
		// methods.
		gc.rateUsDialogue = Obj ("RateUsDialogue", canvas, false);
		Btn ("RateUs", gc.rateUsDialogue, b => gc.RateUs ());
		Btn ("NoRateUs", gc.rateUsDialogue, b => gc.NoRateUs ());
	}

	/// <summary>A soldier: children 0 body, 1 fire position, 2 the origin of its sight cast.</summary>
	static GameObject Soldier (string name, Vector3 at)
	{
		GameObject enemy = Obj (name).At (at.x, at.y, at.z);
		Obj ("Body", enemy).Add<Rigidbody> ();
		// Fire position and ray origin are placed in world coordinates from the soldier's spot. A
		// soldier at (5, 0, 30) gets (5, 1, 30.5) and (5, 0, 30.6).
		GameObject firePosition = Obj ("FirePosition", enemy).At (at.x, 1, at.z + 0.5f);
		Obj ("RayOrigin", enemy).At (at.x, 0, at.z + 0.6f);
		enemy.Add<Animation> ().Play ("Rifle_Idle");
		enemy.Add<AudioSource> ();
		enemy.Add<EnemyAi> (e => {
			e.enemyHealth = 2;
			e.fireParticles = muzzle;
			e.firePosition = firePosition;
			e.fireAnim = Clip ("Rifle_Fire");
			e.DeathAnim = Clip ("Rifle_Death_01");
			e.shootingSound = Sound ("Shot");
			e.deathSound = Sound ("Death");
		});
		return enemy;
	}

	/// <summary>
	/// Shared by every Soldiers call within one level and reset in Rig. It numbers the names
	/// Soldier1, Soldier2 and so on across all calls.
	/// </summary>
	static int soldiers;
	static void Soldiers (params Vector3[] places)
	{
		foreach (Vector3 at in places) Soldier ("Soldier" + ++soldiers, at);
	}

	/// <summary>
	/// number names the patrol and at is where it starts. Each point of path becomes a root
	/// Waypoint object, and their transforms reach hoMove in the same order.
	/// </summary>
	static void Patrol (int number, Vector3 at, params Vector3[] path)
	{
		GameObject enemy = Obj ("Patrol" + number).At (at.x, at.y, at.z);
		GameObject firePosition = Obj ("FirePosition", enemy).At (at.x, 1, at.z + 0.5f);
		enemy.Add<Animation> ();
		// The Shot clip is put on this source, and the same source is passed to EnemyAIMovement.
		AudioSource audio = enemy.Add<AudioSource> (a => a.clip = Sound ("Shot"));
		enemy.Add<hoMove> (h => {
			h.walkAnim = Clip ("Rifle_Walk");
			// Idle and firing share one clip object.
			h.idleAnim = h.FiringAnim = Clip ("Rifle_Aim");
			h.waypoints = System.Array.ConvertAll (path, p => Obj ("Waypoint", null).At (p.x, p.y, p.z).transform);
		});
		enemy.Add<EnemyAIMovement> (e => {
			e.damageAmt = 5;
			e.fireParticles = muzzle;
			e.firePosition = firePosition;
			e.runAnim = Clip ("Rifle_Run");
			e.sitShootingAnim = Clip ("Rifle_SitShoot");
			e.deathSound = Sound ("Death");
			e.audioSource = audio;
		});
	}

	/// <summary>
	/// The runner starts at at, playing Sit_Shoot. Its destination is a one-element array holding a
	/// root RunnerGoal placed at goal.
	/// </summary>
	static void Runner (Vector3 at, Vector3 goal)
	{
		GameObject runner = Obj ("Runner").At (at.x, at.y, at.z);
		runner.Add<Animation> ().Play ("Sit_Shoot");
		runner.Add<NavMeshAgent> ();
		runner.Add<EnemyAiNavmesh> (e => {
			e.enemyState = "run";
			e.runAnim = Clip ("Rifle_Run");
			e.gazingAroundAnim = Clip ("Gazing_Around");
			e.sitShootingAnim = Clip ("Sit_Shoot");
			e.deathSound = Sound ("Death");
			// Added inside the setup, so this AudioSource joins the runner after EnemyAiNavmesh.
			e.audioSource = runner.AddComponent<AudioSource> ();
			e.destination = new[] { Obj ("RunnerGoal").At (goal.x, goal.y, goal.z) };
		});
	}

	/// <summary>
	/// A rotor child, plus smoke and fire children that start inactive; DestroyHelli is added last.
	/// </summary>
	static void Helicopter (Vector3 at)
	{
		GameObject heli = Obj ("Helicopter").At (at.x, at.y, at.z);
		Obj ("Rotor", heli);
		Obj ("Smoke", heli, false);
		Obj ("Fire", heli, false);
		heli.Add<DestroyHelli> ();
	}

	/// <summary>
	/// points needs at least one entry, since points [0] places the cars. Traffic ((-40, 0, 0),
	/// ...) puts TrafficCar1 at (-35, 0, 0) and TrafficCar2 at (-30, 0, 0). Every point becomes a
	/// root object tagged "position".
	/// </summary>
	static void Traffic (params Vector3[] points)
	{
		foreach (Vector3 p in points) Obj ("TrafficPoint", null, true, "position").At (p.x, p.y, p.z);
		for (int i = 1; i <= 2; i++) {
			GameObject traffic = Obj ("TrafficCar" + i).At (points [0].x + 5 * i, 0, points [0].z);
			traffic.Add<NavMeshAgent> ();
			traffic.Add<carmovement> ();
		}
	}

	static void CarTarget (string name, Vector3 at)
	{
		// Tagged "carTarget" with a trigger of radius 3. It needs Rig's CarInOut button to exist
		// when it is built.
		GameObject target = Obj (name, null, true, "carTarget").At (at.x, at.y, at.z);
		target.Add<Collider> (c => { c.isTrigger = true; c.radius = 3; });
		target.Add<LevelCompleteTarget> (t => t.carInOutButton = GameObject.Find ("CarInOut"));
	}
}
