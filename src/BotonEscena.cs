/*
 * A scene-change button built on a GUITexture whose pixelInset is recomputed every frame from
 * screen-relative fractions. Pressing nudges it 2px and plays a click when the "sonido" preference
 * is 1. Releasing passes the target scene name to the MovCamaraSelectLevel on "Camara1" and raises
 * its salida flag, leaving the actual switch to that camera.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BotonEscena : MonoBehaviour
{
	GUITexture myTexture;
	public MovCamaraSelectLevel camaraselect;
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
		// With zero scale, the GUITexture's size and position come only from pixelInset.
		transform.localScale = Vector3.zero;
		camaraselect=GameObject.Find("Camara1").GetComponent<MovCamaraSelectLevel>();
	}
	void Start () 
	{
		gameObject.AddComponent<AudioSource>();
		audio=GetComponent<AudioSource>();
		audio.clip=sonido;
		anchura=Screen.width*anchuraRelativa;
		// Height is also Screen.width*anchuraRelativa, so the button is square.
		altura=Screen.width*anchuraRelativa;
		// The right edge sits at posXRelativa of the width and the button is centred vertically on
		// posYRelativa; with width 1000, anchuraRelativa 0.1 and posX 0.5, x is 400 and the size
		// is 100.
		myTexture.pixelInset= new Rect(Screen.width*posXRelativa-anchura,Screen.height*posYRelativa-altura/2,anchura,altura);
	}
	
	
	void Update ()
	{
		anchura=Screen.width*anchuraRelativa;
		altura=Screen.width*anchuraRelativa;
		// While held, the inset is not rebuilt, so the pressed offset stays until release.
		if(!pulsado)
		{
			GUI.color=new Color(255.0f,255.0f,255.0f,0.3f);
			myTexture.pixelInset= new Rect(Screen.width*posXRelativa-anchura,Screen.height*posYRelativa-altura/2,anchura,altura);
		}
	}
	
	void OnMouseDown()
    {
		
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
		
		camaraselect.entrada=false;
		camaraselect.salida=true;
		camaraselect.escena=escena;
		
    }
}
