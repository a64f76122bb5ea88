/*
 * Spins the object by velRotacion degrees every frame, not scaled by time, and stops while the GUI
 * is paused.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

    GUIManager myGUI;

    public  Vector3 velRotacion;


	// Use this for initialization
	void Start () {

        myGUI = GameObject.Find("Main Camera").GetComponent<GUIManager>(); 
        // A negative x rate is halved and a positive one is lowered by 1, so -4 becomes -2 and 3
        // becomes 2.
        if (this.velRotacion.x != 0)
        {

            if (this.velRotacion.x < 0)
            {
                this.velRotacion.x = this.velRotacion.x /2;
            }
            else
            {

                this.velRotacion.x = this.velRotacion.x - 1;
            }
            

        
        }
	
	}
	
	// Update is called once per frame
	void Update () {


        if (!myGUI.pause)
        {
            transform.Rotate(this.velRotacion);

        }
	
	}
}
