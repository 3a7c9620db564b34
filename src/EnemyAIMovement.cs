/*
 * An enemy soldier that, once the player is close enough, switches its hoMove component to run and
 * sit-shooting animations at speed 4 and, while hoMove reports a firing state, faces the
 * PlayerPosition object and shoots. Update measures distance to the Player-tagged object each
 * frame: within 85 units it engages only when Constants.startFiring is set, and within 10 units it
 * engages regardless. EnemyAttack is started every frame in the firing state, but nextFire gates
 * it so shots come at most every fireRate seconds. EnemyKill adds one to the shared
 * Constants.killCounter and completes the game when that count reaches totalNumberOfEnemies.
 */
using UnityEngine;
using System.Collections;

public class EnemyAIMovement : MonoBehaviour {

    Component[] components;

    public int DamagePower = 3;

    public GameObject fireParticles;

    public GameObject firePosition;

    public float damageAmt = 2;

    private float fireRate = 2f;

    private float nextFire;

    private float distance;

    public AnimationClip runAnim;

    public AnimationClip sitShootingAnim;

    public bool enemyKill = false;

    Transform test;

    public AudioClip deathSound;

    public AudioSource audioSource;

    IEnumerator wit()
    {
        yield return new WaitForSeconds(2);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.4f, 5);
        yield return new WaitForSeconds(4);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0, 5);
    }

    void Start () {
        // Making each child Rigidbody kinematic keeps physics from moving those bodies while the
        // soldier is alive.
        components = gameObject.transform.GetComponentsInChildren(typeof(Rigidbody));
        for (int i = 0; i < components.Length; i++)
        {
            components[i].GetComponent<Rigidbody>().isKinematic = true;
        }

    }
    void Update()
    {
        // If no Player exists, distance keeps its previous value.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            distance = (Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position));
        }

        if (distance <= 85 && Constants.startFiring == true && (!GetComponent<Animation>().IsPlaying("Rifle_Death_01")) && (!GetComponent<Animation>().IsPlaying("Rifle_Death_02")) && (!enemyKill))
        {
            GetComponent<hoMove>().walkAnim = runAnim;
            GetComponent<hoMove>().idleAnim = sitShootingAnim;
            GetComponent<hoMove>().FiringAnim = sitShootingAnim;
            GetComponent<hoMove>().speed = 4;
            if (GetComponent<hoMove>().isFiringState == true )
            {
                transform.LookAt(GameObject.FindGameObjectWithTag("PlayerPosition").transform.position);
                StartCoroutine(EnemyAttack());              
            }         
        }
        if (distance <= 10 && (!GetComponent<Animation>().IsPlaying("Rifle_Death_01")) && (!GetComponent<Animation>().IsPlaying("Rifle_Death_02")) && (!enemyKill))
        {
            GetComponent<hoMove>().walkAnim = runAnim;
            GetComponent<hoMove>().idleAnim = sitShootingAnim;
            GetComponent<hoMove>().FiringAnim = sitShootingAnim;
            GetComponent<hoMove>().speed = 4;
            if (GetComponent<hoMove>().isFiringState == true)
            {
                transform.LookAt(GameObject.FindGameObjectWithTag("PlayerPosition").transform.position);
                StartCoroutine(EnemyAttack());
            }
        }
    }
       
   IEnumerator EnemyAttack()
    {
        // Shots are suppressed while the game is paused, failed or complete.
        if (!Constants.gamePause &&  !Constants.gameFail && !Constants.gameComplete && Time.time > nextFire)
        {           
            // nextFire is set before the half-second wait, so coroutines started in the following
            // frames fail the time check; for example, a shot at t=10 blocks further shots until
            // t>12.
            nextFire = Time.time + fireRate;           
            Debug.Log("hi in fire");
            yield return new WaitForSeconds(0.5f);
            GameObject spark = Instantiate(fireParticles, firePosition.transform.position, firePosition.transform.rotation) as GameObject;
            Destroy(spark, 2f);
            spark.transform.parent = gameObject.transform;
            spark.transform.LookAt(GameObject.FindGameObjectWithTag("PlayerPosition").transform.position);
            // Gunfire audio plays only when the soundOn preference is 1, and is not restarted
            // while already playing.
            if (PlayerPrefs.GetInt(Constants.soundOn) == 1)
            {
                if (!GetComponent<AudioSource>().isPlaying)
                {
                    GetComponent<AudioSource>().Play();
                }
            }
            GameObject.Find("FPS Player").GetComponent<FPSPlayer>().ApplyDamage(damageAmt);
        }
    }

    public void EnemyKill()
    {
        // A soldier already dead is not counted again.
        if (enemyKill) return;
        Constants.killCounter++;
        enemyKill = true;
        GetComponent<hoMove>().Stop();
        // Stopping first lets the death clip replace whatever animation hoMove was playing.
        GetComponent<Animation>().Stop();        
        GetComponent<Animation>().Play("Rifle_Death_01");
        if (PlayerPrefs.GetInt(Constants.soundOn) == 1 && audioSource != null && deathSound != null)
        {
            Debug.Log("hi in music");
            audioSource.PlayOneShot(deathSound);
        }
        Destroy(gameObject,4);
        // The check needs exact equality, so the level completes only on the kill that brings the
        // count to the total.
        if(Constants.killCounter == Constants.totalNumberOfEnemies)
        {
            GameObject.Find("GameController").GetComponent<GameController>().GameComplete();
        }
    }
}
