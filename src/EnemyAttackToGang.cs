/*
 * Makes an enemy fight gang members. From 6 s after Start, FindGangAround runs every second,
 * collects Gang-tagged colliders on layer 0 within range, and turns toward a random one. Meanwhile
 * Update casts a 0.5-radius sphere forward from the third child and attacks any Gang hit. Attack
 * fires a particle effect and, at most once per 3 s, calls GangPartnerDie on the hit's
 * TerroristAi; if that member is already down, it searches again instead. An EnemyAi on the same
 * object supplies the enemyKill flag.
 */
using UnityEngine;

public class EnemyAttackToGang : MonoBehaviour {
	
	public int range;
	private bool win; 
	private Component[] components;	
	public GameObject fireParticles;
	public GameObject firePosition;	
	private float nextFire;		
	private float fireRate = 3f;	
	private RaycastHit hit; 
	
	private Collider [] colliders;
	
	private int numberOfGangAround;
	public GameObject [] numberOfGangsAround;
	
	public bool itSelfKill;
	
	public AnimationClip DeathAnim;
	public AnimationClip FireAnim;
	
	
	void FindGangAround()
	{
		if(!itSelfKill)
		{
			// The count restarts each search, and slots refill from index 1 upward, leaving index
			// 0 unused.
			numberOfGangAround = 0;
			
			// Mask 1 limits the overlap to layer 0.
			colliders = Physics.OverlapSphere(transform.position,range,1);
			for(int i =0; i <= colliders.Length-1; i++)
			{
				if(colliders[i].transform.gameObject.tag == "Gang")
				{
					numberOfGangAround++;
					Debug.Log(numberOfGangAround + " / / / " + numberOfGangsAround[numberOfGangAround]);
					print(colliders[i].gameObject.transform.name);
					numberOfGangsAround[numberOfGangAround] = colliders[i].gameObject;			
				}
			}
			if(numberOfGangAround == 0 && !IsInvoking("FindGangAround"))
			{				
				CancelInvoke();
			}
			// The int overload of Random.Range excludes its max, so it runs to one past the last
			// slot: with 3 found it picks slot 1, 2 or 3.
			int num = Random.Range(1,numberOfGangAround + 1);
			
			if(numberOfGangAround != 0 && !GetComponent<EnemyAi>().enemyKill)
			{
				transform.LookAt(numberOfGangsAround[num].transform.position);
			}
		}
	}
		
	// Use this for initialization
	void Start () {
		
		components = GetComponentsInChildren <Rigidbody>();
		for(int num = 0 ;num < components.Length ; ++num)
		{
			components[num].gameObject.GetComponent<Rigidbody>().isKinematic = true;	
		}
		// The array is created here, replacing anything assigned in the Inspector.
		numberOfGangsAround = new GameObject[20];
		
		// The first search runs 6 s after Start, then once a second.
		InvokeRepeating("FindGangAround",6,1);
	}
	
	public void Update()
	{		
		
		if (Physics.SphereCast(new Vector3(transform.GetChild(2).position.x,transform.GetChild(2).transform.position.y,transform.GetChild(2).transform.position.z),0.5f, transform.GetChild(2).transform.TransformDirection(Vector3.forward),out hit,2000))
		{

			if(hit.collider.tag == "Gang" && !itSelfKill)
			{
				
				Attack(hit);
				Debug.Log("hited object is : " + (hit.collider.gameObject.name));
			}
			
			else if(hit.collider.tag == "Gang" && hit.collider.gameObject.GetComponentInParent<TerroristAi>().itSelfKill)
			{
				
				FindGangAround();
			}
			
		}
	}
	
	public void Attack(RaycastHit enemyHit)
	{
		
		if(!Constants.gamePause && !Constants.gameFail && !itSelfKill && !GetComponent<EnemyAi>().enemyKill)
		{
			if(!transform.GetComponent<Animation>().IsPlaying(DeathAnim.name))
			{
			transform.GetComponent<Animation>().CrossFade(FireAnim.name,0.3f);
			}
			if(Time.time > nextFire)
			{
				GameObject gunParticle = Instantiate(fireParticles, firePosition.transform.position, firePosition.transform.rotation) as GameObject;
					gunParticle.transform.LookAt(enemyHit.point);
					Destroy(gunParticle,2.0f);
				
					
				// nextFire is set before the damage call, so a shot at 20 s allows the next at 23
				// s.
				nextFire = Time.time+fireRate;
				
				if(!hit.collider.gameObject.GetComponentInParent<TerroristAi>().itSelfKill)
				{
					hit.collider.gameObject.GetComponentInParent<TerroristAi>().GangPartnerDie();
				}
				else
				{
					FindGangAround();
				}
			}
		}
	}
}
