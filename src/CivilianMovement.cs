/*
 * Keeps a character's child rigidbodies kinematic so its animation drives it, and Kill stops the
 * animation and hands those bodies to physics, turning it into a ragdoll.
 */
using UnityEngine;

public class CivilianMovement : MonoBehaviour {
	public bool civilianhit;
	private Component[] components;
	// Use this for initialization
	void Start () {
		// The bodies are cached here, so Kill relies on Start having run first.
		components=transform.GetComponentsInChildren <Rigidbody>();
		for(int num = 0 ; num <components.Length ; ++num)
		{
			components[num].gameObject.GetComponent<Rigidbody>().isKinematic=true;
		}
	}
	// Update is called once per frame
	void Update () {
	}
	public void Kill()
	{
		GetComponent<Animation>().Stop();
		for(int num = 0 ; num <components.Length ; ++num)
		{
			components[num].gameObject.GetComponent<Rigidbody>().isKinematic=false;
		}
	}
}
