/*
 * Drives a main-menu screen by sliding panels in and out with legacy Animation clips, and tracks
 * which panel is showing in the static string selectedScene. Button handlers play a clip forward
 * to bring a panel in, or backward from its end to send it out. They hand the next step to
 * coroutines that wait a fixed delay or a frame before moving the following panel. The consumable
 * store can open over most screens: ConsumeableStoreButtonPress uses selectedScene to pick which
 * screen to cover, and ConsumeableStoreBackButtonPress reads the same value to restore it. In that
 * back handler, the static flags storeOpen and isStoryMode choose between a store return and a
 * story-mode return. Update refreshes the currency labels from PlayerPrefs each frame and opens
 * the exit dialogue on Escape.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuScript : MonoBehaviour
{
    /// <summary>
    /// Static, so its value is shared and outlives a scene load; Start resets it to "mainmenu".
    /// Handlers here set it to "missionselection", "nonconsumeablestore", "setting" or "assault",
    /// and the store handlers also compare it against names such as "sniper", "language" or
    /// "story". A value that matches none of those compares selects no branch in either store
    /// handler.
    /// </summary>
    public static string selectedScene = "mainmenu";

    public GameObject MainmenuBG;
    public GameObject BG2;
    public Animator BG2animator;
    /// <summary>
    /// Overwritten in Start with the objects tagged "next", so any Inspector assignment is
    /// replaced; Update then shows or hides these every frame.
    /// </summary>
    public GameObject[] nextButtonForStoryMode;
    public GameObject backButtonForStoryMode;
    /// <summary>
    /// Static flag set by NextButtonForStoryMode and cleared by Start or by the story-mode return
    /// in ConsumeableStoreBackButtonPress; Update hides the "next" buttons only while it is false.
    /// </summary>
    public static bool isStoryMode;
    /// <summary>
    /// Static flag raised when the consumable store opens and cleared at the end of
    /// ConsumeableStoreBackButtonPress; while it is true ConsumeableStoreButtonPress does nothing,
    /// so a second press cannot restart the opening slides.
    /// </summary>
    public static bool storeOpen;
    public GameObject mainMenuBg, exitDialogue;
    public GameObject missionSelectionBg;
    public GameObject missionSelectionBackButton;
    public GameObject storeBg;
    public GameObject storeSelectionBackButton;
    public GameObject settingBg;
    public GameObject settingSelectionBackButton;
    public GameObject consumeableStoreBg;
    public GameObject consumeableStoreBgBackButton;
    public GameObject languageDialogue;
    public GameObject languageDialogueBackButton;
    public GameObject audioDialogueBG;
    public GameObject audioDialogueBackButton;
    public GameObject creditDialogueBG;
    public GameObject creditDialogueBackButton;

    public GameObject helpDialogueBG;
    public GameObject helpDialogueBackButton;

    public GameObject aboutDialogueBG;
    public GameObject aboutDialogueBackButton;

    public GameObject sniperSelectionBg;
    public GameObject sniperSelectionBackButton;
    public GameObject sniperSliderScript;

    public GameObject assaultSelectionBg;
    public GameObject assaultSliderScript;

    /// <summary>
    /// All three labels are written together in Update, which checks only totalCashText for null,
    /// so the coins and gems labels must be assigned whenever the cash label is.
    /// </summary>
    public Text totalCashText, totalCoinsText, totalGemsText;

    public AudioClip buttonSound;
    public AudioSource soundAS;


    /// <summary>
    /// Scratch reference shared by every handler and coroutine; each one assigns it right before
    /// setting speed and calling Play, so no value has to survive between calls.
    /// </summary>
    Animation anim;

	void Awake ()
    {
	
	}


    
    void Start () 
    {
        // WaitForSeconds counts scaled time, so a time scale left at 0 by another scene would
        // stall every delayed slide coroutine here.
        Time.timeScale = 1;
        // Keeps the device screen from dimming while the menu sits idle.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // FindGameObjectsWithTag returns only active objects, so tagged buttons that are inactive
        // at this moment are not collected and are never toggled afterwards.
        nextButtonForStoryMode = GameObject.FindGameObjectsWithTag("next");        
        isStoryMode = false;
        exitDialogue.SetActive(false);
        // Reset because the static value can still hold the screen name left over from an earlier
        // visit to this scene.
        selectedScene = "mainmenu";
        for (int i = 0; i < nextButtonForStoryMode.Length; i++)
            nextButtonForStoryMode[i].SetActive(true);
       
        // BG2animator is used without a null check in several handlers, so BG2 must be assigned
        // for those calls to work; it is taken here, before PlayButtonPressed below needs it.
        if(BG2 != null)
        {
            BG2animator = BG2.GetComponent<Animator>();
        }

        // When Constants.gameComplete is set, the menu skips the main screen and goes straight to
        // mission selection through the same path as the Play button; otherwise the main menu
        // background is just activated.
        if(Constants.gameComplete)
        {
            Debug.Log("Level Complete");
            PlayButtonPressed();
        }
        else
        {
            mainMenuBg.SetActive(true);
        }
    }


    /// <summary>
    /// Passes a fixed web address to Application.OpenURL, which hands it to the system to open.
    /// </summary>
    public void moreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    /// <summary>
    /// Story-mode step from the sniper list to the assault list. The sniper panel slides out and
    /// the store back button slides in at once, and the 0.8 s pause comes before anything else
    /// changes. After it, the assault SliderMenu is enabled and the sniper one disabled,
    /// selectedScene and Constants.selectedMission become "assault", and the assault panel is
    /// activated and slides in. Because selectedScene changes only after the pause, a store press
    /// inside those 0.8 s still sees the earlier value.
    /// </summary>
    IEnumerator wait()
    {
        anim = sniperSelectionBg.GetComponent<Animation>();
        anim["GenericAnimCentretoLeft"].speed = 1;
        anim.Play("GenericAnimCentretoLeft");

        anim = consumeableStoreBgBackButton.GetComponent<Animation>();
        anim["GenericBackButtonAnimationLeft"].speed = 1;
        anim.Play("GenericBackButtonAnimationLeft");

        yield return new WaitForSeconds(0.8f);
        assaultSliderScript.GetComponent<SliderMenu>().enabled = true;
        sniperSliderScript.GetComponent<SliderMenu>().enabled = false;
        selectedScene = "assault";
        Constants.selectedMission = "assault";
         
        assaultSelectionBg.SetActive(true);
        anim = assaultSelectionBg.GetComponent<Animation>();
        anim["GenericAnimLeft"].speed = 1;
        anim.Play("GenericAnimLeft");
    }
    
    /// <summary>
    /// Enters story mode: marks isStoryMode, passes k = 1.2f and ButtonClicked to the sniper
    /// SliderMenu, and sends the sniper back button out by playing its slide backward; the rest
    /// happens in wait(). The click sound plays only when the stored soundOn value is exactly 1,
    /// and PlayerPrefs.GetInt returns 0 for a missing key.
    /// </summary>
    public void NextButtonForStoryMode()
    {
        isStoryMode = true;
        sniperSliderScript.GetComponent<SliderMenu>().k = 1.2f;
        sniperSliderScript.GetComponent<SliderMenu>().ButtonClicked = true;
        
        anim = sniperSelectionBackButton.GetComponent<Animation>();
        // Reverse-play idiom used throughout: speed -1 with time set to the clip length starts at
        // the last frame and runs back to the first. For a 0.5 s clip, time becomes 0.5 and
        // playback ends at 0, undoing what the same clip does when played at speed 1.
        anim["GenericBackButtonAnimationLeft"].speed = -1;
        anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
        anim.Play("GenericBackButtonAnimationLeft");

        StartCoroutine(wait());

        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            soundAS.clip = buttonSound;
            soundAS.Play();
        }
    }

    void Update () 
    {
        // While the chosen mission is "story" the "next" buttons are forced on every frame. For
        // any other mission they are forced off only when isStoryMode is false, so in story mode
        // with another mission they keep whatever state they had.
        if (Constants.selectedMission == "story")
        {
            if (backButtonForStoryMode != null && MenuScript.isStoryMode == true)
            {
            }
            if (nextButtonForStoryMode != null)
            {
                for (int i = 0; i < nextButtonForStoryMode.Length; i++)
                    nextButtonForStoryMode[i].SetActive(true);
            }
        }
        else if (MenuScript.isStoryMode == false && nextButtonForStoryMode != null)
        {
            for (int i = 0; i < nextButtonForStoryMode.Length; i++)
                nextButtonForStoryMode[i].SetActive(false);
        }

        // Reads the three balances from PlayerPrefs every frame, so values saved elsewhere appear
        // without any event; a missing key reads as 0.
        if (totalCashText != null)
        {
            totalCashText.text = PlayerPrefs.GetInt(Constants.totalCash).ToString();
            totalCoinsText.text = PlayerPrefs.GetInt(Constants.totalCoins).ToString();
            totalGemsText.text = PlayerPrefs.GetInt(Constants.totalGems).ToString();
        }

        // The Android hardware back button also reports as Escape. Each press activates the exit
        // dialogue and plays its slide forward; the "No" path in ButtonExitPressed reverses the
        // slide but leaves the object active.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape");

            exitDialogue.SetActive(true);
            anim = exitDialogue.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");
        }
         
    }

    /// <summary>
    /// Main menu to mission selection: the main panel slides left now, and the mission panel and
    /// its back button follow after 0.28 s in MenuAnimationComplete. Fadein on BG2animator turns
    /// true for the whole mission-selection stay.
    /// </summary>
    public void PlayButtonPressed()
    {
        anim = mainMenuBg.GetComponent<Animation>();
        anim["MainMenuSlideLeftAnimation"].speed = 1;
        anim.Play("MainMenuSlideLeftAnimation");
        
        StartCoroutine(MenuAnimationComplete());
        // Set before the coroutine's delay ends, so a store press in the 0.28 s gap already treats
        // the screen as mission selection.
        selectedScene = "missionselection";

        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            soundAS.clip = buttonSound;
            soundAS.Play();
        }
        BG2animator.SetBool("Fadein", true);
    }

    /// <summary>
    /// The 0.28 s delay lets the main menu slide get under way before the mission panel enters. The
    /// panel is not activated here, and Animation clips do not run on inactive objects, so it must
    /// already be active in the scene.
    /// </summary>
    IEnumerator MenuAnimationComplete()
    {
        yield return new WaitForSeconds(0.28f);

        anim = missionSelectionBg.GetComponent<Animation>();
        anim["GenericAnimLeft"].speed = 1;
        anim.Play("GenericAnimLeft");

        anim = missionSelectionBackButton.GetComponent<Animation>();
        anim["GenericBackButtonAnimationLeft"].speed = 1;
        anim.Play("GenericBackButtonAnimationLeft");
    }

    /// <summary>
    /// Mission selection back to the main menu: shows an interstitial ad and sends the mission
    /// panel and its back button out by reverse play. MissionSelectionAnimationCompleteRight then
    /// brings the main menu back after 0.28 s. Fadein is cleared here and again in that coroutine.
    /// </summary>
    public void BackButtonMissionSelectionPressed()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnStartId);

        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        selectedScene = "mainmenu";

        anim = missionSelectionBg.GetComponent<Animation>();
        anim["GenericAnimLeft"].speed = -1;
        anim["GenericAnimLeft"].time = anim["GenericAnimLeft"].length;
        anim.Play("GenericAnimLeft");

        anim = missionSelectionBackButton.GetComponent<Animation>();
        anim["GenericBackButtonAnimationLeft"].speed = -1;
        anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
        anim.Play("GenericBackButtonAnimationLeft");

        
        StartCoroutine(MissionSelectionAnimationCompleteRight());
        BG2animator.SetBool("Fadein", false);
    }

    /// <summary>
    /// Shared return step used by the mission, store and settings back buttons. After 0.28 s it
    /// reverse-plays the main menu slide so the main panel comes back in, and it clears Fadein.
    /// </summary>
    IEnumerator MissionSelectionAnimationCompleteRight()
    {
        yield return new WaitForSeconds(0.28f);

        anim = mainMenuBg.GetComponent<Animation>();
        anim["MainMenuSlideLeftAnimation"].speed = -1;
        anim["MainMenuSlideLeftAnimation"].time = anim["MainMenuSlideLeftAnimation"].length;
        anim.Play("MainMenuSlideLeftAnimation");
        BG2animator.SetBool("Fadein", false);
    }

    /// <summary>
    /// Routes on the clicked button's GameObject name, so the dialogue objects must be named
    /// exactly "Yes" and "No"; any other name only plays the click sound.
    /// </summary>
    public void ButtonExitPressed(Button btn)
    {
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            Debug.Log("hi in music");
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        if (btn.name == "Yes")
        {
            // Application.Quit has no effect when running inside the Unity editor.
            Application.Quit();
        }
        if(btn.name == "No")
        {
            // Slides the dialogue back out without deactivating it, so the next Escape only needs
            // to replay the forward slide.
            anim = exitDialogue.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = -1;
            anim["GenericAnimLeft"].time = anim["GenericAnimLeft"].length;
            anim.Play("GenericAnimLeft");
        }

    }

    /// <summary>
    /// Uses the same name routing as ButtonExitPressed: "Store" opens the non-consumable store and
    /// "StoreSelectionBackButton" closes it.
    /// </summary>
    public void StoreButtonPressed(Button stor)
    {
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            Debug.Log("hi in music");
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        if (stor.name == "Store")
        {
            // Activated before Play because Animation clips do not run on an inactive object.
            storeBg.SetActive(true);
            anim = storeBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");
            StartCoroutine(StoreAnimComplete());
            // ConsumeableStoreButtonPress reads this value to slide the store panel aside, and
            // ConsumeableStoreBackButtonPress reads it to bring the panel back.
            selectedScene = "nonconsumeablestore";
        }
        if(stor.name == "StoreSelectionBackButton")
        {
            // Closing mirrors opening in reverse (ad, panel and back button out), then reuses
            // MissionSelectionAnimationCompleteRight to return the main menu.
            MoPubAds.showAd(MoPubAds._interstitialOnStartId);

            selectedScene = "mainmenu";
            anim = storeBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = -1;
            anim["GenericAnimLeft"].time = anim["GenericAnimLeft"].length;
            anim.Play("GenericAnimLeft");

            anim = storeSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(MissionSelectionAnimationCompleteRight());
        }

    }

    /// <summary>
    /// WaitForSeconds(0) still yields, so the main menu slide and the back button start on a later
    /// frame than the store panel's slide; Fadein turns true, as on the Play path.
    /// </summary>
    IEnumerator StoreAnimComplete()
    {
        yield return new WaitForSeconds(0);

        anim = mainMenuBg.GetComponent<Animation>();
        anim["MainMenuSlideLeftAnimation"].speed = 1;
        anim.Play("MainMenuSlideLeftAnimation");

        anim = storeSelectionBackButton.GetComponent<Animation>();
        anim["GenericBackButtonAnimationLeft"].speed = 1;
        anim.Play("GenericBackButtonAnimationLeft");

        BG2animator.SetBool("Fadein", true);
    }


    /// <summary>
    /// Same open and close pattern as StoreButtonPressed, keyed on "Setting" and
    /// "SettingSelectionBackButton"; here selectedScene is set before the panel is activated.
    /// </summary>
    public void SettingButtonPressed(Button sb)
    {
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            Debug.Log("hi in music");
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        if (sb.name == "Setting")
        {
            selectedScene = "setting";
            settingBg.SetActive(true);
            anim = settingBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");
            StartCoroutine(SettingAnimComplete());
        }
        if (sb.name == "SettingSelectionBackButton")
        {
            MoPubAds.showAd(MoPubAds._interstitialOnStartId);

            selectedScene = "mainmenu";
            anim = settingBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = -1;
            anim["GenericAnimLeft"].time = anim["GenericAnimLeft"].length;
            anim.Play("GenericAnimLeft");

            anim = settingSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(MissionSelectionAnimationCompleteRight());
        }

    }


    /// <summary>
    /// Settings counterpart of StoreAnimComplete: one frame later, the main menu slides away and
    /// the settings back button slides in.
    /// </summary>
    IEnumerator SettingAnimComplete()
    {
        yield return new WaitForSeconds(0);

        anim = mainMenuBg.GetComponent<Animation>();
        anim["MainMenuSlideLeftAnimation"].speed = 1;
        anim.Play("MainMenuSlideLeftAnimation");

        anim = settingSelectionBackButton.GetComponent<Animation>();
        anim["GenericBackButtonAnimationLeft"].speed = 1;
        anim.Play("GenericBackButtonAnimationLeft");

        BG2animator.SetBool("Fadein", true);
    }




    /// <summary>
    /// Opens the consumable store over whichever screen selectedScene names. Every branch activates
    /// the store panel and slides it in, and every branch except "mainmenu" also reverse-plays the
    /// current screen's back button. Moving the covered panel aside is left to
    /// consumeableStoreBgAnimComplete. The branches are separate ifs, but selectedScene does not
    /// change between them, so at most one runs.
    /// </summary>
    public void ConsumeableStoreButtonPress()
    {
        // Set before the branches are checked; only ConsumeableStoreBackButtonPress clears it
        // again.
        if(!storeOpen)
        {
            storeOpen = true;
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        // The main menu has no back button to hide; instead the coroutine slides the main menu
        // itself away and turns Fadein on.
        if(selectedScene == "mainmenu")
        {
            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");
            StartCoroutine(consumeableStoreBgAnimComplete());
        }
        if (selectedScene == "setting")
        {
            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");

            anim = settingSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(consumeableStoreBgAnimComplete());
        }

        if (selectedScene == "missionselection")
        {
            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");

            Debug.Log("inside : "+selectedScene);

            anim = missionSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(consumeableStoreBgAnimComplete());
        }
        if (selectedScene == "nonconsumeablestore")
        {
            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");

            anim = storeSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(consumeableStoreBgAnimComplete());
        }
        if (selectedScene == "language")
        {
             
            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");

            anim = languageDialogueBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(consumeableStoreBgAnimComplete());
        }

        if (selectedScene == "audio")
        {

            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");

            anim = audioDialogueBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(consumeableStoreBgAnimComplete());
        }

        if (selectedScene == "help")
        {

            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");

            anim = helpDialogueBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(consumeableStoreBgAnimComplete());
        }

        if (selectedScene == "about")
        {

            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");

            anim = aboutDialogueBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(consumeableStoreBgAnimComplete());
        }

        if (selectedScene == "credit")
        {

            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");

            anim = creditDialogueBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(consumeableStoreBgAnimComplete());
        }

        // Before the store covers a gun list, that list's SliderMenu gets k = 1 and ButtonClicked;
        // the back handler later sets k back to 0.
        if (selectedScene == "sniper")
        {
            sniperSliderScript.GetComponent<SliderMenu>().k = 1;
            sniperSliderScript.GetComponent<SliderMenu>().ButtonClicked = true;
            
            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");

            
            anim = sniperSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(consumeableStoreBgAnimComplete());
        }

        if (selectedScene == "assault")
        {
            assaultSliderScript.GetComponent<SliderMenu>().k = 1;
            assaultSliderScript.GetComponent<SliderMenu>().ButtonClicked = true;

            consumeableStoreBg.SetActive(true);
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1;
            anim.Play("GenericAnimLeft");


            anim = sniperSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            StartCoroutine(consumeableStoreBgAnimComplete());
        }

        }
        
    }

    /// <summary>
    /// Closes the store or, in story mode, leaves the assault list. The store panel is slid out
    /// only when not in story mode or while the store is open, so a story-mode press with the store
    /// closed leaves it untouched. The store back button is slid out in every case. The branch
    /// matching selectedScene then reverse-plays the covered panel's GenericAnimCentretoLeft clip
    /// and slides that screen's own back button in again.
    /// </summary>
    public void ConsumeableStoreBackButtonPress()
    {
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        if (MenuScript.isStoryMode == false || storeOpen == true)
        {
             
            anim = consumeableStoreBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = -1;
            anim["GenericAnimLeft"].time = anim["GenericAnimLeft"].length;
            anim.Play("GenericAnimLeft");
        }

        anim = consumeableStoreBgBackButton.GetComponent<Animation>();
        anim["GenericBackButtonAnimationLeft"].speed = -1;
        anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
        anim.Play("GenericBackButtonAnimationLeft");

        // Returning to the main menu also shows an interstitial ad, reverse-plays the main menu
        // slide and clears Fadein, matching the path of BackButtonMissionSelectionPressed.
        if (selectedScene == "mainmenu")
        {
            MoPubAds.showAd(MoPubAds._interstitialOnStartId);

            anim = mainMenuBg.GetComponent<Animation>();
            anim["MainMenuSlideLeftAnimation"].speed = -1;
            anim["MainMenuSlideLeftAnimation"].time = anim["MainMenuSlideLeftAnimation"].length;
            anim.Play("MainMenuSlideLeftAnimation");
            BG2animator.SetBool("Fadein", false);
        }

        // With the store open over the assault list, every gunsName label is reset to white and
        // the SliderMenu gets k = 0 with ButtonClicked before the assault panel's clip is
        // reversed.
        if(selectedScene == "assault" && storeOpen == true)
        {
            for (int i = 0; i < assaultSliderScript.GetComponent<SliderMenu>().gunsName.Length; i++)
            {
                assaultSliderScript.GetComponent<SliderMenu>().gunsName[i].color = Color.white;
            }

            assaultSliderScript.GetComponent<SliderMenu>().k = 0;
            assaultSliderScript.GetComponent<SliderMenu>().ButtonClicked = true;

            anim = assaultSelectionBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = sniperSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }

        // Same reset as the assault branch, but without a storeOpen test.
        if (selectedScene == "sniper")
        {
            for (int i = 0; i < sniperSliderScript.GetComponent<SliderMenu>().gunsName.Length; i++)
            {
                sniperSliderScript.GetComponent<SliderMenu>().gunsName[i].color = Color.white;
            }

            sniperSliderScript.GetComponent<SliderMenu>().k = 0;
            sniperSliderScript.GetComponent<SliderMenu>().ButtonClicked = true;

            anim = sniperSelectionBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = sniperSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }


        if (selectedScene == "audio")
        {
            anim = audioDialogueBG.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = audioDialogueBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }

        if (selectedScene == "help")
        {
            anim = helpDialogueBG.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = helpDialogueBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }

        if (selectedScene == "credit")
        {
            anim = creditDialogueBG.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = creditDialogueBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }


        if (selectedScene == "about")
        {
            anim = aboutDialogueBG.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = aboutDialogueBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }
        
        if (selectedScene == "language")
        {
            anim = languageDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = languageDialogueBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }
        
        if (selectedScene == "setting")
        {
            anim = settingBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = settingSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }
        if (selectedScene == "missionselection")
        {
            anim = missionSelectionBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = missionSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }
         

        // Story-mode return from the assault screen: the assault panel slides back out the way it
        // came, the mission selection panel slides back in, and isStoryMode is cleared so Update
        // hides the story "next" buttons again. Both strips go back to their first gun, and
        // selectedScene records mission selection as the screen now showing.
        if (selectedScene == "assault" && MenuScript.isStoryMode == true && storeOpen == false)
        {
            assaultSliderScript.GetComponent<SliderMenu>().k = 0;
            assaultSliderScript.GetComponent<SliderMenu>().ButtonClicked = true;
            sniperSliderScript.GetComponent<SliderMenu>().k = 0;
            sniperSliderScript.GetComponent<SliderMenu>().ButtonClicked = true;


            
            anim = assaultSelectionBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = -1;
            anim["GenericAnimLeft"].time = anim["GenericAnimLeft"].length;
            anim.Play("GenericAnimLeft");
                        
            anim = missionSelectionBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = missionSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");

            // Cleared only here, after the store-panel test at the top of this method has already
            // read it and skipped the store slide for this story-mode return.
            MenuScript.isStoryMode = false;
            selectedScene = "missionselection";
        }
        else if (selectedScene == "nonconsumeablestore")
        {
            Debug.Log("hi");
            // Brings the non-consumable store panel back and shows its back button again,
            // reversing what the open handler did.
            anim = storeBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = storeSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }
        // Cleared last because the branches above read storeOpen to choose between the store
        // return and the story-mode return.
        storeOpen = false;
    }

   

    /// <summary>
    /// Second half of opening the store. It resumes at least one frame later and reads
    /// selectedScene at that moment, not when it was started, then moves the covered screen aside.
    /// The main menu takes its own slide and turns Fadein on, while the other screens play
    /// GenericAnimCentretoLeft forward, the clip ConsumeableStoreBackButtonPress reverses. Every
    /// branch slides the store's back button in.
    /// </summary>
    IEnumerator consumeableStoreBgAnimComplete()
    {
        
        yield return new WaitForSeconds(0);

        if (selectedScene == "mainmenu")
        {
            anim = mainMenuBg.GetComponent<Animation>();
            anim["MainMenuSlideLeftAnimation"].speed = 1;
            anim.Play("MainMenuSlideLeftAnimation");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
            BG2animator.SetBool("Fadein", true);
        }
        else if (selectedScene == "setting")
        {
            Debug.Log("hi");
            anim = settingBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }
        else if (selectedScene == "missionselection")
        {
            Debug.Log("hi");
            anim = missionSelectionBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }
        else if (selectedScene == "nonconsumeablestore")
        {
            Debug.Log("hi");
            anim = storeBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }

        if (selectedScene == "language")
        {
            anim = languageDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }

        if (selectedScene == "audio")
        {
            anim = audioDialogueBG.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }


        if (selectedScene == "credit")
        {
            anim = creditDialogueBG.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }


        if (selectedScene == "help")
        {
            anim = helpDialogueBG.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }


        if (selectedScene == "about")
        {
            anim = aboutDialogueBG.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }

        if (selectedScene == "sniper")
        {
            anim = sniperSelectionBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }

        if (selectedScene == "assault")
        {
            anim = assaultSelectionBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }

        // "story" moves the sniper panel, the same as the "sniper" branch.
        if (selectedScene == "story")
        {
            anim = sniperSelectionBg.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1;
            anim.Play("GenericAnimCentretoLeft");

            anim = consumeableStoreBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1;
            anim.Play("GenericBackButtonAnimationLeft");
        }

    }

}
