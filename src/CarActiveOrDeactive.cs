/*
 * Lets the player get into and out of the car. The trigger collider shows an in/out button while a
 * Player-tagged collider is inside it, and pressing Z or calling CarInOutMethod flips the shared
 * Constants.carActive flag. Each switch starts a partial camera fade and retargets the minimap and
 * compass. It then runs a coroutine that, after 0.5 s, swaps which GameController objects are
 * active (car camera and controls, or gang, on-foot controls and the FPS object) and fades back to
 * clear. While driving, the FPS object is parented under the object named Car; on exit it is
 * unparented.
 */
using UnityEngine;
using System.Collections;

public class CarActiveOrDeactive : MonoBehaviour {
	
	
	public GameObject playerCar;
	
	public GameObject fpsPlayer;
	
	public GameObject miniMapCircle;

	public GameObject carInOutButton;
	// Use this for initialization
	void Start () {
		Debug.Log("hi i m in car");
		// The button stays hidden until a Player-tagged collider enters the trigger.
		carInOutButton.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Z toggles whether or not a Player is inside the trigger, because nothing here checks for
		// one.
		if(Input.GetKeyDown(KeyCode.Z))
		{
			CarInOutMethod();
		}
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			
			// The car's rigidbody responds to physics only while the player is in the trigger or
			// driving. Leaving the trigger or getting out makes it kinematic again.
			this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			carInOutButton.SetActive(true);

		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
			
			this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			carInOutButton.SetActive(false);
		}
	}
	
	
	IEnumerator waitForCarIn()
	{
		// The 0.5 s wait lets the 1 s fade started in CarInOutMethod partly darken the view before
		// objects are swapped.
		yield return new WaitForSeconds(0.5f);
		carInOutButton.SetActive(false);
		
		this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		GameObject.Find ("GameController").GetComponent<GameController>().carCamera.SetActive(true);
		GameObject.Find ("GameController").GetComponent<GameController>().gang.SetActive(false);
		GameObject.Find ("GameController").GetComponent<GameController>().PlayerControls.SetActive(false);		
		// The on-foot player is moved to the respawn marker before its FPS parent is disabled and
		// reparented under Car, so it travels with the car while inactive.
		GameObject.Find ("GameController").GetComponent<GameController>().FPS.transform.Find("FPS Player").transform.position = GameObject.Find ("PlayerRespawnPosition").transform.position;
		GameObject.Find ("GameController").GetComponent<GameController>().FPS.SetActive(false);	
		GameObject.Find ("GameController").GetComponent<GameController>().FPS.transform.parent = GameObject.Find ("Car").transform;

		
		iTween.CameraFadeAdd();
		// Fading to amount 0 over 2 s clears the darkening added by CarInOutMethod.
		iTween.CameraFadeTo(iTween.Hash("amount",0.0f,"time",2.0f));
		yield return new WaitForSeconds(1.0f);		
	
		
		GameObject.Find ("GameController").GetComponent<GameController>().carControls.SetActive(true);
		
		// crossHair may be unassigned, so it is null-checked before use.
		if(GameObject.Find ("GameController").GetComponent<GameController>().crossHair != null)
		{
			GameObject.Find ("GameController").GetComponent<GameController>().crossHair.SetActive(false);
		}	

	}
		
	IEnumerator waitForCarOut()
	{
		yield return new WaitForSeconds(0.5f);
		
		this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		
		GameObject.Find ("GameController").GetComponent<GameController>().gang.SetActive(true);
		GameObject.Find ("GameController").GetComponent<GameController>().carCamera.SetActive(false);

		GameObject.Find ("GameController").GetComponent<GameController>().PlayerControls.SetActive(true);
		GameObject.Find ("GameController").GetComponent<GameController>().FPS.SetActive(true);	
		// Unparenting lets the FPS object stay put when the car moves afterwards.
		GameObject.Find ("GameController").GetComponent<GameController>().FPS.transform.parent = null;
		
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(iTween.Hash("amount",0.0f,"time",3.0f));
		// FPS Player is found by name only after FPS is re-enabled, since GameObject.Find returns
		// active objects only, so this order matters.
		GameObject.Find ("FPS Player").transform.position = GameObject.Find ("PlayerRespawnPosition").transform.position;
		yield return new WaitForSeconds(1.0f);		
		
		GameObject.Find ("GameController").GetComponent<GameController>().carControls.SetActive(false);
		
		if(GameObject.Find ("GameController").GetComponent<GameController>().crossHair != null)
		{
			GameObject.Find ("GameController").GetComponent<GameController>().crossHair.SetActive(true);
		}	
	}
	
	
	public void CarInOutMethod()
	{
		// carActive is static, so every script that reads it sees this one driving state.
		if(Constants.carActive == false)
		{	
			iTween.CameraFadeAdd();
			iTween.CameraFadeTo(iTween.Hash("amount",0.8f,"time",1.0f));
			Constants.carActive = true;
			if(playerCar != null)
			{			
				// While driving, the minimap and compass follow the car instead of the on-foot
				// player.
				miniMapCircle.GetComponent<bl_MiniMap>().m_Target = playerCar;	
				miniMapCircle.GetComponent<bl_MMCompass>().Target = playerCar.transform;
			}
			
			StartCoroutine(waitForCarIn());
		}
		
		else
		{
			iTween.CameraFadeAdd();
			iTween.CameraFadeTo(iTween.Hash("amount",0.8f,"time",1.0f));
			Constants.carActive = false;
			// On exit the button is hidden at once; on entry that happens later, inside
			// waitForCarIn.
			carInOutButton.SetActive(false);
			if(playerCar != null)
			{
				miniMapCircle.GetComponent<bl_MiniMap>().m_Target = fpsPlayer;	
				miniMapCircle.GetComponent<bl_MMCompass>().Target = fpsPlayer.transform;
			}
			StartCoroutine(waitForCarOut());
		}
	}
}
