/*
 * Sets this GUITexture's pixel inset at Start to a full-width band a tenth of the screen tall,
 * hanging down from full height.
 */
using UnityEngine;


public class dimensionarArriba : MonoBehaviour {

    GUITexture myTexture;
	
    void Awake()
    {
        myTexture = gameObject.GetComponent("GUITexture") as GUITexture;
       
    }
    
    void Start()
    {
        myTexture.pixelInset = new Rect(0.0f, Screen.height, Screen.width, -Screen.height / 10);
    }
    
}
