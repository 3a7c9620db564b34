/*
 * Runs a sniper store screen: it shows which of five sniper buttons are owned, records the chosen
 * sniper, and buys snipers with gems, gold or cash stored in PlayerPrefs. Start gives every button
 * its not-owned look, then a coroutine restores the owned look from PlayerPrefs after a delay. A
 * purchase takes three steps in order. First the price setters store prices in Constants, and
 * buyWeaponsCash opens the popup. Then BuySniper records which gun, and BuySniperGun checks the
 * balance, saves ownership, deducts the price and closes the popup. The methods share state
 * through Constants statics, PlayerPrefs keys and the anim field.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SniperSelection : MonoBehaviour
{
	public GameObject buyButton, selectionButton, playButton;
	/// <summary>
	/// The code uses indices 0 to 4: 0 goes with SniperM107, 1 with SniperM200, 2 with accuracyL96,
	/// 3 with SniperSr25 and 4 with SniperM14EBR. Each entry needs at least three children: child 0
	/// is active while the gun is not owned, and children 1 and 2 once it is.
	/// </summary>
	public GameObject[] snipersButtons;
	/// <summary>
	/// SelectSniper writes indices 0 to 4 here, so it needs at least five labels in the same order
	/// as snipersButtons.
	/// </summary>
	public Text[] selectionText;
	public Text cashText, goldText, gemsText;
	/// <summary>
	/// Set by BuySniper; the initial "gun" matches none of the names BuySniperGun checks, so a
	/// purchase does nothing until BuySniper has run.
	/// </summary>
	public string gunsName="gun";
	/// <summary>
	/// Its Animation must hold "BuyPopupAnim"; playing that clip forward opens the popup and
	/// playing it backward from its end closes it.
	/// </summary>
	public GameObject buyTextPopup;
	public GameObject storeBackButton, storeBg;

	/// <summary>
	/// Fetched again from buyTextPopup before every play, so it carries nothing between calls.
	/// </summary>
	Animation anim;
	// Use this for initialization
	void Start ()
	{
		// Every button starts with only child 0 shown, the not-owned look, until GunLocking runs.
		for (int i = 0; i < snipersButtons.Length; i++) {
			snipersButtons [i].transform.GetChild (0).transform.gameObject.SetActive (true);
			snipersButtons [i].transform.GetChild (1).transform.gameObject.SetActive (false);
			snipersButtons [i].transform.GetChild (2).transform.gameObject.SetActive (false);

		}
		// The coroutine waits before reading ownership, so for the first three seconds every gun
		// looks not owned, owned ones included.
		StartCoroutine (GunLocking ());

		// Makes gun 0 the selection each time this component starts, replacing whatever
		// Constants.selectedSniper held.
		SelectSniper (0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void SelectSniper (int gunNumber)
	{
		// Stored regardless of language or range, so a number outside 0 to 4 is still recorded
		// even though no label shows it.
		Constants.selectedSniper = gunNumber;
		Debug.Log (Constants.selectedSniper);
		// Labels change only when language is 0; with any other value they keep their previous
		// text.
		if (Constants.language == 0) {
			// Every label is reset first so that only the chosen one reads "SELECTED" afterwards;
			// SelectSniper(3) leaves labels 0, 1, 2 and 4 as "SELECT" and label 3 as "SELECTED".
			for (int i = 0; i < selectionText.Length; i++) {
				selectionText [i].text = "SELECT";
			}

			if (gunNumber == 2) {
				selectionText [2].text = "SELECTED";
			}
			if (gunNumber == 4) {
				selectionText [4].text = "SELECTED";
			}
			if (gunNumber == 0) {
				selectionText [0].text = "SELECTED";
			}
			if (gunNumber == 1) {
				selectionText [1].text = "SELECTED";
			}
			if (gunNumber == 3) {
				selectionText [3].text = "SELECTED";
			}
		}
	}



	/// <summary>
	/// Only records the name; the purchase happens in BuySniperGun, which must be called after this
	/// and after the price setters.
	/// </summary>
	public void BuySniper (string gunName)
	{
		this.gunsName = gunName;
	}



	/// <summary>
	/// Each gun name picks one button index and one ownership key, and each currency picks a
	/// balance key and a price: "gems" uses totalGems and buyGemsAmount, "gold" uses totalCoins and
	/// buyGoldAmount, and "cash" uses totalCash and buyCashAmount. Any other currency string does
	/// nothing and leaves the popup open. Every gun block repeats the same three branches.
	/// </summary>
	public void BuySniperGun (string selectedCurrency)
	{
		if (gunsName == "accuracyL96") {
			if (selectedCurrency == "gems") {
				// The purchase goes through when the price is at most the balance. With a price of
				// 500 and 1200 gems, the key is set to 1, the button switches to its owned look
				// and 700 is saved as the new balance.
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.sniperAccuracyL96, 1);
					snipersButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);
					// The balance is read again when it is written, so the price comes off the
					// current stored value.
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				}else{
					
					// When the balance is too low, nothing is saved or deducted; instead this
					// calls ConsumeableStoreButtonPress on the MenuScript of the object named
					// "Canvas", which must exist in the scene.
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}
				// The popup closes after both success and failure: speed -1 with time set to the
				// clip length plays the opening animation backward from its last frame.
				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			if (selectedCurrency == "gold") {
				// Gold is checked against the totalCoins key.
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) {
					PlayerPrefs.SetInt (Constants.sniperAccuracyL96, 1);
					snipersButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}

				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) {
					PlayerPrefs.SetInt (Constants.sniperAccuracyL96, 1);
					snipersButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}

				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
		}

		// Same steps as above, using button index 4 and the sniperM14EBR key.
		if (gunsName == "SniperM14EBR") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.sniperM14EBR, 1);
					snipersButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}
				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) {
					PlayerPrefs.SetInt (Constants.sniperM14EBR, 1);
					snipersButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}

				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) {
					PlayerPrefs.SetInt (Constants.sniperM14EBR, 1);
					snipersButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}

				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}

		}
		// Same steps, using button index 0 and the sniperM107 key.
		if (gunsName == "SniperM107") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.sniperM107, 1);
					snipersButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}
				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) {
					PlayerPrefs.SetInt (Constants.sniperM107, 1);
					snipersButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}

				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) {
					PlayerPrefs.SetInt (Constants.sniperM107, 1);
					snipersButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}

				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}

		}
		// Same steps, using button index 1 and the sniperM200 key.
		if (gunsName == "SniperM200") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.sniperM200, 1);
					snipersButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}
				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) {
					PlayerPrefs.SetInt (Constants.sniperM200, 1);
					snipersButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}

				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) {
					PlayerPrefs.SetInt (Constants.sniperM200, 1);
					snipersButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}

				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}

		}
		// The name must match "SniperSr25" with this exact casing; it uses button index 3 and the
		// sniperSR25 key.
		if (gunsName == "SniperSr25") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.sniperSR25, 1);
					snipersButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}
				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) {
					PlayerPrefs.SetInt (Constants.sniperSR25, 1);
					snipersButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}

				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) {
					PlayerPrefs.SetInt (Constants.sniperSR25, 1);
					snipersButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
					snipersButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
					snipersButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);
					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				}else{
					GameObject.Find("Canvas").GetComponent<MenuScript>().ConsumeableStoreButtonPress();
				}

				anim = buyTextPopup.GetComponent<Animation>();
				anim["BuyPopupAnim"].speed = -1;
				anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
				anim.Play("BuyPopupAnim");
			}

		}
	
	}

	/// <summary>
	/// Gives the owned look to each gun whose PlayerPrefs key equals 1. PlayerPrefs.GetInt returns
	/// 0 for a missing key, so that gun keeps the not-owned look set in Start. This only turns the
	/// owned look on and never turns it back off.
	/// </summary>
	public IEnumerator GunLocking ()
	{
		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the coroutine does not
		// resume.
		yield return new WaitForSeconds (3);
		if (PlayerPrefs.GetInt (Constants.sniperAccuracyL96) == 1) {
			Debug.Log ("hi");
			snipersButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
			snipersButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
			snipersButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt (Constants.sniperM107) == 1) {
			snipersButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
			snipersButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
			snipersButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt (Constants.sniperM14EBR) == 1) {
			snipersButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
			snipersButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
			snipersButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt (Constants.sniperM200) == 1) {
			snipersButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
			snipersButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
			snipersButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt (Constants.sniperSR25) == 1) {
			snipersButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
			snipersButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
			snipersButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Shows the cash price and stores it in Constants.buyCashAmount for BuySniperGun. It is the
	/// only price setter that plays the opening animation, so it must be called for the popup to
	/// appear.
	/// </summary>
	public void buyWeaponsCash (int cash)
	{
		// The object two parents above cashText is shown first, then hidden again when the price
		// is 0. So buyWeaponsCash(0) hides that row, and buyWeaponsCash(250) shows it with "250".
		cashText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (true);

		if (cash == 0)
			cashText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (false);

		anim = buyTextPopup.GetComponent<Animation>();
		// Speed must be set back to 1 because closing leaves it at -1.
		anim["BuyPopupAnim"].speed = 1;
		anim.Play("BuyPopupAnim");
		cashText.text = cash.ToString();
		Constants.buyCashAmount = cash;
	}

	/// <summary>
	/// Works like buyWeaponsCash but for gold, storing buyGoldAmount, and it plays no animation.
	/// </summary>
	public void buyWeaponsGold (int gold)
	{
		goldText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (true);

		if (gold == 0)
			goldText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (false);

		goldText.text = gold.ToString();
		Constants.buyGoldAmount = gold;
	}

	/// <summary>
	/// Works the same way for gems, storing buyGemsAmount, again with no animation.
	/// </summary>
	public void buyWeaponsGems (int gems)
	{
		gemsText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (true);

		if (gems == 0)
			gemsText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (false);

		gemsText.text = gems.ToString();
		Constants.buyGemsAmount = gems;
	}



	/// <summary>
	/// Closes the popup without buying, using the same backward play as after a purchase attempt.
	/// </summary>
	public void ClosePressed ()
	{

		anim = buyTextPopup.GetComponent<Animation>();
		anim["BuyPopupAnim"].speed = -1;
		anim["BuyPopupAnim"].time = anim["BuyPopupAnim"].length;
		anim.Play("BuyPopupAnim");
	}



}
