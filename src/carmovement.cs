/*
 * Moves a NavMesh agent between randomly chosen objects tagged "position", choosing a new one once
 * within 3 units, and stops it while the object named "Car" is within 10 units, resuming past 15.
 */
using UnityEngine;

public class carmovement : MonoBehaviour {

    public GameObject[] target;
    public NavMeshAgent agent;
    private int random;
    private float distance; 
    private float distance2;

	// Use this for initialization
	void Start () {
        target = GameObject.FindGameObjectsWithTag("position");
        agent = GetComponent<NavMeshAgent>();
        // Integer Random.Range excludes its maximum, so the index stays within the array.
        random = Random.Range(0, (target.Length)); 
        agent.SetDestination(target[random].transform.position);
	}
	
	// Update is called once per frame
	void Update () {
        if (GameObject.Find("Car") != null)
        {
            distance2 = Vector3.Distance
            (agent.transform.position, GameObject.Find("Car").transform.position);
        }

        distance = Vector3.Distance
        (agent.transform.position, target[random].transform.position);

        if (distance2 <= 10)
        {
            agent.Stop();
        }
        // Between 10 and 15 units neither branch runs, so the agent keeps its stopped or moving
        // state.
        if (distance2 > 15)
        {
            agent.Resume();
        }

        if (distance < 3)
        {
            // The same target can be drawn again.
            random = Random.Range(0, (target.Length));
            agent.SetDestination(target[random].transform.position);
        }   
       
	}
}
