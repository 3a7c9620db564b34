/*
 * Moves between the settings menu and its language, audio, about, help and credits panels by
 * playing legacy Animation clips on each panel and its back button. Opening a panel plays
 * GenericAnimCentretoLeft forward on the settings panel and reverses the settings back button's
 * clip, while the new panel and its own back button play forward. The matching back button runs
 * the same four clips in the opposite directions. Each public handler plays the click sound when
 * soundOn is 1, dispatches on the clicked button's name, and records the current panel in the
 * static MenuScript.selectedScene string.
 */
using UnityEngine;
using SmartLocalization;//for languages
using UnityEngine.UI;

public class GameSetting : MonoBehaviour
{

    /// <summary>
    /// Each panel is paired with its own back button, and the pair is animated together whenever
    /// that panel opens or closes.
    /// </summary>
    public GameObject settingDialogue;
    public GameObject settingBackButton;

    public GameObject languageselectionDialogue;
    public GameObject languageSelectionBackButton;

    public GameObject soundSettingDialogue;
    public GameObject soundSettingBackButton;

    public GameObject aboutBg;
    public GameObject aboutBgBackButton;

    public GameObject helpBg;
    public GameObject helpBgBackButton;

    public GameObject creditBg;
    public GameObject creditBgBackButton;



    /// <summary>
    /// Played through soundAS at the start of every handler, but only when the soundOn preference
    /// is 1.
    /// </summary>
    public AudioClip buttonSound;
    public AudioSource soundAS;

    /// <summary>
    /// Scratch reference reused for every GetComponent lookup. Only the last panel touched is left
    /// in it.
    /// </summary>
    Animation anim;

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Handles four button names: Language and Audio open their panels, while
    /// LanguageSelectionBackButton and SoundSettingBackButton close them. A button with any other
    /// name only triggers the click sound.
    /// </summary>
    public void SelectLanguage(Button lang)
    {
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            Debug.Log("hi in music");
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        if (lang.name == "Language")
        {
            MenuScript.selectedScene = "language";
            // The speed must be set to 1 before playing because the back branch leaves this state
            // at -1. Without the reset, the next open would run the clip backwards.
            anim = settingDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1f;
            anim.Play("GenericAnimCentretoLeft");


            // Reverse playback is speed -1 with time moved to the clip length, so the clip runs
            // from its last frame to its first. A reversed clip left at time 0 would end at once
            // and the button would not move.
            anim = settingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1f;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");


            anim = languageselectionDialogue.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1f;
            anim.Play("GenericAnimLeft");
          
            anim = languageSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1f;
            anim.Play("GenericBackButtonAnimationLeft");
           
           
        }

        // Undoes the Language branch clip for clip, giving each of the four states the opposite
        // direction. This returns the settings panel and its back button to where they were before
        // Language was pressed.
        if (lang.name == "LanguageSelectionBackButton")
        {
            MenuScript.selectedScene = "setting";
            Debug.Log("back button");
            anim = languageselectionDialogue.GetComponent<Animation>();
            // Every reversed state needs its time moved to the end first, or it has nothing to
            // play.
            anim["GenericAnimLeft"].speed = -1f;
            anim["GenericAnimLeft"].time= anim["GenericAnimLeft"].length;
            anim.Play("GenericAnimLeft");

            anim = languageSelectionBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1f;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            anim = settingDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1f;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = settingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1f;
            anim.Play("GenericBackButtonAnimationLeft");    

        }

        // Follows the same four-clip pattern as Language, applied to the sound panel and its back
        // button.
        if (lang.name == "Audio")
        {
            if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
            {
                Debug.Log("hi in music");
                soundAS.clip = buttonSound;
                soundAS.Play();
            }
            MenuScript.selectedScene = "audio";
            anim = settingDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1f;
            anim.Play("GenericAnimCentretoLeft");


            anim = settingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1f;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            anim = soundSettingDialogue.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1f;
            anim.Play("GenericAnimLeft");

            anim = soundSettingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1f;
            anim.Play("GenericBackButtonAnimationLeft");

        }

        // Mirror of the Audio branch. Every clip played backwards here also gets its time set to
        // its length.
        if (lang.name == "SoundSettingBackButton")
        {
            MenuScript.selectedScene = "setting";
            Debug.Log("back button");
            anim = soundSettingDialogue.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = -1f;
            anim["GenericAnimLeft"].time = anim["GenericAnimLeft"].length;
            anim.Play("GenericAnimLeft");

            anim = soundSettingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1f;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            anim = settingDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1f;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            // This back button plays forward here, the opposite of its reversed play when a panel
            // opened.
            anim = settingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1f;
            anim.Play("GenericBackButtonAnimationLeft");
        }


    }


