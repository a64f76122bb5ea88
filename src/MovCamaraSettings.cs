/*
 * Draws the settings screen header: a white SETTINGS label over a black copy offset by 5 pixels,
 * with label height taken from the estrella texture. Update only reverses sentido when x reaches
 * 101 or -76; nothing here moves the object.
 */
using UnityEngine;

public class MovCamaraSettings : MonoBehaviour {
	
	public Texture2D blackTexture;
	public Texture2D titulo;
	public Texture2D creditos;
	public GUISkin skin;
	private float tiempoAux;
	private bool visible;
	private bool loading;
	public Texture2D estrella;
	public int sentido=1;
	
	
	
	void Start () {
		tiempoAux = Time.time;
	}
	
	void Update () {
		if(this.gameObject.transform.position.x>=101){
			sentido = sentido * -1;	
		}
		if(this.gameObject.transform.position.x<=-76){
			sentido = sentido * -1;	
		}
	}
	
	void OnGUI(){
		GUI.skin = skin;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.color =  new Color(0, 0, 0);
		GUI.Label(new Rect(15,7, Screen.width, estrella.height), "SETTINGS");
		GUI.color =  new Color(255, 255, 255);
		GUI.Label(new Rect(10,2, Screen.width, estrella.height), "SETTINGS");	
		
	}
}
