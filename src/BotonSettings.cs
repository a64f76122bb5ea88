/*
 * A two-state toggle for music (opcion 0) or sound (opcion 1), stored in PlayerPrefs as "musica"
 * or "sonido" with 1 for on, 0 for off and 1 as the default. Awake reads the stored value, Start
 * maps it to valor and a texture (textura1 for on, textura2 for off), and release flips the state
 * and writes it back. The "sonido" key is the same one every button checks before playing its
 * click.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BotonSettings : MonoBehaviour
{
	GUITexture myTexture;
	public Texture2D textura1;
	public Texture2D textura2;
	
	/// <summary>
	/// The AudioSource on "Camara1"; only the sound toggle changes its volume, while the music
	/// toggle only stores the preference.
	/// </summary>
	AudioSource gmMus;
	
	bool pulsado=false;
	
	public float posXRelativa;
	public float posYRelativa;
	public float anchuraRelativa;
	public float alturaRelativa;
	float altura;
	float anchura;
	public bool valor=true;
	public int opcion;

    public bool locked = false;
	
	public AudioClip sonido;
	AudioSource audio;
	
	/// <summary>
	/// Starts at 1, so an opcion other than 0 or 1 shows the on state, and releasing it writes
	/// nothing.
	/// </summary>
	private int ivalor=1;
	
	void Awake ()
	{
		gameObject.AddComponent<AudioSource>();
		audio=GetComponent<AudioSource>();
		audio.clip=sonido;
		
		gmMus=GameObject.Find("Camara1").GetComponent<AudioSource>();
		myTexture=gameObject.GetComponent("GUITexture") as GUITexture;
		transform.localScale = Vector3.zero;
		
		// opcion is read in Awake, so it has to be set before the object wakes, for example in the
		// inspector.
		if(opcion==0)//musica
		{
			ivalor=PlayerPrefs.GetInt("musica",1);
		}
		else if (opcion==1)//sonido
		{
			ivalor=PlayerPrefs.GetInt("sonido",1);
		}
	}
	void Start () 
	{
		anchura=Screen.width*anchuraRelativa;
		altura=Screen.width*anchuraRelativa;
		myTexture.pixelInset= new Rect(Screen.width*posXRelativa-anchura,Screen.height*posYRelativa-altura/2,anchura,altura);
		
		myTexture.texture=textura1;

		
		// Any stored value other than 1 counts as off.
		if(ivalor==1)
		{
			valor=true;
		}
		else
		{
			valor=false;
		}
		
		if(valor)
		{
			myTexture.texture=textura1;
		}
		else
		{
			myTexture.texture=textura2;
		}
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
		
		myTexture.pixelInset= new Rect((Screen.width*posXRelativa)-anchura+2,Screen.height*posYRelativa-altura/2-2,anchura,altura);
		pulsado=true;
		// The click checks the stored value at press time, before release flips it: turning sound
		// off still clicks, and turning it on stays silent.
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
		// valor is flipped first, so the texture and the saved value both reflect the new state.
		valor=!valor;
		if(valor)
		{
			myTexture.texture=textura1;
			
		}
		else
		{
			myTexture.texture=textura2;
		}
		
		if(opcion==0)//musica
		{
			if(valor)
			{
				PlayerPrefs.SetInt("musica",1);
			}
			else
			{
				PlayerPrefs.SetInt("musica",0);
			}
		}
		else if (opcion==1)//sonido
		{
			if(valor)
			{
				PlayerPrefs.SetInt("sonido",1);
				// The sound toggle also sets the "Camara1" source volume to 1 or 0, so the change
				// is heard at once.
				gmMus.volume=1;
			}
			else
			{
				PlayerPrefs.SetInt("sonido",0);
				gmMus.volume=0;
			}
		}
    }
}
