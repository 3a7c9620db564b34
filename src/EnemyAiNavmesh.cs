/*
 * Runs a navmesh enemy. Once Constants.startFiring is true, it plays a gazing animation, picks one
 * random destination, and 4 s later runs toward it. Unless enemyState is idle, Update checks the
 * distance to that destination each frame and calls GameOver within 1 unit. EnemyKill stops the
 * agent, plays a death animation and sound, and counts the kill toward level completion.
 */
using UnityEngine;
using System.Collections;

public class EnemyAiNavmesh : MonoBehaviour 
{
	
	public int DamagePower = 3;
	public float damageAmt = 2;
	private Component[] components;
	public GameObject fireParticles;
	public GameObject firePosition;
	private float nextFire;
	private float fireRate = 2;
	private float distance;


	public AnimationClip runAnim;
	public AnimationClip gazingAroundAnim;
	public AnimationClip sitShootingAnim;
	
	public bool enemyKill;
	
	private Transform test;
	
	public string enemyState;
	public NavMeshAgent agent;
	
	private bool gazeStarted = false;
	private bool runReady = false;
	
	public GameObject[] destination;
	private int random;
	public AudioClip deathSound;
	public AudioSource audioSource;
	
	
	// Use this for initialization
	void Start () 
	{

		agent = GetComponent<NavMeshAgent>();
		
		components = GetComponentsInChildren <Rigidbody>();
		for(int num = 0 ;num < components.Length ; ++num)
		{
			components[num].GetComponent<Rigidbody>().isKinematic = true;	
		}
	}
	
	IEnumerator waitForRun()
	{
		yield return new WaitForSeconds(4);
		runReady = true;
	}
	

	
	// Update is called once per frame
	void Update () 
	{
		
		if(enemyState != "idle" && !enemyKill)
		{
			
			// random is 0 until a slot is picked, so destination needs at least one entry from the
			// first frame.
			distance =  Vector3.Distance( transform.position , destination[random].transform.position);
			
			if(distance < 1  && !Constants.gameFail)
			{
				Debug.Log (distance);
				GameObject.Find ("GameController").GetComponent<GameController>().GameOver();
				// Setting gameFail keeps later frames from calling GameOver again.
				Constants.gameFail = true;
				
			}
			if(Constants.startFiring && !gazeStarted)
			{

				StartCoroutine(waitForRun());
				gazeStarted = true;
				// gazeStarted limits this block to the first frame that sees startFiring.
				GetComponent<Animation>().Stop();
				GetComponent<Animation>().Play(gazingAroundAnim.name);
				random = Random.Range(0,destination.Length);
				
			}
			// runReady is set by waitForRun 4 s after the first startFiring frame and cleared at
			// once, so SetDestination is issued once.
			if(Constants.startFiring && runReady)
			{
	
				runReady = false;
				GetComponent<Animation>().Play (runAnim.name);
				agent.SetDestination(destination[random].transform.position);
			}
		}

		}
	
	public void EnemyKill()
	{
		
		// A runner already dead is not counted again; a last kill completes the level.
		if(enemyKill) return;
		Constants.killCounter++;
		if(Constants.killCounter == Constants.totalNumberOfEnemies)
		{
			GameObject.Find("GameController").GetComponent<GameController>().GameComplete();
		}
		
		enemyKill = true;
		agent.Stop();
		GetComponent<Animation>().Stop();
		components = GetComponentsInChildren <Rigidbody>();
		GetComponent<Animation>().Play("Rifle_Death_01");
		// The death sound plays only when the soundOn preference equals 1.
		if(PlayerPrefs.GetInt(Constants.soundOn) == 1)
		{
			if(audioSource != null && deathSound != null)
			{
				audioSource.Play();
				Debug.Log("hi in music");
				audioSource.PlayOneShot(deathSound);		
			}
		}
		
		// The 4 s delay gives the death animation time to play before removal.
		Destroy(gameObject,4);
		
	}
}
