/*
 * Restores the music and sound settings from PlayerPrefs two seconds after start, then saves
 * slider volumes and on/off toggles as they change. Both AudioSources, the sliders and the toggle
 * buttons share the PlayerPrefs keys named in Constants.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
	public AudioSource musicAS, soundAS;
	public Slider musicSlider, soundSlider;
	public GameObject musicOnButton, musicOffButton, soundOnButton, soundOffButton;
	public AudioClip buttonSound;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (waitForLoad ());
	}

	IEnumerator waitForLoad ()
	{
		// Until this delay ends, the sliders and sources keep their scene values. A missing volume
		// key reads as 0 and mutes that source.
		yield return new WaitForSeconds (2.0f);
		musicSlider.value = PlayerPrefs.GetFloat (Constants.musicValue);
		soundSlider.value = PlayerPrefs.GetFloat (Constants.soundValue);
		musicAS.volume = musicSlider.value;
		soundAS.volume = soundSlider.value;
		if (PlayerPrefs.GetInt (Constants.musicOn) == 1) {
			musicAS.Play ();
			musicOnButton.SetActive (true);
			musicOffButton.SetActive (false);
		} else {
			musicAS.Stop ();
			musicOnButton.SetActive (false);
			musicOffButton.SetActive (true);
		}
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {

			soundOnButton.SetActive (true);
			soundOffButton.SetActive (false);
		} else {

			soundOnButton.SetActive (false);
			soundOffButton.SetActive (true);
		}
	}
	// Update is called once per frame
	void Update ()
	{

	}

	public void MusicVolumeChange (Slider mS)
	{
		PlayerPrefs.SetFloat (Constants.musicValue, mS.value);
		musicAS.volume = PlayerPrefs.GetFloat (Constants.musicValue);

	}

	public void SoundVolumeChange (Slider sS)
	{
		PlayerPrefs.SetFloat (Constants.soundValue, sS.value);
		soundAS.volume = PlayerPrefs.GetFloat (Constants.soundValue);

	}

	/// <summary>
	/// The click follows the setting saved before this call, so turning sound off still clicks once
	/// and turning it on does not.
	/// </summary>
	public void Sound (Button btn)
	{
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {
			Debug.Log ("hi in music");

			soundAS.clip = buttonSound;
			soundAS.Play ();
		}
		// Chooses by the pressed button's GameObject name: pressing the "on" button turns the
		// setting off, and a button with any other name only plays the click.
		if (btn.name == "SoundOnButton") {

			soundOffButton.SetActive (true);
			soundOnButton.SetActive (false);
			PlayerPrefs.SetInt (Constants.soundOn, 0);
		}

		if (btn.name == "SoundOffButton") {
			soundOffButton.SetActive (false);
			soundOnButton.SetActive (true);
			PlayerPrefs.SetInt (Constants.soundOn, 1);
		}
	}

	public void Music (Button btn)
	{
		// The music toggle uses the sound setting, not the music one, to decide whether to click.
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {
			Debug.Log ("hi in music");
			soundAS.clip = buttonSound;
			soundAS.Play ();
		}
		if (btn.name == "MusicOnButton") {
		
			musicOffButton.SetActive (true);
			musicOnButton.SetActive (false);
			musicAS.Stop ();
			PlayerPrefs.SetInt (Constants.musicOn, 0);
		}
		
		if (btn.name == "MusicOffButton") {
			musicOffButton.SetActive (false);
			musicOnButton.SetActive (true);
			musicAS.Play ();
			PlayerPrefs.SetInt (Constants.musicOn, 1);
		}
	}

}
