/*
 * Rotates its object a quarter turn on x, looping linearly, after 0.4 seconds.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour
{
	void Start()
	{
		iTween.RotateBy( gameObject, iTween.Hash( "x", .25, "easeType", "linear", "loopType", "loop", "delay", .4 ) );
	}	
}
