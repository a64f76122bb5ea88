using UnityEngine;

public class AnimacionEnemigo : MonoBehaviour {
	void Start () {
		animation.Play ("idle1");


	}

	// Update is called once per frame
	void Update () {

		// Playing "idle1" every frame stops any other clip started on this object.
		animation.Play ("idle1");

	}
}
