/*
 * Reacts to trigger volumes. When a Player enters an object tagged target in scene Assault1,
 * player controls are turned off and the camera fades. A coroutine then swaps in the CCTV camera
 * and gang objects, fades back and calls GameComplete. When a Car enters a carTarget,
 * Constants.CarReached is set and the car button is shown; OnTriggerExit clears both.
 */
using UnityEngine;
using System.Collections;

public class LevelCompleteTarget : MonoBehaviour {
	public GameObject carInOutButton;
	public GameObject cctvCamera;
	public GameObject lockerRommGang;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		Debug.Log(" enter ");
		if(other.tag=="Player" && this.gameObject.tag=="target")
		{
			Debug.Log(" player ");
			if(Application.loadedLevelName=="Assault1")
			{
				GameObject.Find("GameController").GetComponent<GameController>().PlayerControls.SetActive(false);
				iTween.CameraFadeAdd();
				iTween.CameraFadeTo(2f,4f);
				StartCoroutine(waitForCameraFadeRemove());
			}
			
			
		}
		if(other.tag =="Car" && this.gameObject.tag=="carTarget")
		{

			// In level 2 of assault, the car reaching the object named Target also ends the game.
			if(Constants.Level==2 && MenuScript.selectedScene == "assault" && gameObject.name=="Target")
				GameObject.Find("GameController").GetComponent<GameController>().GameComplete();

			Constants.CarReached=true;
			carInOutButton.SetActive(true);

		}
	}

	/// <summary>
	/// The swap runs two seconds into the fade started on entry. Afterwards it fades to zero over
	/// two seconds and waits five more before completing.
	/// </summary>
	IEnumerator waitForCameraFadeRemove()
	{
		yield return new WaitForSeconds(2);
		cctvCamera.SetActive(true);
		lockerRommGang.SetActive(true);
			GameObject.Find("GameController").GetComponent<GameController>().FPS.SetActive(false);
		this.transform.GetChild(0).gameObject.SetActive(false);
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(0f,2f);
		yield return new WaitForSeconds(5);
		GameObject.Find("GameController").GetComponent<GameController>().GameComplete();
	}
	void OnTriggerExit(Collider other)
	{
		if(other.tag =="Car")
		{
			Constants.CarReached=false;
			carInOutButton.SetActive(false);
		}
	}
}
