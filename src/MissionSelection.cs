/*
 * Drives the mission-select menu with legacy Animation clips: choosing a mission slides the centre
 * panel away, brings in the sniper or assault panel and swaps the two back buttons. The selection
 * back button plays the same clips in reverse. The chosen button's name stays in selectedScene
 * between the two calls. MenuScript.selectedScene, MenuScript.isStoryMode and
 * Constants.selectedMission pass the choice to other scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissionSelection : MonoBehaviour {

	public GameObject sniperSliderScript;
	public GameObject assaultSliderScript;
	public GameObject storySliderScript;

	public GameObject missionSelectionBg;
	public GameObject missionSelectionBackbutton;
	public GameObject SelectionBackbutton;
	public GameObject sniperSelectionBg;
	public GameObject assaultSelectionBg;
	public GameObject storySelectionBg;

	/// <summary>
	/// Holds the exact, capitalised name of the last mission button pressed;
	/// SelectionBackButtonPressed branches on it, and before any selection Start leaves it at
	/// "Sniper".
	/// </summary>
	string selectedScene;

	public AudioClip buttonSound;

	public AudioSource soundAS;

	Animation anim ;
	void Start () {
		selectedScene = "Sniper";
	}
		
	void Update () {

	}
	public void SelectMission(Button btn){
		// PlayerPrefs.GetInt returns 0 for a missing key, so no sound plays until the preference
		// has been stored as 1.
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {
			soundAS.clip= buttonSound;
			soundAS.Play();
		}

		// Names are compared case-sensitively below; a button named other than Sniper, Assault or
		// Story still runs the centre and back-button animations but brings in no panel.
		selectedScene = btn.name;

		//Centre panel going inside
		anim= missionSelectionBg.GetComponent<Animation>();
		anim["GenericAnimCentretoLeft"].speed=1.0f;
		anim.Play("GenericAnimCentretoLeft");

		//back button going inside
		anim= missionSelectionBackbutton.GetComponent<Animation>();
		// Speed -1 with time set to the clip length plays it from last frame to first, e.g. a 0.5
		// s clip starts at 0.5 and runs down to 0.
		anim["GenericBackButtonAnimationLeft"].speed=-1.0f;
		anim["GenericBackButtonAnimationLeft"].time= anim["GenericBackButtonAnimationLeft"].length;
		anim.Play("GenericBackButtonAnimationLeft");

		//back button going out
		anim= SelectionBackbutton.GetComponent<Animation>();
		anim["GenericBackButtonAnimationLeft"].speed=1.0f;
		anim.Play("GenericBackButtonAnimationLeft");

		if (btn.name == "Sniper") {
			assaultSliderScript.GetComponent<SliderMenu> ().enabled = false;
			sniperSliderScript.GetComponent<SliderMenu> ().enabled = true;
			// MenuScript.selectedScene takes lower-case names, unlike the capitalised
			// selectedScene field; the back handler's Story branch reads these values.
			MenuScript.selectedScene = "sniper";
			Constants.selectedMission ="sniper";
			//Sniper panel Going out
			sniperSelectionBg.SetActive(true);
			anim= sniperSelectionBg.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed=1.0f;
			anim.Play("GenericAnimLeft");
			MenuScript.isStoryMode = false;
		}
		if(btn.name == "Assault"){
			assaultSliderScript.GetComponent<SliderMenu> ().enabled = true;
			sniperSliderScript.GetComponent<SliderMenu> ().enabled = false;
			MenuScript.selectedScene = "assault";
			Constants.selectedMission ="assault";
			//Assault panel Going out
			assaultSelectionBg.SetActive(true);
			anim= assaultSelectionBg.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed=1.0f;
			anim.Play("GenericAnimLeft");
			MenuScript.isStoryMode = false;
		}
		if (btn.name == "Story") {
			// Story reuses the sniper panel and slider, so only Constants.selectedMission tells it
			// apart from Sniper.
			MenuScript.selectedScene = "sniper";
			Constants.selectedMission ="story";
			assaultSliderScript.GetComponent<SliderMenu> ().enabled = false;
			sniperSliderScript.GetComponent<SliderMenu> ().enabled = true;
			sniperSelectionBg.SetActive(true);
			anim= sniperSelectionBg.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed=1.0f;
			anim.Play("GenericAnimLeft");
		}

	}

	public void SelectionBackButtonPressed(){
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {
			soundAS.clip= buttonSound;
			soundAS.Play();
		}
		MenuScript.storeOpen = false;
		if (selectedScene == "Sniper") {
			Debug.Log ("sniper is here now");
			// Each branch applies this k and ButtonClicked reset to the slider whose panel it
			// reverses.
			sniperSliderScript.GetComponent<SliderMenu> ().k = 0f;
			sniperSliderScript.GetComponent<SliderMenu> ().ButtonClicked = true;
			//Sniper panel Going in
			anim= sniperSelectionBg.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed=-1.0f;
			anim["GenericAnimLeft"].time= anim["GenericAnimLeft"].length;
			anim.Play("GenericAnimLeft");
		}
		if(selectedScene == "Assault"){
			Debug.Log ("assault is here now");
			assaultSliderScript.GetComponent<SliderMenu> ().k = 0f;
			assaultSliderScript.GetComponent<SliderMenu> ().ButtonClicked = true;
			//Assault panel Going in
			anim= assaultSelectionBg.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed=-1.0f;
			anim["GenericAnimLeft"].time= anim["GenericAnimLeft"].length;
			anim.Play("GenericAnimLeft");
		}
		if(selectedScene == "Story"){
			Debug.Log ("hi i m in story");
			// For Story the panel to reverse is picked from MenuScript.selectedScene, which
			// SelectMission set to "sniper".
			if (MenuScript.selectedScene == "assault") {
			Debug.Log ("hi i m in story assault");
				selectedScene = "missionselection";
				assaultSliderScript.GetComponent<SliderMenu> ().k = 0f;
				assaultSliderScript.GetComponent<SliderMenu> ().ButtonClicked = true;
				anim = assaultSelectionBg.GetComponent<Animation> ();

			} else if (MenuScript.selectedScene == "sniper") {
			Debug.Log ("hi i m in story sniper");
				sniperSliderScript.GetComponent<SliderMenu> ().k = 0f;
				sniperSliderScript.GetComponent<SliderMenu> ().ButtonClicked = true;
				anim= sniperSelectionBg.GetComponent<Animation>();
			}
			anim["GenericAnimLeft"].speed=-1.0f;
			anim["GenericAnimLeft"].time= anim["GenericAnimLeft"].length;
			anim.Play("GenericAnimLeft");

			//Centre panel going outside
			anim= missionSelectionBg.GetComponent<Animation>();
			anim["GenericAnimCentretoLeft"].speed=-1.0f;
			anim["GenericAnimCentretoLeft"].time= anim["GenericAnimCentretoLeft"].length;
			anim.Play("GenericAnimCentretoLeft");

			//back button going out
			anim= SelectionBackbutton.GetComponent<Animation>();
			anim["GenericBackButtonAnimationLeft"].speed=1.0f;
			anim.Play("GenericBackButtonAnimationLeft");
		}
		// Runs for every branch: reverses the selection back button and centre panel clips and
		// replays the mission back button clip forwards, undoing SelectMission.
		anim= SelectionBackbutton.GetComponent<Animation>();
		anim["GenericBackButtonAnimationLeft"].speed=-1.0f;
		anim["GenericBackButtonAnimationLeft"].time= anim["GenericBackButtonAnimationLeft"].length;
		anim.Play("GenericBackButtonAnimationLeft");

		//Centre panel going outside
		anim= missionSelectionBg.GetComponent<Animation>();
		anim["GenericAnimCentretoLeft"].speed=-1.0f;
		anim["GenericAnimCentretoLeft"].time= anim["GenericAnimCentretoLeft"].length;
		anim.Play("GenericAnimCentretoLeft");

		//back button going out
		anim= missionSelectionBackbutton.GetComponent<Animation>();
		anim["GenericBackButtonAnimationLeft"].speed=1.0f;
		anim.Play("GenericBackButtonAnimationLeft");

		// Set last, so MenuScript.selectedScene names the menu rather than the mission that was
		// open.
		MenuScript.selectedScene = "missionselection";
	}
	public void ConsumeableStorePressed(){
	}
}
