/*
 * Bridges on-screen controls to the FPS player: each handler writes a bool into the player's
 * InputControl fields. Update shows the zoom slider only while FPSPlayer.zoomed is set and copies
 * that flag to Constants.zoomed. Two seconds after Start, a coroutine sets the slider's range from
 * the weapon tagged "gun".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerControlerScript :MonoBehaviour{

	public GameObject FPSPlayer;

	//zoom slider
	public GameObject zoomSlider;

	//joyStick
	public GameObject joyStick;
 
	public GameObject fpsWeapons;
	public GameObject[] weapons;

	void Start () {
			zoomSlider.SetActive (false);

		StartCoroutine (waitforLoad());
	}
	IEnumerator waitforLoad ()
	{	yield return new WaitForSeconds (2.0F);
		// If no object is tagged gun at this point, the range keeps its Inspector values; the
		// maximum also needs a Main Camera.
		if(GameObject.Find("Main Camera") != null && GameObject.FindWithTag("gun")!=null){
			zoomSlider.GetComponent<Slider>().maxValue = GameObject.FindWithTag("gun").GetComponent<WeaponBehavior>().zoomFOV;
		}
		if (GameObject.FindWithTag("gun") != null) {
			zoomSlider.GetComponent<Slider> ().minValue = GameObject.FindWithTag ("gun").GetComponent<WeaponBehavior> ().maxZoomVal;
		}
	}

	void Update () {
		//zoom slider
		zoomSlider.SetActive(FPSPlayer.GetComponent<FPSPlayer>().zoomed);
		Constants.zoomed = FPSPlayer.GetComponent<FPSPlayer>().zoomed;
	}
	//Zoom Slider
	public void ZoomedTest(){
		if(Constants.zoomedTest==false)
			Constants.zoomedTest=true;
		else
			Constants.zoomedTest=false;
	}
	public void GunChange(bool gunChange)
	{	FPSPlayer.GetComponent<InputControl> ().selectNextPress=gunChange;
	}	
	public void PlayerFiring(bool shoot)
	{	Constants.startFiring = true;
		FPSPlayer.GetComponent<InputControl>().fireHold=shoot;
	}
	
	public void PlayerZooming (bool zoom)
	{	FPSPlayer.GetComponent<InputControl>().zoomHold = zoom;
	}
	
	public void Sprinting(bool sprint)
	{	FPSPlayer.GetComponent<InputControl>().sprintHold = sprint;
	}
	
	public void WalkFwd(bool fwd)
	{	FPSPlayer.GetComponent<InputControl>().forwardHold=fwd;
	}
	
	public void WalkBwd(bool bwd)
	{	Debug.Log (bwd);
		FPSPlayer.GetComponent<InputControl>().backHold=bwd;
	}

	public void OnChangeZoomValue(Slider sld){
		// The gun is looked up on each change, so the value goes to whichever weapon is tagged gun
		// now.
		GameObject.FindWithTag ("gun").GetComponent<WeaponBehavior>().zoomFOV = sld.value;
	}
}
