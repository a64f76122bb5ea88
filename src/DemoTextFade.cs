/*
 * Shows the TextMesh text on this object's direct children only while a collider tagged Player is
 * inside its trigger, hiding it on Awake and again on exit. Deeper descendants are not visited.
 */
using UnityEngine;
 
public class DemoTextFade : MonoBehaviour {
 
    void Awake() {
        foreach (Transform child in this.transform)
            child.GetComponent<TextMesh>().renderer.enabled = false;
    }
 
    void OnTriggerEnter(Collider other) {
        if (other.transform.tag == "Player"){
            foreach (Transform child in this.transform)
                child.GetComponent<TextMesh>().renderer.enabled = true;
    }
	}
         
    void OnTriggerExit(Collider other) {
        if (other.transform.tag == "Player"){
            foreach (Transform child in this.transform)
                child.GetComponent<TextMesh>().renderer.enabled = false;
		}

	}
}
