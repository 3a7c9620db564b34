/*
 * Drives an enemy that turns to face the on-foot player within 40 units or the car within 15, and
 * shoots what a sphere cast from its third child hits. Each frame Update looks up FPS Player and
 * Car by name and rotates toward each one found; the car check runs second, so it wins when both
 * are in range. It then casts forward, calling EnemyAttack on an FPS Player hit and
 * EnemyAttackOnCar on a Car-tagged hit. Both attacks share nextFire, so the enemy shoots at most
 * once per 3 s overall.
 */
using UnityEngine;
using System.Collections;

public class EnemyAi : MonoBehaviour 
{
		
	public int enemyHealth;
	/// <summary>
	/// Time.deltaTime times this value is the Slerp fraction, which Slerp clamps to 1. At 60 fps
	/// the fraction is about 1667, so the enemy faces its target within one frame.
	/// </summary>
	public float damping = 100000f;
	
	private Component[] components;
	public GameObject fireParticles;
	public GameObject firePosition;
	public GameObject fps;
	
	private float  distance;
	private float distanceToCar;
	
	private RaycastHit hit;
	private LayerMask layermask = 1<< 26;	
	private float fireRate = 3f;	
	private float rayHight;	
	private float nextFire;
	private GameObject mzlflash;
	public bool enemyKill;
	private Vector3 lookPos;	
	
	public AudioClip shootingSound;
	public AudioClip deathSound;
	
	public AnimationClip fireAnim;
	public AnimationClip DeathAnim;
	
	// Use this for initialization
	void Start () 
	{	
		fps = GameObject.Find ("FPS Player");
		

		
		components = GetComponentsInChildren <Rigidbody>();
		for(int num = 0 ;num < components.Length ; ++num)
		{
			components[num].gameObject.GetComponent<Rigidbody>().isKinematic = true;	
		}
		

		
	}
	
	// Update is called once per frame
	void Update () 
	{		

		// The mask covers every layer except 26, so colliders on that layer neither stop nor take
		// the cast.
		layermask = ~(1 << 26);

		if ( GameObject.Find ("FPS Player") != null)
		{
			fps = GameObject.Find ("FPS Player");
			
			lookPos = fps.transform.position - transform.position;
			// Zeroing y keeps the rotation level: the enemy yaws toward a target but never tilts
			// up or down.
			lookPos.y = 0;
	
			
			distance = Vector3.Distance( fps.transform.position ,transform.position);
			
			// Beyond 40 units the enemy keeps its current heading.
			if(distance <= 40 && !enemyKill)
			{
				Quaternion rotation =  Quaternion.LookRotation(lookPos);
				transform.rotation = Quaternion.Slerp (transform.rotation,rotation,Time.deltaTime * damping  );
			}
			
		}
		
		if(GameObject.Find ("Car") != null)
		{		
			lookPos = GameObject.Find ("Car").transform.position - transform.position;
			lookPos.y = 0;

			distance = Vector3.Distance( GameObject.Find ("Car").transform.position ,transform.position);
			
			if(distance <= 15 && !enemyKill)
			{
				Quaternion rotation =  Quaternion.LookRotation(lookPos);
				transform.rotation = Quaternion.Slerp (transform.rotation,rotation,Time.deltaTime * damping  );
			}
			
		}
		
		
		
		// The cast starts at child index 2, so child order in the prefab matters. Its 2000-unit
		// reach is far beyond both turning radii.
		if (Physics.SphereCast(new Vector3(transform.GetChild(2).position.x,transform.GetChild(2).transform.position.y,transform.GetChild(2).transform.position.z), 1,transform.GetChild(2).transform.TransformDirection(Vector3.forward),out hit,2000,layermask) && !enemyKill )
		{
			if(hit.collider.name == "FPS Player")
			{
				EnemyAttack();
			}
			if(hit.collider.tag == "Car")
			{
				EnemyAttackOnCar();
			}
		}
	}
	
	IEnumerator waitForHelpRemove()
	{
		yield return new WaitForSeconds(5.0f);
		
		GameObject.Find("GameController").GetComponent<GameController>().userAssistanceScreen.SetActive(false);
	}
	
	/// <summary>
	/// Each call removes one health point. At zero or below, the kill is counted once, the death
	/// animation plays, and the object is destroyed 2 s later.
	/// </summary>
	public void EnemyDie()
	{

		enemyHealth--;
		if(enemyHealth <= 0 && !enemyKill)
		{
			Constants.enemyCounter++;
			
			Destroy(this.gameObject,2);			
			transform.GetComponent<Animation>().CrossFade(DeathAnim.name,0.3f);			
			enemyKill = true;	

			GetComponent<AudioSource>().PlayOneShot(deathSound);
			
			Constants.killCounter++;
			// The level completes from here only in the listed scenes.
			if(Constants.killCounter == Constants.totalNumberOfEnemies)
			{
				if(Application.loadedLevelName == "Assault3" || Application.loadedLevelName == "Sniper1" || Application.loadedLevelName == "Sniper2" 
				   || Application.loadedLevelName == "Sniper3" || Application.loadedLevelName == "Sniper4" || Application.loadedLevelName == "Assault4" 
				   || Application.loadedLevelName == "Assault5")
				{
					GameObject.Find("GameController").GetComponent<GameController>().GameComplete();
				}
			}
		}
		
	}
	
	public void EnemyAttack()
	{
		if(!Constants.gamePause && !Constants.gameFail && !enemyKill)
		{
			if(!transform.GetComponent<Animation>().IsPlaying(DeathAnim.name))
			{
			transform.GetComponent<Animation>().CrossFade(fireAnim.name,0.3f);
			}
			// With fireRate 3, a shot at 10 s sets nextFire to 13, so the next shot comes after 13
			// s.
			if(Time.time > nextFire)
			{
				// Each shot costs the player 10 through ApplyDamage on the FPSPlayer under fps.
				fps.GetComponentInChildren<FPSPlayer>().ApplyDamage(10);		
					GameObject gunParticle = Instantiate(fireParticles, firePosition.transform.position, firePosition.transform.rotation) as GameObject;
					gunParticle.transform.LookAt(hit.point);
					Destroy(gunParticle,2.0f);
					GetComponent<AudioSource>().PlayOneShot(shootingSound);
					
								
	
				
				nextFire = Time.time+fireRate;
			}
		}
	}
	
	public void EnemyAttackOnCar()
	{

		// Update only calls this while enemyKill is false.
		if(!transform.GetComponent<Animation>().IsPlaying(DeathAnim.name))
		{
			transform.GetComponent<Animation>().CrossFade(fireAnim.name,0.3f);
		}
		if(Time.time > nextFire)
		{
			// Each shot removes one point from the car's healthCar.
			GameObject.Find("Car").GetComponent<CarHealth>().healthCar--;		
			GameObject gunParticle = Instantiate(fireParticles, firePosition.transform.position, firePosition.transform.rotation) as GameObject;
			gunParticle.transform.LookAt(hit.point);
			Destroy(gunParticle,2.0f);
			GetComponent<AudioSource>().PlayOneShot(shootingSound);
			
	
			
			nextFire = Time.time+fireRate;
		}
	}
	
}
