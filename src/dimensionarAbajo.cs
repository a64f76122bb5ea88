/*
 * Sets this GUITexture's pixel inset at Start to a full-width band a tenth of the screen tall,
 * hanging down from height/10.
 */
using UnityEngine;

public class dimensionarAbajo : MonoBehaviour {

    GUITexture myTexture;
	
    void Awake()
    {
        myTexture = gameObject.GetComponent("GUITexture") as GUITexture;
       
    }
    
    void Start()
    {
        myTexture.pixelInset = new Rect(0.0f, Screen.height / 10, Screen.width, -Screen.height / 10);
    }
}
