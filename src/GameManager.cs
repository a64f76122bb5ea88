using UnityEngine;

public class GameManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void SpawnPlayer()
	{



	}
}
