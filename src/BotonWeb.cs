/*
 * A button that opens an external page. It uses the same GUITexture layout as the other buttons: a
 * square of anchuraRelativa times the screen width, right-aligned at posXRelativa and centred on
 * posYRelativa. Pressing plays a click when "sonido" is 1, and releasing passes pagina to
 * Application.OpenURL.
 */
using UnityEngine;

public class BotonWeb : MonoBehaviour
{
	GUITexture myTexture;
	
	bool pulsado=false;
	
	public float posXRelativa;
	public float posYRelativa;
	public float anchuraRelativa;
	public float alturaRelativa;
	float altura;
	float anchura;
	
	public string pagina;
	
	public AudioClip sonido;
	AudioSource audio;
	
	void Awake ()
	{
		myTexture=gameObject.GetComponent("GUITexture") as GUITexture;
		// Zero scale makes pixelInset alone set the on-screen rect.
		transform.localScale = Vector3.zero;
		gameObject.AddComponent<AudioSource>();
		audio=GetComponent<AudioSource>();
		audio.clip=sonido;
	}
	void Start () 
	{
		anchura=Screen.width*anchuraRelativa;
		// Height also comes from the screen width, keeping the button square.
		altura=Screen.width*anchuraRelativa;
		myTexture.pixelInset= new Rect(Screen.width*posXRelativa-anchura,Screen.height*posYRelativa-altura/2,anchura,altura);
	}
	
	
	void Update ()
	{
		anchura=Screen.width*anchuraRelativa;
		altura=Screen.width*anchuraRelativa;
		if(!pulsado)
		{
			GUI.color=new Color(255.0f,255.0f,255.0f,0.3f);
			myTexture.pixelInset= new Rect(Screen.width*posXRelativa-anchura,Screen.height*posYRelativa-altura/2,anchura,altura);
		}
	}
	
	void OnMouseDown()
    {
		
		// Shifts right 2px and down 2px (the inset's y counts from the bottom), and Update leaves
		// this offset alone while pulsado is true.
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
		
		// OnMouseUp fires when a press that began on this button ends, wherever the pointer is
		// then, so the page opens even if the pointer has left the button.
		Application.OpenURL(pagina);
		
    }
}