    /// <summary>
    /// Applies the same open and close pattern to the about panel. The About name opens it and
    /// AboutBgBackButton closes it, setting selectedScene to "about" or back to "setting".
    /// </summary>
    public void About(Button btn)
    {
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            Debug.Log("hi in music");
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        if (btn.name == "About")
        {
            MenuScript.selectedScene = "about";
            anim = settingDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed =  1f;
            anim.Play("GenericAnimCentretoLeft");


            anim = settingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1f;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");


            // The panel uses GenericAnimLeft while the settings panel uses
            // GenericAnimCentretoLeft. Each clip name must exist on its object's Animation
            // component, because the indexer returns null for an unknown name and setting speed on
            // null throws.
            anim = aboutBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1f;
            anim.Play("GenericAnimLeft");

            anim = aboutBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1f;
            anim.Play("GenericBackButtonAnimationLeft");



        }

        // All four clips start in the same frame, so they animate together, not one after another.
        if (btn.name == "AboutBgBackButton")
        {
            MenuScript.selectedScene = "setting";
            Debug.Log("back button");
            anim = aboutBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = -1f;
            anim["GenericAnimLeft"].time = anim["GenericAnimLeft"].length;
            anim.Play("GenericAnimLeft");

            anim = aboutBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1f;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            anim = settingDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1f;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = settingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1f;
            anim.Play("GenericBackButtonAnimationLeft");

        }


    }

    /// <summary>
    /// Help panel version of the pattern, driven by the Help and HelpBgBackButton names.
    /// selectedScene becomes "help" on open and "setting" on close.
    /// </summary>
    public void Help(Button btn)
    {
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            Debug.Log("hi in music");
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        if (btn.name == "Help")
        {
            MenuScript.selectedScene = "help";
            anim = settingDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1f;
            anim.Play("GenericAnimCentretoLeft");


            anim = settingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1f;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");


            // This helpBg is this component's own Inspector reference, set separately from any
            // field of the same name elsewhere.
            anim = helpBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1f;
            anim.Play("GenericAnimLeft");

            anim = helpBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1f;
            anim.Play("GenericBackButtonAnimationLeft");



        }

        // Restores the settings panel and its back button by reversing every direction used when
        // Help opened.
        if (btn.name == "HelpBgBackButton")
        {
            MenuScript.selectedScene = "setting";
            Debug.Log("back button");
            anim = helpBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = -1f;
            anim["GenericAnimLeft"].time = anim["GenericAnimLeft"].length;
            anim.Play("GenericAnimLeft");

            anim = helpBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1f;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            anim = settingDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1f;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            anim = settingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1f;
            anim.Play("GenericBackButtonAnimationLeft");

        }


    }

    /// <summary>
    /// Credits panel version, driven by the Credit and CreditBgBackButton names. The opening
    /// button's name must be exactly Credit for the panel to open.
    /// </summary>
    public void Credits(Button btn)
    {

        if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
        {
            Debug.Log("hi in music");
            soundAS.clip = buttonSound;
            soundAS.Play();
        }

        if (btn.name == "Credit")
        {
            MenuScript.selectedScene = "credit";
            anim = settingDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = 1f;
            anim.Play("GenericAnimCentretoLeft");


            anim = settingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1f;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");


            anim = creditBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = 1f;
            anim.Play("GenericAnimLeft");

            anim = creditBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1f;
            anim.Play("GenericBackButtonAnimationLeft");


        }

        // Restores the settings panel and its back button in the same way as the other back
        // branches. Both credit objects play reversed from their clip ends.
        if (btn.name == "CreditBgBackButton")
        {
            MenuScript.selectedScene = "setting";
            Debug.Log("back button");
            anim = creditBg.GetComponent<Animation>();
            anim["GenericAnimLeft"].speed = -1f;
            anim["GenericAnimLeft"].time = anim["GenericAnimLeft"].length;
            anim.Play("GenericAnimLeft");

            anim = creditBgBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = -1f;
            anim["GenericBackButtonAnimationLeft"].time = anim["GenericBackButtonAnimationLeft"].length;
            anim.Play("GenericBackButtonAnimationLeft");

            anim = settingDialogue.GetComponent<Animation>();
            anim["GenericAnimCentretoLeft"].speed = -1f;
            anim["GenericAnimCentretoLeft"].time = anim["GenericAnimCentretoLeft"].length;
            anim.Play("GenericAnimCentretoLeft");

            // Playing forward here undoes the reversed play from when the credits panel opened.
            anim = settingBackButton.GetComponent<Animation>();
            anim["GenericBackButtonAnimationLeft"].speed = 1f;
            anim.Play("GenericBackButtonAnimationLeft");


        }

    }


}
