using UnityEngine;

/// <summary>
/// A gang member, tagged "Gang". GangPartnerDie marks it dead, plays its death clip and removes it
/// after a delay, as EnemyAi.EnemyDie does for enemies.
/// </summary>
public class TerroristAi : MonoBehaviour
{
	public bool itSelfKill;
	public AnimationClip DeathAnim;

	public void GangPartnerDie ()
	{
		itSelfKill = true;
		GetComponent<Animation> ().CrossFade (DeathAnim.name, 0.3f);
		Destroy (gameObject, 2);
	}
}
