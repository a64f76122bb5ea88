// Stand-in for the platformer kit's Health (outside code that can't be had here), written from its
// callers: DealDamage takes from it, and at 0 its object is deactivated. See README.md.
using UnityEngine;

public class Health : MonoBehaviour
{
	public int currentHealth = 1;

	void Update()
	{
		if (currentHealth <= 0) gameObject.active = false;
	}
}
