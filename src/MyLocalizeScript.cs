/*
 * Switches the SmartLocalization language between English and zh-CHT when a button named English
 * or Chinese is pressed, after an optional click sound; Start sets English first.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class MyLocalizeScript : MonoBehaviour {
	public Text[] text;

	public AudioClip buttonSound;

	public AudioSource soundAS;

	string temp;

	void Start () {
		LanguageManager.Instance.ChangeLanguage("en");
	}
	public void test(Button l){
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {
			Debug.Log ("hi in music");
			soundAS.clip= buttonSound;
			soundAS.Play();
		}

		if (l.name == "Chinese") {
			LanguageManager.Instance.ChangeLanguage("zh-CHT");
			for(int i=0; i<text.Length;i++){
				// Each Text's GameObject name is its lookup key, so renaming one changes what it
				// shows.
				text[i].text = LanguageManager.Instance.GetTextValue(text[i].gameObject.name);
			}
		}
		if (l.name == "English") {
			LanguageManager.Instance.ChangeLanguage("en");
			for(int i=0; i<text.Length;i++){
				text[i].text = LanguageManager.Instance.GetTextValue(text[i].gameObject.name);
			}
		}
	}
}	
