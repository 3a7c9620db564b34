/*
 * Lets the player switch among three store panels (cash, gold and gems) and trade one saved
 * currency for another. The field sceneState records which panel is shown. The button handler
 * activates the chosen panel, slides the current panel out and the new one in, then starts a
 * coroutine that hides the old panel a second later unless it has become current again. buyCash
 * spends coins for cash and buyGold spends gems for coins, both at fixed tiers, with all balances
 * read from and written to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class GameStore : MonoBehaviour {
	
	
	
	
	public GameObject cashStore;
	public GameObject gemsStore;
	public GameObject goldStore;
	public AudioClip buttonSound;
	public AudioSource soundAS;
	private Animation anim;

	/// <summary>
	/// Holds the shown panel as "cash", "gold" or "gems"; every branch of ConsumeableStoreButtons
	/// matches on it, and the coroutine reads it to decide whether to hide a panel.
	/// </summary>
	private string sceneState = string.Empty;

	// Use this for initialization
	
	void Start () {
		
		
		// Starts on "cash", so the first press slides cashStore out; the scene must open with the
		// cash panel visible for this to hold.
		sceneState = "cash"; //gold, gems, cash
		

	}
	
	// Update is called once per frame
	void Update () {

	}


	/// <summary>
	/// Picks a branch by pairing the pressed button's GameObject name ("Coins", "Gems" or "Cash")
	/// with sceneState. Each branch sets sceneState to the pressed button's own currency, and no
	/// branch matches that pairing, so at most one branch runs per press. Pressing the button for
	/// the panel already shown only plays the sound.
	/// </summary>
	public void ConsumeableStoreButtons(Button btn)
	{
		// Plays the click only when the saved flag is exactly 1; an unset key reads as 0 and stays
		// silent.
		if(PlayerPrefs.GetInt(Constants.soundOn) == 1 )
		{
			Debug.Log("hi in music");
			soundAS.clip = buttonSound;
			soundAS.Play();
		}
		// Every branch follows the same order: activate the incoming panel so its animation can
		// play, slide the outgoing panel away with GenericAnimCentretoLeft, slide the incoming one
		// in with GenericAnimLeft, and hand the outgoing panel to the coroutine.
		if(btn.name == "Coins" && sceneState == "gems")
		{
			goldStore.SetActive(true);
			sceneState = "gold";
			anim = gemsStore.GetComponent<Animation>();
			anim["GenericAnimCentretoLeft"].speed = 1f;
			anim.Play("GenericAnimCentretoLeft");
			anim = goldStore.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed = 1f;
			anim.Play("GenericAnimLeft");
			
			// The outgoing panel stays active during its slide and is turned off only after the
			// wait.
			StartCoroutine(waitForActiveFalse(gemsStore));
		}
		if(btn.name == "Gems" && sceneState == "gold")
		{
			gemsStore.SetActive(true);
			sceneState = "gems";
			anim = goldStore.GetComponent<Animation>();
			anim["GenericAnimCentretoLeft"].speed = 1f;
			anim.Play("GenericAnimCentretoLeft");
			anim = gemsStore.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed = 1f;
			anim.Play("GenericAnimLeft");
			
			StartCoroutine(waitForActiveFalse(goldStore));
		}
		
		//cash
		
		if(btn.name == "Coins" && sceneState == "cash")
		{
			goldStore.SetActive(true);
			sceneState = "gold";
			anim = cashStore.GetComponent<Animation>();
			anim["GenericAnimCentretoLeft"].speed = 1f;
			anim.Play("GenericAnimCentretoLeft");
			anim = goldStore.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed = 1f;
			anim.Play("GenericAnimLeft");
			
			StartCoroutine(waitForActiveFalse(cashStore));
		}
		
		if(btn.name == "Gems" && sceneState == "cash")
		{
			gemsStore.SetActive(true);
			sceneState = "gems";
			anim = cashStore.GetComponent<Animation>();
			anim["GenericAnimCentretoLeft"].speed = 1f;
			anim.Play("GenericAnimCentretoLeft");
			anim = gemsStore.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed = 1f;
			anim.Play("GenericAnimLeft");
			
			StartCoroutine(waitForActiveFalse(cashStore));
		}
		
		if(btn.name == "Cash" && sceneState == "gems")
		{
			cashStore.SetActive(true);
			sceneState = "cash";
			anim = gemsStore.GetComponent<Animation>();
			anim["GenericAnimCentretoLeft"].speed = 1f;
			anim.Play("GenericAnimCentretoLeft");
			anim = cashStore.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed = 1f;
			anim.Play("GenericAnimLeft");
			
			StartCoroutine(waitForActiveFalse(gemsStore));
		}
		
		if(btn.name == "Cash" && sceneState == "gold")
		{
			cashStore.SetActive(true);
			sceneState = "cash";
			anim = goldStore.GetComponent<Animation>();
			anim["GenericAnimCentretoLeft"].speed = 1f;
			anim.Play("GenericAnimCentretoLeft");
			anim = cashStore.GetComponent<Animation>();
			anim["GenericAnimLeft"].speed = 1f;
			anim.Play("GenericAnimLeft");
			
			StartCoroutine(waitForActiveFalse(goldStore));
		}
		
	}
	
	/// <summary>
	/// The one-second wait should cover the slide animation length; a longer clip would be cut off
	/// when the object deactivates. A panel switched back to within that second stays shown.
	/// </summary>
	IEnumerator waitForActiveFalse (GameObject obj) {
		
		yield return new WaitForSeconds(1f);
		// Compares obj with the panel that sceneState names now. For example, going from cash to
		// gold and back to cash within the second leaves sceneState at "cash", so cashStore is not
		// hidden.
		if(obj != (sceneState == "cash" ? cashStore : sceneState == "gold" ? goldStore : gemsStore))
			obj.SetActive(false);
		
	}
	
	
	/// <summary>
	/// Spends coins for cash when the amount is no more than the saved coin balance. Tiers 60, 90,
	/// 170, 350 and 1000 add 1800, 5000, 13000, 30000 and 90000 cash. For example, with 200 coins,
	/// buyCash(170) adds 13000 cash and leaves 30 coins.
	/// </summary>
	public void buyCash(int gold)
	{
		if(gold <= PlayerPrefs.GetInt(Constants.totalCoins))
		{
			if(gold == 60)
			{
				PlayerPrefs.SetInt(Constants.totalCash, PlayerPrefs.GetInt(Constants.totalCash) + 1800);
			}
			if(gold == 90)
			{
				PlayerPrefs.SetInt(Constants.totalCash, PlayerPrefs.GetInt(Constants.totalCash) + 5000);
			}
			if(gold == 170)
			{
				PlayerPrefs.SetInt(Constants.totalCash, PlayerPrefs.GetInt(Constants.totalCash) + 13000);
			}
			if(gold == 350)
			{
				PlayerPrefs.SetInt(Constants.totalCash, PlayerPrefs.GetInt(Constants.totalCash) + 30000);
			}
			if(gold == 1000)
			{
				PlayerPrefs.SetInt(Constants.totalCash, PlayerPrefs.GetInt(Constants.totalCash) + 90000);
			}
			
			// Runs whenever the balance check passes, outside the tier checks.
			PlayerPrefs.SetInt(Constants.totalCoins, PlayerPrefs.GetInt(Constants.totalCoins) - gold);
		}
	}
	
	/// <summary>
	/// Uses the same pattern to spend gems for coins. For example, with 300 gems, buyGold(250) adds
	/// 5000 coins and leaves 50 gems.
	/// </summary>
	public void buyGold(int gems)
	{
		if(gems <= PlayerPrefs.GetInt(Constants.totalGems))
		{
			if(gems == 40)
			{
				PlayerPrefs.SetInt(Constants.totalCoins, PlayerPrefs.GetInt(Constants.totalCoins) + 1000);
			}
			if(gems == 250)
			{
				PlayerPrefs.SetInt(Constants.totalCoins, PlayerPrefs.GetInt(Constants.totalCoins) + 5000);
			}
			if(gems == 550)
			{
				PlayerPrefs.SetInt(Constants.totalCoins, PlayerPrefs.GetInt(Constants.totalCoins) + 13000);
			}
			if(gems == 1300)
			{
				PlayerPrefs.SetInt(Constants.totalCoins, PlayerPrefs.GetInt(Constants.totalCoins) + 30000);
			}
			if(gems == 4100)
			{
				PlayerPrefs.SetInt(Constants.totalCoins, PlayerPrefs.GetInt(Constants.totalCoins) +90000);
			}
			
			PlayerPrefs.SetInt(Constants.totalGems, PlayerPrefs.GetInt(Constants.totalGems) - gems);
		}
				
	}
	
}
