using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows player hit points on FPS missions and car health otherwise, chosen by whether "FPS Player"
/// exists.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
	public Slider healthSlider;
	public GameObject fps;
	public float playerMaxHealth;
	// Use this for initialization
	void Start ()
	{
		if (GameObject.Find("FPS Player") != null) {
			healthSlider.maxValue = fps.GetComponent<FPSPlayer> ().hitPoints;
		} else {
			//for car missions, get health of car
			healthSlider.maxValue = GameObject.Find ("Car").GetComponent<CarHealth> ().healthCar;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (GameObject.Find ("FPS Player") != null) {  //if true means that it's on fps missions
			// Update overrides the maxValue set in Start with playerMaxHealth for players and a
			// fixed 3 for the car.
			healthSlider.maxValue = playerMaxHealth;
			healthSlider.value = fps.GetComponent<FPSPlayer> ().hitPoints;
		} else {
			healthSlider.maxValue = 3f;
			healthSlider.value = GameObject.Find ("Car").GetComponent<CarHealth> ().healthCar;
		}
	}
}
