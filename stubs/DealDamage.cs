// Stand-in for the platformer kit's DealDamage (outside code that can't be had here), written from
// PlayerMove's call. See README.md.
using UnityEngine;

public class DealDamage : MonoBehaviour
{
	// Takes damage off the victim's Health and pushes its body up by pushHeight and away by pushForce.
	public void Attack(GameObject victim, int dmg, float pushHeight, float pushForce)
	{
		Health health = victim.GetComponent<Health>();
		if (health) health.currentHealth -= dmg;
		Rigidbody body = victim.GetComponent<Rigidbody>();
		if (!body) return;
		Vector3 away = victim.transform.position - transform.position;
		away.y = 0;
		body.AddForce(away.normalized * pushForce + Vector3.up * pushHeight, ForceMode.VelocityChange);
	}
}
