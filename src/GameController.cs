/*
 * Runs one gameplay level from load to its end. On load it clears the static Constants flags,
 * picks the opening camera and control setup from the scene name, and asks MoPubAds to load two
 * interstitials. UI buttons route through ButtonPressed by button name to pause, resume, restart
 * or leave. Other code ends the level by calling GameOver or GameComplete. Both set a Constants
 * end flag, pay rewards into PlayerPrefs and show their dialog after a delay, then start
 * waitForTimeScale, which freezes time only if a pause, fail or complete flag is still set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    public GameObject gangText;
    public GameObject camera1;
    public GameObject camera2;
    public GameObject minimapCircle;
    public GameObject[] arrowImages;
    public GameObject enemies;
    public GameObject userAssistanceScreen;
    //gameplay details
    public GameObject fireButtontest;
    public GameObject zoomtest;
    public GameObject fwdtest;
    public GameObject bwdtest;
    public GameObject gunchangetest1;
    public GameObject gunchangetest2;
    public GameObject reloadtest;
    public GameObject roatationImage;

    public GameObject policeCarsAndPoliceEnemies;
    public GameObject gang;      //here it is enemy and here we need to find gang and start its movement
    public GameObject levelCompleteTarget;  //tofind gang player is going to reach to complete level

    public Transform[] enemyPositionsFirstTransition;
    public Transform[] enemyPositions2ndTransition;

    public GameObject crossHair;

    public GameObject PlayerControls;
    public GameObject FPS;
    public GameObject carCamera;
    public GameObject carControls;
    public GameObject PauseDialogue;
    public GameObject LevelCompleteDialogue;
    public GameObject LevelFailDialogue;
    public GameObject helpBg;
    public GameObject TikImage;
    public GameObject SenstivityPopuP;
    public GameObject senstivitySlider;

    public AudioSource LevelFailSound;
    public AudioSource LevelCompleteSound;
    public AudioSource gamepauseSound;

    bool check = false;

    public GameObject gunChangeToRifle;
    public GameObject gunChangeToPistol;

    public GameObject helpingTextBg;

    public Text helpingText;

    public GameObject rateUsDialogue;


    public AudioClip gameOverSound;
    public AudioClip gameCompleteSound;
    public AudioSource soundAS;
    public AudioClip buttonSound;
    public AudioSource musicAS;

    public GameObject pauseDialogue;
    public GameObject gameOverDialogue;
    public GameObject gameCompleteDialogue;

    //game reward
    public int totalRewardCash = 0;
    public GameObject headShotAnimImage;
    public Text gameOverRwardText;
    public Text rewardCashText;

    public GameObject[] SniperLevelEnemes;
    public GameObject[] playerPositions;

    public  GameObject gunSwapButton;

    /// <summary>
    /// Start overwrites this with a scene lookup of an object named TempCamera, which gives null if
    /// no such object exists.
    /// </summary>
    public GameObject tempCam;

    #region Coroutines

    /// <summary>
    /// Looks up the crosshair by its clone name after half a second of scaled time. It is hidden
    /// only in Assault1, a car-start level. GameObject.Find returns null when nothing matches,
    /// which is why the null check is needed.
    /// </summary>
    IEnumerator waitForCrossHairActive()
    {
        yield return new WaitForSeconds(0.5f);
        crossHair = GameObject.Find("Crosshair(Clone)");

        if (Application.loadedLevelName == "Assault1" && crossHair != null)
        {
            crossHair.SetActive(false);
        }
    }

    #endregion Coroutines

    /// <summary>
    /// Loading is requested before Start runs, so both the pause ad and the end-of-game ad shown
    /// later have been requested from the first frame.
    /// </summary>
    private void Awake()
    {
        MoPubAds.loadAd(MoPubAds._interstitialOnPause);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
    }

    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        tempCam = GameObject.Find("TempCamera");

        // timeScale is global and survives scene loads, so a level entered from a frozen pause or
        // end dialog could otherwise start frozen.
        Time.timeScale = 1;

        pauseDialogue.SetActive(false);
        gameOverDialogue.SetActive(false);
        gameCompleteDialogue.SetActive(false);

        // Constants members are static and keep their values across scene loads. Every level start
        // therefore clears the purchase amounts, the end and pause flags, the firing flag and the
        // kill count that CalculateRewards reads.
        Constants.buyCashAmount = 0;
        Constants.buyGemsAmount = 0;
        Constants.buyGoldAmount = 0;
        Constants.gameFail = false;
        Constants.gameComplete = false;
        Constants.gamePause = false;
        Constants.startFiring = false;
        Constants.killCounter = 0;

        if (headShotAnimImage != null)
            headShotAnimImage.SetActive(false);

        StartCoroutine(waitForCrossHairActive());

        // The scene name picks the opening setup. The first group starts in the car, with the FPS
        // rig and player controls off and carActive set. The second group starts on foot with car
        // controls off. Sniper1 and Sniper2 play the camera intro first. Any scene not listed
        // keeps whatever the Inspector had active.
        if (Application.loadedLevelName == "Assault1" || Application.loadedLevelName == "Assault4" || Application.loadedLevelName == "Assault5" || Application.loadedLevelName == "Sniper4" || Application.loadedLevelName == "Sniper5")
        {
            FPS.SetActive(false);
            PlayerControls.SetActive(false);
            Constants.carActive = true;
        }
        else if (Application.loadedLevelName == "Assault2" || Application.loadedLevelName == "Assault3" || Application.loadedLevelName == "Sniper3")
        {
            FPS.SetActive(true);
            PlayerControls.SetActive(false);
            Constants.carActive = false;
            carControls.SetActive(false);
        }
        else if (Application.loadedLevelName == "Sniper1" || Application.loadedLevelName == "Sniper2")
        {
            camera1.SetActive(true);
            camera2.SetActive(false);
            StartCoroutine(waitForCamera2());
        }

        // The banner stays hidden for the whole level, since nothing here shows it again.
        MoPubAds.hideBanner();
    }

    /// <summary>
    /// Intro for Sniper1 and Sniper2, counted in scaled seconds. camera1 shows for 4 s, then a 2 s
    /// fade, then a switch to camera2 for 4 s more, another 2 s fade, and finally the FPS rig is
    /// enabled, about 12 s in total. Every iTween.CameraFadeAdd is followed by its CameraFadeTo, so
    /// a fade overlay exists before each tween.
    /// </summary>
    IEnumerator waitForCamera2()
    {
        yield return new WaitForSeconds(4);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(2, 2);
        yield return new WaitForSeconds(2);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0, 2);
        camera2.SetActive(true);
        camera1.SetActive(false);
        yield return new WaitForSeconds(4);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(2, 2);
        yield return new WaitForSeconds(2);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0, 2);
        FPS.SetActive(true);
        camera2.SetActive(false);

    }

	/// <summary>
	/// WaitForSeconds counts scaled time, so this coroutine must start while timeScale is nonzero.
	/// If it started after a freeze, it would not finish until time ran again.
	/// </summary>
	IEnumerator waitForTimeScale(float t)
	{

		yield return new WaitForSeconds(t);
        // A Resume during the wait has cleared the pause, so time is left running.
        if (Constants.gamePause || Constants.gameFail || Constants.gameComplete)
            Time.timeScale = 0;
	}

	void Update()
    {
       
	}

    /// <summary>
    /// Shared click handler that chooses the action by the clicked button's GameObject name, so
    /// renaming a button in the scene stops it from doing anything. The click sound plays first,
    /// but only when the soundOn preference is 1.
    /// </summary>
    public void ButtonPressed(Button btn)
    {

        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            Debug.Log("hi in music");
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        // The dialog and gamePause take effect at once, and the pause ad is requested at once, but
        // time stops only after 1.3 s, through waitForTimeScale.
        if (btn.name == "PauseButton")
        {

            pauseDialogue.SetActive(true);
            Constants.gamePause = true;
            StartCoroutine(waitForTimeScale(1.3f));
            MoPubAds.showAd(MoPubAds._interstitialOnPause);
        }
        // The current scene is reloaded by index, and timeScale is reset first because it carries
        // over into the new scene.
        if (btn.name == "Restart")
        {
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
        }
        // Resume restores time directly and leaves gameFail and gameComplete untouched.
        if (btn.name == "Resume")
        {
            Time.timeScale = 1;
            pauseDialogue.SetActive(false);
            Constants.gamePause = false;
        }
        if (btn.name == "Home")
        {
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
        }
        // Next goes to MainMenu just as Home does, because WaitForGameComplete has already saved
        // level progress.
        if (btn.name == "Next")
        {
            Time.timeScale = 1;
            Debug.Log("Next here");
            Application.LoadLevel("MainMenu"); //if clicked next here on game complete screen

        }
        if (btn.name == "MoreApps")
        {
            Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
        }
    }

  	/// <summary>
  	/// gameFail is set at once, while the dialog and reward wait one second in WaitForGameOver. The
  	/// music is swapped for the fail clip only when musicOn is 1, and the sound preference has no
  	/// effect here.
  	/// </summary>
  	public void GameOver()
    {
		Constants.gameFail = true;
        StartCoroutine(WaitForGameOver());
        if (PlayerPrefs.GetInt(Constants.musicOn) == 1)
        {
            musicAS.Stop();
            musicAS.PlayOneShot(gameOverSound);
        }
		
	}

    /// <summary>
    /// Pays a flat 130 cash on failure, whatever the kill count. Time then freezes 1.3 s later if
    /// gameFail is still set, and the end-of-game interstitial is shown.
    /// </summary>
    IEnumerator WaitForGameOver()
    {
        yield return new WaitForSeconds(1);
        gameOverDialogue.SetActive(true);

        //add coins here
        totalRewardCash = 130;
        // PlayerPrefs.GetInt returns 0 for a missing key, so the sum starts from 0 if no total was
        // ever stored.
        PlayerPrefs.SetInt(Constants.totalCash, PlayerPrefs.GetInt(Constants.totalCash) + totalRewardCash);
        gameOverRwardText.text = "X " + totalRewardCash;

        StartCoroutine(waitForTimeScale(1.3f));
        Constants.gameFail = true;
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
    }

    /// <summary>
    /// Rewards are computed and saved right away, before the two-second wait. Nothing here checks
    /// gameComplete first, so a second call would pay twice.
    /// </summary>
    public void GameComplete()
    {
		Constants.gameComplete = true;
        CalculateRewards();
        StartCoroutine(WaitForGameComplete());
	}

    IEnumerator WaitForGameComplete()
    {
        yield return new WaitForSeconds(2);
        // The rate-us prompt needs any mode's counter to be at least 2 and rateus still 0. This
        // check runs before the counters advance below. With defaults of 1, the first clear of
        // level 1 raises the counter to 2 but shows no prompt, and the next clear shows it.
        if (PlayerPrefs.GetInt(Constants.lastCompleteLevelStory) >= 2 || PlayerPrefs.GetInt(Constants.lastCompleteLevelRifle) >= 2 || PlayerPrefs.GetInt(Constants.lastCompleteLevelSniper) >= 2)
        {
            if (PlayerPrefs.GetInt(Constants.rateus) == 0)
            {
                rateUsDialogue.SetActive(true);
            }
        }
        // The completion dialog appears two scaled seconds after GameComplete. Time freezes two
        // seconds after that if gameComplete is still set.
        gameCompleteDialogue.SetActive(true);
        if (PlayerPrefs.GetInt(Constants.musicOn) == 1)
        {
            musicAS.Stop();
            musicAS.clip = gameCompleteSound;
            musicAS.Play();
        }
        StartCoroutine(waitForTimeScale(2f));
        Debug.Log("before upgrade preferances " + PlayerPrefs.GetInt(Constants.lastCompleteLevelSniper) + "   " + Constants.Level + "   " + MenuScript.selectedScene);
        // Progress advances only when the finished level equals the stored counter for the active
        // mode, so replaying an earlier level changes nothing. For example, with
        // lastCompleteLevelSniper at 3, Constants.Level at 3 and selectedScene "sniper", the
        // counter becomes 4. Assault progress is split between the rifle and story counters by
        // MenuScript.isStoryMode.
        if (Constants.Level == PlayerPrefs.GetInt(Constants.lastCompleteLevelSniper) && MenuScript.selectedScene == "sniper")
        {
            PlayerPrefs.SetInt(Constants.lastCompleteLevelSniper, PlayerPrefs.GetInt(Constants.lastCompleteLevelSniper) + 1);
        }

        if (Constants.Level == PlayerPrefs.GetInt(Constants.lastCompleteLevelRifle) && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == false)
        {
            PlayerPrefs.SetInt(Constants.lastCompleteLevelRifle, PlayerPrefs.GetInt(Constants.lastCompleteLevelRifle) + 1);
        }
        if (Constants.Level == PlayerPrefs.GetInt(Constants.lastCompleteLevelStory) && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode == true)
        {
            PlayerPrefs.SetInt(Constants.lastCompleteLevelStory, PlayerPrefs.GetInt(Constants.lastCompleteLevelStory) + 1);
        }

        // The interstitial loaded in Awake is shown only after progress has been saved.
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

    }

    /// <summary>
    /// The prompt is hidden without storing rateus, so it can appear again on a later completion.
    /// </summary>
    public void NoRateUs()
    {

        rateUsDialogue.SetActive(false);
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            Debug.Log("hi in music");
            soundAS.clip = buttonSound;
            soundAS.Play();
        }
    }

    /// <summary>
    /// Storing rateus as 1 before the store page opens keeps WaitForGameComplete from showing the
    /// prompt again.
    /// </summary>
    public void RateUs()
    {

        PlayerPrefs.SetInt(Constants.rateus, 1);
        rateUsDialogue.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game&hl=en");
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            Debug.Log("hi in music");
            soundAS.clip = buttonSound;
            soundAS.Play();
        }
    }

    /// <summary>
    /// Cash is kills × 130 + headshots × 20 + time left × 5 + 175, computed as a float and
    /// truncated by the int cast. For example, 4 kills, 2 headshots and 30 left gives 520 + 40 +
    /// 150 + 175 = 885. A run with zero kills still earns the 175 base. Coins rise by 3 and gems by
    /// 2 on every call.
    /// </summary>
    public void CalculateRewards()
    {

        totalRewardCash = (int)((Constants.killCounter * 130) + (Constants.headShots * 20) + (Constants.leftTime * 5f) + 175f);
        rewardCashText.text = "X " + totalRewardCash;
        PlayerPrefs.SetInt(Constants.totalCash, PlayerPrefs.GetInt(Constants.totalCash) + totalRewardCash);

        PlayerPrefs.SetInt(Constants.totalCoins, PlayerPrefs.GetInt(Constants.totalCoins)+3);
        PlayerPrefs.SetInt(Constants.totalGems, PlayerPrefs.GetInt(Constants.totalGems)+2);
        
    }
}
