/*
 * Logs a debug message when a collider tagged enemy enters this trigger.
 */
using UnityEngine;

public class Ataque : MonoBehaviour {


	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "enemy") {
			Debug.Log("Ataqueeeeeee!");
		}
	}

}
