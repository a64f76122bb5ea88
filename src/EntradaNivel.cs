using UnityEngine;

public class EntradaNivel : MonoBehaviour {
	public GUIManagerSelect guimanager;
	public int nivel;
	
	// Use this for initialization
	void Start () {
		// Needs an object named "Main Camera" with GUIManagerSelect, or the triggers below hit
		// null.
		guimanager = GameObject.Find("Main Camera").GetComponent<GUIManagerSelect>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		guimanager.estoyEnNivel = true;
		guimanager.nivel = nivel;
	}
	
	void OnTriggerExit(Collider other){
		guimanager.estoyEnNivel = false;
	}
}
