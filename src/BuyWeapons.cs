/*
 * Sets the cash, gold and gems prices for a weapon purchase popup. Each setter plays a button
 * sound when the saved soundOn flag is 1, shows or hides its price row, and writes the price to
 * the matching static Constants field that the purchase code reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyWeapons : MonoBehaviour
{
	public Text cashText, goldText, gemsText;
	public GameObject buyTextPopup;
	public GameObject storeBackButton, storeBg;

	public AudioClip buttonSound;
	public AudioSource soundAS;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void buyWeaponsCash (int cash)
	{
		// A missing soundOn key reads as 0, so the sound stays off.
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {

			soundAS.clip = buttonSound;
			soundAS.Play ();
		}
		// Here the row is the text's direct parent; it is shown first and hidden again when the
		// price is zero.
		cashText.gameObject.transform.parent.transform.gameObject.SetActive (true);
		if (cash == 0) {
			cashText.gameObject.transform.parent.transform.gameObject.SetActive (false);

		}
		// Plays the popup's default clip without setting speed or time; only the cash setter does
		// this.
		buyTextPopup.GetComponent<Animation>().Play ();
		cashText.text = cash.ToString();
		Constants.buyCashAmount = cash;


	}

	public void buyWeaponsGold (int gold)
	{
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {

			soundAS.clip = buttonSound;
			soundAS.Play ();
		}
		goldText.gameObject.transform.parent.transform.gameObject.SetActive (true);
		if (gold == 0) {
			goldText.gameObject.transform.parent.transform.gameObject.SetActive (false);
		}
		goldText.text = gold.ToString();
		Constants.buyGoldAmount = gold;
	}

	public void buyWeaponsGems (int gems)
	{
		if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {

			soundAS.clip = buttonSound;
			soundAS.Play ();
		}
		gemsText.gameObject.transform.parent.transform.gameObject.SetActive (true);
		if (gems == 0) {
			gemsText.gameObject.transform.parent.transform.gameObject.SetActive (false);
		}
		gemsText.text = gems.ToString();
		Constants.buyGemsAmount = gems;
	}
}
