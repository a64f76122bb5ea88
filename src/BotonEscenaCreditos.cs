/*
 * Works the same way as the scene button, but for the credits screen. It finds a MovCamaraCreditos
 * on "Camara1" and adds its own AudioSource in Awake. The click sound plays on press when "sonido"
 * is 1. Release passes the scene name to the camera. Each frame the button's size and position are
 * recomputed from screen fractions, except while it is held down.
 */
using UnityEngine;

public class BotonEscenaCreditos : MonoBehaviour
{
	GUITexture myTexture;
	MovCamaraCreditos camaraselect;
	bool pulsado=false;
	
	public float posXRelativa;
	public float posYRelativa;
	public float anchuraRelativa;
	public float alturaRelativa;
	float altura;
	float anchura;
	public string escena;
	
	public AudioClip sonido;
	AudioSource audio;
	
	
	void Awake ()
	{
		myTexture=gameObject.GetComponent("GUITexture") as GUITexture;
		// Zero scale leaves pixelInset as the only thing deciding the on-screen rect.
		transform.localScale = Vector3.zero;
		
		camaraselect=GameObject.Find("Camara1").GetComponent<MovCamaraCreditos>();
		
		// The AudioSource is created here in Awake, so it exists before any press can arrive.
		gameObject.AddComponent<AudioSource>();
		audio=GetComponent<AudioSource>();
		audio.clip=sonido;
	}
	void Start () 
	{
		anchura=Screen.width*anchuraRelativa;
		altura=Screen.width*anchuraRelativa;
		// The square side is anchuraRelativa times the screen width; the right edge is at
		// posXRelativa and the vertical centre at posYRelativa.
		myTexture.pixelInset= new Rect(Screen.width*posXRelativa-anchura,Screen.height*posYRelativa-altura/2,anchura,altura);
	}
	
	
	void Update ()
	{
		anchura=Screen.width*anchuraRelativa;
		altura=Screen.width*anchuraRelativa;
		// Skipping the reset while pulsado is set keeps the pressed offset visible.
		if(!pulsado)
		{
			GUI.color=new Color(255.0f,255.0f,255.0f,0.3f);
			myTexture.pixelInset= new Rect(Screen.width*posXRelativa-anchura,Screen.height*posYRelativa-altura/2,anchura,altura);
		}
	}
	
	void OnMouseDown()
    {
		
		// GUITexture insets count y from the bottom, so +2 x and -2 y shift the button right and
		// down to look pushed.
		myTexture.pixelInset= new Rect((Screen.width*posXRelativa)-anchura+2,Screen.height*posYRelativa-altura/2-2,anchura,altura);
		pulsado=true;
		if(PlayerPrefs.GetInt("sonido",1)==1)
		{
			audio.volume=1;
			audio.clip = sonido;
			audio.Play();
		}
		
		
    }
	
	void OnMouseUp()
    {
		pulsado=false;
		
		// Release ends the fade-in and hands the target scene to the camera, which does the switch.
		camaraselect.entrada=false;
		camaraselect.salida=true;
		camaraselect.escena=escena;
		
    }
}
