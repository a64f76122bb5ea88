/*
 * The level-select tile. Start reads the "Estrellas"+nivel and "Locked"+nivel keys from
 * PlayerPrefs and shows a padlock or a 0 to 3 star texture. On release, nivel selects the
 * behaviour: -1 loads escena, -2 calls comprar and then returns to "Titulo", and any other
 * unlocked level goes to "LevelInfo". Levels above 2 go to "Purchase" instead unless
 * MovCamaraSelectLevel.unlocked is set. The camera found on "Camara1" performs every scene change
 * once salida is raised.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BotonSelectLevel : MonoBehaviour
{
	GUITexture myTexture;
	MovCamaraSelectLevel camaraselect;

	public AudioClip sonido;
	AudioSource audio;
	
	bool pulsado=false;
	
	public float posXRelativa;
	public float posYRelativa;
	public float anchuraRelativa;
	public float alturaRelativa;
	float altura;
	float anchura;
	public string escena;
	public int nivel;
	public bool locked;
	
	public Texture2D candado;
	public Texture2D ceroEstrellas;
	public Texture2D unaEstrella;
	public Texture2D dosEstrellas;
	public Texture2D tresEstrellas;
	
	int estrellas;
	int ilocked;
	
	void Awake ()
	{
		myTexture=gameObject.GetComponent("GUITexture") as GUITexture;
		transform.localScale = Vector3.zero;
		
		// The camera must exist and be named "Camara1" by Awake, because every release routes
		// through it.
		camaraselect=GameObject.Find("Camara1").GetComponent<MovCamaraSelectLevel>();
	
	}
	void Start () 
	{
		gameObject.AddComponent<AudioSource>();
		audio=GetComponent<AudioSource>();
		audio.clip=sonido;
		
		anchura=Screen.width*anchuraRelativa;
		altura=Screen.width*alturaRelativa;
		myTexture.pixelInset= new Rect(Screen.width*posXRelativa-anchura,Screen.height*posYRelativa-altura/2,anchura,altura);
		// A key that was never written reads 0, so a fresh install shows every ordinary level as
		// locked with zero stars.
		estrellas=PlayerPrefs.GetInt("Estrellas" + nivel);
		ilocked=PlayerPrefs.GetInt("Locked"+ nivel);
		
		locked=false;

			// A Locked value of 0 means locked; any other value shows stars instead.
			if(ilocked==0)
			{
				if(nivel!=-1 && nivel!=-2)
				{
					myTexture.texture=candado;
					locked=true;
					
				}
				else{//donde pulsamos el boton
					// The special entries -1 and -2 show the padlock without setting locked, so
					// they stay clickable.
					myTexture.texture=candado;
				
				}

			}
			else
			{
				if(estrellas==0){
					// A star count outside 0..3 keeps the current texture.
					myTexture.texture=ceroEstrellas;
					
				}
				else if(estrellas==1){
					myTexture.texture=unaEstrella;
				}
				else if(estrellas==2){
					myTexture.texture=dosEstrellas;
				}
				else if(estrellas==3){
					myTexture.texture=tresEstrellas;
				}
			}
	}
	
	void OnGUI ()
	{
		
		
		anchura=Screen.width*anchuraRelativa;
		altura=Screen.width*alturaRelativa;
		// While held, the inset is left at its pressed offset.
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
		// nivel -1 marks a plain navigation button that leaves for escena.
		if(nivel==-1)
		{
			camaraselect.entrada=false;
			camaraselect.salida=true;
			camaraselect.escena=escena;
		}
		else if(nivel==-2)
		{
			// comprar runs first, then the camera is sent back to "Titulo".
			camaraselect.comprar();
			camaraselect.entrada=false;
			camaraselect.salida=true;
			camaraselect.escena="Titulo";
			
		}
		
		else if(!locked)
		{
			// Levels above 2 need camaraselect.unlocked; for example nivel 3 with unlocked false
			// goes to "Purchase", while nivel 2 goes to LevelInfo.
			if(!camaraselect.unlocked && nivel>2)
			{
				camaraselect.entrada=false;
				camaraselect.salida=true;
				camaraselect.escena="Purchase";
			}
			else
			{
				// Saving NivelActual before salida is raised means the level is already stored
				// when the camera switches scenes.
				PlayerPrefs.SetInt("NivelActual",nivel);
				camaraselect.entrada=false;
				camaraselect.salida=true;
				camaraselect.escena="LevelInfo";
			}
			
		}
    }
}
