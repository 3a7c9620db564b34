/*
 * Keeps the chosen language index in PlayerPrefs under "Langauge" and in Constants.language. Each
 * flag shows child 0 except the chosen flag, whose child 0 is hidden. SelectLanguage updates both
 * stores, redraws the flags and sets Constants.convertLanguage for other code to act on.
 */
using UnityEngine;
using SmartLocalization;

public class LanguageConvertor : MonoBehaviour {
	public AudioSource soundAS;
	public AudioClip buttonSound;
	public GameObject[] flags;
	void Start () {

		if(!PlayerPrefs.HasKey("Langauge"))
		{PlayerPrefs.SetInt("Langauge",0);}
		Constants.language=PlayerPrefs.GetInt("Langauge");
		for (int i=0; i<flags.Length; i++) {

			flags[i].transform.GetChild(0).transform.gameObject.SetActive(true);
		}
			// The stored index must be lower than flags.Length, or this lookup throws.
			flags[Constants.language].transform.GetChild(0).transform.gameObject.SetActive(false);
		}
	
	// Update is called once per frame
	void Update () {
	}

	public void SelectLanguage(int i)
	{
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {
	Debug.Log("hi in music");
			soundAS.clip=buttonSound;
			soundAS.Play();
		}
		Constants.language=i;
		PlayerPrefs.SetInt("Langauge", Constants.language);

		for (int j=0; j<flags.Length; j++) {

			flags[j].transform.GetChild(0).transform.gameObject.SetActive(true);
		}
		flags[Constants.language].transform.GetChild(0).transform.gameObject.SetActive(false);
		Constants.convertLanguage=true;
	}
}
