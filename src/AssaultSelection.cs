/*
 * Drives an assault-rifle shop screen: it shows which of five guns are owned, marks the chosen
 * gun, and buys guns with gems, gold or cash kept in PlayerPrefs. Prices arrive through the static
 * Constants.buyCashAmount, buyGoldAmount and buyGemsAmount, which the buyWeapons setters write
 * when a price popup opens. BuySniper records the gun's name, and BuySniperGun reads both the name
 * and the price to charge the player. Ownership is saved as an int flag of 1 per gun, and each
 * place that shows a gun as owned toggles the same three children of its assaultButtons entry.
 * Start resets every button to the unowned state, and owned ones are restored three seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AssaultSelection : MonoBehaviour
{
	public GameObject buyButton, selectionButton, playButton;

	/// <summary>
	/// Indexed by gun as the purchase and restore code uses them: 0 is M4, 1 AK47, 2 MP5, 3 MK17, 4
	/// AS50. Each entry needs at least three children: child 0 is active while the gun is not
	/// owned, and children 1 and 2 become active once it is.
	/// </summary>
	public GameObject [] assaultButtons;
	/// <summary>
	/// Label i belongs to gun number i + 5, so SelectSniper (7) writes SELECTED into entry 2. It
	/// needs five entries, or selecting gun 9 throws IndexOutOfRangeException.
	/// </summary>
	public Text [] selectionText;
	/// <summary>
	/// The grandparent of each text is the price row that the buyWeapons setters show or hide.
	/// </summary>
	public Text cashText, goldText, gemsText;
	public GameObject buyTextPopup;

	public GameObject storeBackButton, storeBg, goldButton, cashButton, gemsButton;
	/// <summary>
	/// Fetched again from buyTextPopup before every use, so it needs no setup in Start.
	/// </summary>
	private Animation anim;

	// Use this for initialization
	void Start ()
	{
		//deactivating all the select buttons
		for (int i = 0; i < assaultButtons.Length; i++) 
		{
			// Every gun starts in the unowned state; saved ownership is applied later by
			// GunLocking.
			assaultButtons [i].transform.GetChild (0).transform.gameObject.SetActive (true);
			assaultButtons [i].transform.GetChild (1).transform.gameObject.SetActive (false);
			assaultButtons [i].transform.GetChild (2).transform.gameObject.SetActive (false);
		}

		// GunLocking waits three seconds before it reads the saved flags, so for that time owned
		// guns still look unowned.
		StartCoroutine (GunLocking ());

		// Gun 5 is the default, so each time this screen starts, Constants.selectedRifle is reset
		// to 5 and label 0 reads SELECTED.
		SelectSniper (5);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	/// <summary>
	/// The default "gun" matches none of the names BuySniperGun checks, so a purchase attempted
	/// before BuySniper has been called changes nothing.
	/// </summary>
	public string gunsName = "gun";
	/// <summary>
	/// Stores gunNumber in the shared Constants.selectedRifle whatever the language, then updates
	/// the labels only for language 0; any other language leaves the labels as they were.
	/// </summary>
	public void SelectSniper (int gunNumber)
	{
		Constants.selectedRifle = gunNumber;
		Debug.Log (Constants.selectedRifle);
		if (Constants.language == 0) {
			// Clearing every label first keeps at most one SELECTED. A number outside 5 to 9 is
			// still stored but leaves all labels at SELECT.
			for (int i = 0; i < selectionText.Length; i++) {
				selectionText [i].text = "SELECT";
			}

			// The label index is gunNumber - 5: 5 gives 0, 6 gives 1, 7 gives 2, 8 gives 3 and 9
			// gives 4. The checks are simply written in a different order.
			if (gunNumber == 7) {
				selectionText [2].text = "SELECTED";
			}
			if (gunNumber == 9) {
				selectionText [4].text = "SELECTED";
			}

			if (gunNumber == 5) {
				selectionText [0].text = "SELECTED";
			}
			if (gunNumber == 6) {
				selectionText [1].text = "SELECTED";
			}
			if (gunNumber == 8) {
				selectionText [3].text = "SELECTED";
			}
		}

	}
	/// <summary>
	/// Application.LoadLevel loads by scene name, so a scene called GamePlay must be included in
	/// the build.
	/// </summary>
	public void Play ()
	{
		Application.LoadLevel ("GamePlay");
	}
	/// <summary>
	/// Only records the name; nothing is bought until BuySniperGun is called with a currency.
	/// </summary>
	public void BuySniper (string gunName)
	{
		gunsName = gunName;

	}
	/// <summary>
	/// If the saved balance covers the price set for the chosen currency, the gun's flag is set to
	/// 1, its button is switched to owned and the price is subtracted. Otherwise
	/// MenuScript.ConsumeableStoreButtonPress is called on the object named Canvas. In both cases
	/// the popup is then played closed. A name or currency not listed here changes nothing.
	/// </summary>
	public void BuySniperGun (string selectedCurrency)
	{
		if (gunsName == "rifleMP5") {
			if (selectedCurrency == "gems") 
			{
				// The check is price <= balance, so an exact balance still buys: with 300 gems and
				// a price of 300 the balance becomes 0. A missing key reads as 0. A price of 0
				// passes whenever the balance is not negative.
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {

					// GunLocking reads this same key to restore the owned look the next time the
					// screen starts.
					PlayerPrefs.SetInt (Constants.rifleMP5, 1);

					assaultButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);

					// Reads the balance again instead of reusing the checked value: with 500 and a
					// price of 300, the stored total becomes 200.
					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				// Playing the clip backwards from its end closes the popup. Speed -1 runs time
				// down, and setting time to length starts it at the last frame rather than at 0,
				// where a reversed clip would end at once.
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
			if (selectedCurrency == "gold") {
				// Gold is checked and charged against the totalCoins key.
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) 
				{
					PlayerPrefs.SetInt (Constants.rifleMP5, 1);

					assaultButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
			if (selectedCurrency == "cash") {
				// Cash follows the same steps, using totalCash and buyCashAmount.
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) 
				{
					PlayerPrefs.SetInt (Constants.rifleMP5, 1);

					assaultButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
		}
				
		// AK47 uses button 1 and the same three currency branches as MP5.
		if (gunsName == "rifleAK47") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.rifleAK47, 1);

					assaultButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) 
				{
					PlayerPrefs.SetInt (Constants.rifleAK47, 1);

					assaultButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) 
				{
					PlayerPrefs.SetInt (Constants.rifleAK47, 1);

					assaultButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
		}

		// M4 uses button 0.
		if (gunsName == "rifleM4") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.rifleM4, 1);

					assaultButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) 
				{
					PlayerPrefs.SetInt (Constants.rifleM4, 1);

					assaultButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) 
				{
					PlayerPrefs.SetInt (Constants.rifleM4, 1);

					assaultButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
		}

		// MK17 uses button 3.
		if (gunsName == "rifleMK17") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.rifleMK17, 1);

					assaultButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) 
				{
					PlayerPrefs.SetInt (Constants.rifleMK17, 1);

					assaultButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) 
				{
					PlayerPrefs.SetInt (Constants.rifleMK17, 1);

					assaultButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
		}

		// AS50 uses button 4.
		if (gunsName == "rifleAS50") {
			if (selectedCurrency == "gems") {
				if (Constants.buyGemsAmount <= PlayerPrefs.GetInt (Constants.totalGems)) {
					PlayerPrefs.SetInt (Constants.rifleAS50, 1);

					assaultButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalGems, PlayerPrefs.GetInt (Constants.totalGems) - Constants.buyGemsAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
			if (selectedCurrency == "gold") {
				if (Constants.buyGoldAmount <= PlayerPrefs.GetInt (Constants.totalCoins)) 
				{
					PlayerPrefs.SetInt (Constants.rifleAS50, 1);

					assaultButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalCoins, PlayerPrefs.GetInt (Constants.totalCoins) - Constants.buyGoldAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
			if (selectedCurrency == "cash") {
				if (Constants.buyCashAmount <= PlayerPrefs.GetInt (Constants.totalCash)) 
				{
					PlayerPrefs.SetInt (Constants.rifleAS50, 1);

					assaultButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
					assaultButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
					assaultButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);

					PlayerPrefs.SetInt (Constants.totalCash, PlayerPrefs.GetInt (Constants.totalCash) - Constants.buyCashAmount);
				} else {
					GameObject.Find ("Canvas").GetComponent<MenuScript> ().ConsumeableStoreButtonPress ();

				}
				anim = buyTextPopup.GetComponent<Animation> ();
				anim ["BuyPopupAnim"].speed = -1;
				anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
				anim.Play ("BuyPopupAnim");
			}
		}
	}
	/// <summary>
	/// Started from Start; after three seconds it switches every gun whose saved flag is exactly 1
	/// to the owned look. Guns without a key read 0 and stay unowned. The button indices match
	/// those in BuySniperGun, so a gun bought during the delay is only set to the same state again.
	/// </summary>
	public IEnumerator GunLocking ()
	{
		yield return new WaitForSeconds (3);
		if (PlayerPrefs.GetInt (Constants.rifleAK47) == 1) {
			assaultButtons [1].transform.GetChild (0).transform.gameObject.SetActive (false);
			assaultButtons [1].transform.GetChild (1).transform.gameObject.SetActive (true);
			assaultButtons [1].transform.GetChild (2).transform.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt (Constants.rifleAS50) == 1) {
			assaultButtons [4].transform.GetChild (0).transform.gameObject.SetActive (false);
			assaultButtons [4].transform.GetChild (1).transform.gameObject.SetActive (true);
			assaultButtons [4].transform.GetChild (2).transform.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt (Constants.rifleM4) == 1) {
			assaultButtons [0].transform.GetChild (0).transform.gameObject.SetActive (false);
			assaultButtons [0].transform.GetChild (1).transform.gameObject.SetActive (true);
			assaultButtons [0].transform.GetChild (2).transform.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt (Constants.rifleMK17) == 1) {
			assaultButtons [3].transform.GetChild (0).transform.gameObject.SetActive (false);
			assaultButtons [3].transform.GetChild (1).transform.gameObject.SetActive (true);
			assaultButtons [3].transform.GetChild (2).transform.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt (Constants.rifleMP5) == 1) {
			assaultButtons [2].transform.GetChild (0).transform.gameObject.SetActive (false);
			assaultButtons [2].transform.GetChild (1).transform.gameObject.SetActive (true);
			assaultButtons [2].transform.GetChild (2).transform.gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// Shows the cash price and stores it in Constants.buyCashAmount for BuySniperGun. Of the three
	/// setters here, this is the only one that plays the popup.
	/// </summary>
	public void buyWeaponsCash (int cash)
	{
		// The row is shown first, so a nonzero price becomes visible even if an earlier zero price
		// hid it.
		cashText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (true);
		anim = buyTextPopup.GetComponent<Animation> ();
		// Speed 1 replaces the -1 left by a close, so the clip runs forward.
		anim ["BuyPopupAnim"].speed =  1;
		anim.Play ("BuyPopupAnim");
		cashText.text = cash.ToString();
		Constants.buyCashAmount = cash;

		// A zero price hides the row again, but 0 is still stored and would pass the balance
		// check.
		if (cash == 0) {
			cashText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (false);

		}


	}

	/// <summary>
	/// Does the same for gold as the cash setter, without touching the popup animation.
	/// </summary>
	public void buyWeaponsGold (int gold)
	{
		goldText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (true);
		goldText.text = gold.ToString();
		Constants.buyGoldAmount = gold;

		if (gold == 0) {
			goldText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Does the same for gems; the stored value is the price BuySniperGun compares with totalGems.
	/// </summary>
	public void buyWeaponsGems (int gems)
	{
		gemsText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (true);
		gemsText.text = gems.ToString();
		Constants.buyGemsAmount = gems;

		if (gems == 0) {
			gemsText.gameObject.transform.parent.transform.gameObject.transform.parent.transform.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Closes the popup with the same reverse play used after a purchase attempt, without buying
	/// anything.
	/// </summary>
	public void ClosePressed ()
	{
		anim = buyTextPopup.GetComponent<Animation> ();
		anim ["BuyPopupAnim"].speed = -1;
		anim ["BuyPopupAnim"].time = anim ["BuyPopupAnim"].length;
		anim.Play ("BuyPopupAnim");
	}
}
