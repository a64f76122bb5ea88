// Stand-in for the platformer kit's EnemyAI (outside code that can't be had here), written from
// PlayerMove's call. See README.md.
using UnityEngine;

public class EnemyAI : MonoBehaviour
{
	// The player who stomped this enemy bounces off it with its own jumpForce.
	public void BouncedOn()
	{
		PlayerMove player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMove>();
		player.JumpOverEnemigo(player.jumpForce);
	}
}
