// Replacement for the hoMove waypoint mover, written from its caller EnemyAIMovement: walks its
// object along its waypoints at speed playing walkAnim; at the last one it plays FiringAnim and
// sets isFiringState; Stop halts it.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
	public float speed = 1.5f;
	public AnimationClip walkAnim, idleAnim, FiringAnim;
	public bool isFiringState;
	int current;
	bool stopped;

	void Update ()
	{
		if (stopped || isFiringState || current >= waypoints.Length) return;
		Animation anim = GetComponent<Animation> ();
		if (!anim.IsPlaying (walkAnim.name)) anim.Play (walkAnim.name);
		transform.position = Vector3.MoveTowards (transform.position, waypoints [current].position, speed * Time.deltaTime);
		if (Vector3.Distance (transform.position, waypoints [current].position) < 0.01f && ++current == waypoints.Length) {
			isFiringState = true;
			anim.Play (FiringAnim.name);
		}
	}

	public void Stop ()
	{
		stopped = true;
	}
}
