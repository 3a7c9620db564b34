/*
 * Shows the current mission objective by typing it out one letter at a time, then hands control to
 * the player. Start picks the objective text and the enemy count from the level number and the
 * menu choices, and stores both in Constants. It then clears the UI text and starts the
 * waitForNext coroutine, which reads that stored text. When typing ends, the coroutine turns on
 * either the car controls or the on-foot controls, depending on the scene name. It then hides this
 * object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Needs a first child with a changeLanguageText component and an AudioSource on this object, both
/// fetched at runtime.
/// </summary>
public class ShowObjectives : MonoBehaviour
{
    public GameObject playerControls;
    public GameObject carControls;
    public Text objectiveText;
    /// <summary>
    /// Index of the next character to print; it advances once per loop pass, in step with j.
    /// </summary>
    private int i = 0;
    private string letter;
    public AudioClip LetterSound;
    public GameObject tempCam;
    /// <summary>
    /// Replaced in Start when a "Crosshair(Clone)" object exists; otherwise it keeps the value set
    /// in the Inspector.
    /// </summary>
    public GameObject crossHair;
    void Start()
    {
        // Both control sets stay off until waitForNext turns one of them back on after the text
        // has been typed.
        carControls.SetActive(false);
        playerControls.SetActive(false);
        // At most one branch matches. If none matches, for example Level 6,
        // Constants.objectiveText and totalNumberOfEnemies keep whatever values they already had.
        if (Constants.Level == 1 && MenuScript.selectedScene == "sniper")
        {
            // The translated string is chosen with Constants.language as its index, so that index
            // must be valid for textInLanguage.
            Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 2;
        }
        if (Constants.Level == 2 && MenuScript.selectedScene == "sniper")
        {
          Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 3;
        }
        if (Constants.Level == 3 && MenuScript.selectedScene == "sniper")
        {
            Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 7;
        }
        if (Constants.Level == 4 && MenuScript.selectedScene == "sniper")
        {
            Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 8;
        }
        if (Constants.Level == 5 && MenuScript.selectedScene == "sniper")
        {
           Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 10;
        }
        // Assault counts depend on story mode too: Level 1 gives 3 enemies outside story mode and
        // 5 in story mode.
        if (Constants.Level == 1 && MenuScript.selectedScene == "assault" && !MenuScript.isStoryMode)
        {
            Constants.totalNumberOfEnemies = 3;
            Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
        }
        if (Constants.Level == 2 && MenuScript.selectedScene == "assault" && !MenuScript.isStoryMode)
        {
            Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 6;
        }
        if (Constants.Level == 3 && MenuScript.selectedScene == "assault" && !MenuScript.isStoryMode)
        {
        Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 5;
        }
        if (Constants.Level == 4 && MenuScript.selectedScene == "assault" && !MenuScript.isStoryMode)
        {
        Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 7;
        }
        if (Constants.Level == 5 && MenuScript.selectedScene == "assault" && !MenuScript.isStoryMode)
        {
          Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 10;
        }
        if (Constants.Level == 1 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode)
        {
          Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 5;
        }
        if (Constants.Level == 2 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode)
        {
            Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 6;
        }
        if (Constants.Level == 3 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode)
        {
        Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 5;
        }
        if (Constants.Level == 4 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode)
        {
        Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 5;
        }
        if (Constants.Level == 5 && MenuScript.selectedScene == "assault" && MenuScript.isStoryMode)
        {
           Constants.objectiveText = transform.GetChild(0).gameObject.GetComponent<changeLanguageText>().textInLanguage[Constants.language];
            Constants.totalNumberOfEnemies = 5;
        }
      // Cleared so the coroutine builds the text up from nothing.
      objectiveText.text = string.Empty;

        // Started only after the Constants.objectiveText assignment above, because the coroutine
        // reads its length and characters.
        StartCoroutine(waitForNext());
        // The crosshair is looked up by its spawned clone name and hidden while the objective is
        // being typed.
        if (GameObject.Find("Crosshair(Clone)") != null)
        {
            crossHair = GameObject.Find("Crosshair(Clone)");
            crossHair.SetActive(false);
        }


    }


    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Adds one character every 0.13 seconds, then waits 2 more seconds. A 40-character objective
    /// therefore takes 40 × 0.13 = 5.2 s, plus 2 s, or 7.2 s in total, before controls appear.
    /// </summary>
    IEnumerator waitForNext()
    {
        for (int j = 0; j < Constants.objectiveText.Length; j++)
        {
            yield return new WaitForSeconds(0.13f);
            // Indexes with i, not j; both start at 0 and go up once per pass, so they point at the
            // same character.
            letter = Constants.objectiveText[i].ToString();
            i++;
            objectiveText.text = objectiveText.text + letter;
            // The letter sound plays only when the PlayerPrefs value under Constants.soundOn is
            // exactly 1.
            if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(LetterSound);
            }

        }
        yield return new WaitForSeconds(2);
        // In these scenes the player starts in the car, so the on-foot controls and the crosshair
        // stay off.
        if (Application.loadedLevelName == "Assault1" || Application.loadedLevelName == "Assault4" || Application.loadedLevelName == "Assault5" || Application.loadedLevelName == "Sniper4" || Application.loadedLevelName == "Sniper5")
        {
            // Turns off the PlayerControls held by the GameController object, not this script's
            // playerControls field.
            GameObject.Find("GameController").GetComponent<GameController>().PlayerControls.SetActive(false);
            carControls.SetActive(true);
            gameObject.SetActive(false);
            if(crossHair!= null){
                crossHair.SetActive(false);
            }
        }
        // In these scenes the player starts on foot with the crosshair shown.
        if (Application.loadedLevelName == "Assault2" || Application.loadedLevelName == "Assault3" ||Application.loadedLevelName =="Sniper3")
        {
            GameObject.Find("GameController").GetComponent<GameController>().PlayerControls.SetActive(true);
            carControls.SetActive(false);
            gameObject.SetActive(false);
            if(crossHair!= null){
                crossHair.SetActive(true);
            }
        }
        // Same result as the block above, except the crosshair is shown before this object is
        // hidden. In any scene in none of the three lists, the typed text stays on screen and no
        // controls are turned on.
        if (Application.loadedLevelName == "Sniper1" || Application.loadedLevelName == "Sniper2")
        {
            GameObject.Find("GameController").GetComponent<GameController>().PlayerControls.SetActive(true);
            carControls.SetActive(false);
            if(crossHair!= null){
                crossHair.SetActive(true);
            }
            gameObject.SetActive(false);
        }

    }
}
