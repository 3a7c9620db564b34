/*
 * Each frame, checks the car's health; once it reaches zero or below, spawns a blast effect two
 * units above the car and tells the GameController the game is over.
 */
using UnityEngine;

public class CarHealth : MonoBehaviour
{
	public GameObject blast;
	private bool blastcar;
	public int healthCar = 3;

	void Start ()
	{
		
	}

	void Update ()
	{
		if (healthCar <= 0 && blastcar == false) {
			// Set before blasting so later frames, with health still at or below zero, don't spawn
			// more blasts or call GameOver again.
			blastcar = true;
			BlastCar ();
		}
	}

	public void BlastCar ()
	{
		Instantiate (blast, new Vector3 (transform.position.x, transform.position.y + 2f, transform.position.z), transform.rotation);
		GameObject.Find ("GameController").GetComponent<GameController> ().GameOver ();
	}
}
