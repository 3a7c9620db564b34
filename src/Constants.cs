/*
 * Holds game-wide state as static fields that any script reads and writes directly, such as the
 * driving flag, pause, fail and complete flags, kill and enemy counts, and selected weapons. Many
 * string fields hold key names rather than values; soundOn, for one, is read as a PlayerPrefs key
 * in EnemyAiNavmesh. Because the fields are static they outlive scene loads, and Start resets only
 * a few per-level ones when a Constants component starts.
 */
using UnityEngine;

public class Constants : MonoBehaviour 
{
	public static string Player_Last_Unlock;
	public static bool CarReached = false;
	public static bool onlyOneTimeShow = false;
	public static string SoundValue;
	public static int userHelpCounter = 0;
	public static int[] randompos = new int[10];
	public static int randomIncrement=0;
	public static int moveToPosition = 0;
	public static bool PlayerActive = false;
	public static int cameraToggle = 0;
	public static int headShots=0;
	public static int headShotsCounter = 0;
	public static int enemyPerLevel = 0;
	public static bool firing = false;
	public static bool anim = false;
	public static bool blast = false;
	public static bool fire = false;
	public static int enemyCounter = 0;
	public static int numberOfEnemiesAround = 0;
	public static bool flag = false;
	public static float Timing = 0;
	public static bool Hit;
	public static bool Steering_Flag = true;
	public static int ispause = 0;
	public static bool crosshairActive = false;
	public static int gamepausedisable = 1;
	public static int Sound_Impact;
	public static bool reload = false;
	public static float senstivity = 1.0f;

	public static int health;

	
	public static bool settingPressed = false;
	/// <summary>
	/// True while the player drives; CarActiveOrDeactive.CarInOutMethod toggles it.
	/// </summary>
	public static bool carActive = false;
	public static string rateus="rateus";
	public static bool convertLanguage = false;
	public static int language = 0;
	
	public static bool zoomedTest = false;
	public static bool zoomed = false;
	public static bool gamePause = false;
	public static bool gameFail = false;
	public static bool gameComplete = false;
	/// <summary>
	/// Enemy death handlers increment this, and a level can complete when it equals
	/// totalNumberOfEnemies, so it has to start each level at zero.
	/// </summary>
	public static int killCounter = 0;
	
	public static string gameLoad = "gameLoad";	
	public static string soundOn = "sound";		
	public static string musicOn = "music";	
	public static string soundValue = "soundValue";
	public static string musicValue = "musicValue";
	
	public static string totalGems = "totalGems";
	public static string totalCash = "totalCash";	
	public static string totalCoins = "totalCoins";
	
	public static string rifleMP5 = "rifleMP5";
	public static string rifleAK47 = "rifleAK47";
	public static string rifleM4 = "rifleM4";
	public static string rifleMK17 = "rifleMK17";
	public static string rifleAS50 = "rifleAS50";
	
	public static string sniperAccuracyL96 = "sniperAccuracyL96";
	public static string sniperM14EBR = "sniperM14EBR";
	public static string sniperM107 = "sniperM107";
	public static string sniperM200 = "sniperM200";
	public static string sniperSR25 = "sniperSR25";
	
	public static int selectedSniper = 0;
	public static int selectedRifle = 5;
	
	public static string selectedMission = "selectedMission";
	public static bool startFiring = false;
	public static int Level = 1;
	/// <summary>
	/// Compared for equality with killCounter. If it stays 0 no kill can match it, since
	/// killCounter is at least 1 after its first increment.
	/// </summary>
	public static int totalNumberOfEnemies = 0;
	public static float leftTime = 0;
	
	public static string lastCompleteLevelSniper = "lastCompleteLevelSniper";
	public static string lastCompleteLevelRifle =  "lastCompleteLevelRifle";
	public static string lastCompleteLevelStory =  "lastCompleteLevelStory";
	
	
	public static string objectiveText;

	
	//popups
	public static int buyCashAmount = 0;
	public static int buyGemsAmount = 0;
	public static int buyGoldAmount = 0;
	
	// Use this for initialization
	void Start () 
	{
		// Only these per-level statics are reset; carActive, enemyCounter and the rest keep their
		// values across scenes.
		gameFail = false;
		gameComplete = false;
		gamePause = false;	
		killCounter = 0;
		totalNumberOfEnemies = 0;
		zoomed	=false;	
		headShots = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
