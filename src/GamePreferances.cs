/*
 * Writes the starting settings, currency, weapon unlocks and progress counters into PlayerPrefs
 * the first time the game runs. A first run is detected when the gameLoad key is absent.
 */
using UnityEngine;

public class GamePreferances : MonoBehaviour {

    string gunName;
    void Start()
    {
        // gameLoad is written inside this block, so later launches skip it. Clearing PlayerPrefs
        // makes the block run again and resets every value below.
        if (PlayerPrefs.HasKey(Constants.gameLoad) == false)
        {
            PlayerPrefs.SetInt("inapp", 0);
            PlayerPrefs.SetInt("complete",0);
            Debug.Log("has key");
            PlayerPrefs.SetInt(Constants.gameLoad, 1);//1=first time Game Loaded
            PlayerPrefs.SetInt(Constants.rateus, 0);//0=not rate us, 1=rateus inserted
            PlayerPrefs.SetInt(Constants.soundOn, 1);//1=sound is on and 0=off
            PlayerPrefs.SetInt(Constants.musicOn, 1);//1=music On and 0=off
            PlayerPrefs.SetFloat(Constants.musicValue, 0.5f);
            PlayerPrefs.SetFloat(Constants.soundValue, 0.5f);
            PlayerPrefs.SetInt(Constants.totalCash, 1000);
            PlayerPrefs.SetInt(Constants.totalCoins, 5);
            PlayerPrefs.SetInt(Constants.totalGems, 3);
			PlayerPrefs.SetInt(Constants.rifleAK47, 0);//0=locked, 1= unlocked
            PlayerPrefs.SetInt(Constants.rifleAS50, 0);
            // Only the M4 rifle and the M107 sniper start unlocked.
            PlayerPrefs.SetInt(Constants.rifleM4, 1);
            PlayerPrefs.SetInt(Constants.rifleMK17, 0);
            PlayerPrefs.SetInt(Constants.rifleMP5, 0);
            PlayerPrefs.SetInt(Constants.sniperAccuracyL96, 0);
            PlayerPrefs.SetInt(Constants.sniperM107, 1);
            PlayerPrefs.SetInt(Constants.sniperM14EBR, 0);
            PlayerPrefs.SetInt(Constants.sniperM200, 0);
            PlayerPrefs.SetInt(Constants.sniperSR25, 0);
            // The counters start at 1. GameController advances one only when the completed
            // Constants.Level equals it, and shows its rate-us prompt once any counter reaches 2.
            PlayerPrefs.SetInt(Constants.lastCompleteLevelSniper, 1);
            PlayerPrefs.SetInt(Constants.lastCompleteLevelRifle, 1);
            PlayerPrefs.SetInt(Constants.lastCompleteLevelStory, 1);
        }
    } //end of Start

    private void Update()
    {
    }

}
