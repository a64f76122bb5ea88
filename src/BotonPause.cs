/*
 * An in-game pause-menu button. Awake fetches the GUIManager on "Main Camera" and the Health
 * component of the object tagged "Player". Press feedback and the click sound work like the other
 * GUITexture buttons. On release, opcion picks the action: 0 closes whichever dialog is open or
 * unpauses, 1 confirms a restart, and 2 confirms leaving.
 */
using UnityEngine;

public class BotonPause : MonoBehaviour
{
	GUITexture myTexture;
	GUIManager myGUI;
	Health myHealth;
	
	bool pulsado=false;
	
	public float posXRelativa;
	public float posYRelativa;
	public float anchuraRelativa;
	public float alturaRelativa;
	float altura;
	float anchura;
	
	public int opcion;
	
	public AudioClip sonido;
	AudioSource audio;
	
	void Awake ()
	{	
		myTexture=gameObject.GetComponent("GUITexture") as GUITexture;
		myGUI=GameObject.Find("Main Camera").GetComponent<GUIManager>();
		myHealth=GameObject.FindGameObjectWithTag("Player").GetComponent<Health>();
		// Zero scale makes pixelInset alone decide the button's rect.
		transform.localScale = Vector3.zero;
		
		gameObject.AddComponent<AudioSource>();
		audio=GetComponent<AudioSource>();
		audio.clip=sonido;
		
	}
	void Start () 
	{
		anchura=Screen.width*anchuraRelativa;
		// Start takes the height from the screen height, but every Update recomputes it as
		// Screen.width*anchuraRelativa, so from the first frame on the button is square.
		altura=Screen.height*alturaRelativa;
		myTexture.pixelInset= new Rect(Screen.width*posXRelativa-anchura,Screen.height*posYRelativa-altura/2,anchura,altura);
	}
	
	
	void Update ()
	{
		anchura=Screen.width*anchuraRelativa;
		altura=Screen.width*anchuraRelativa;
		if(!pulsado)
		{
			GUI.color=new Color(255.0f,255.0f,255.0f,0.3f);
			// Not rebuilt while pulsado is set, so the 2px press offset stays until release.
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
		
		if(opcion==0){
			// The exit prompt is checked before the reset prompt, so if both flags are set only
			// the exit prompt closes.
			if(myGUI.exit)
				myGUI.unpregunta_exit();
			else if(myGUI.reset)
				myGUI.unpregunta_reset();
			else
			myGUI.unpause_game();
			}
		else if(opcion==1){
			myGUI.unpregunta_reset();
			// After the reset prompt closes, reinicio is raised for GUIManager to act on.
			myGUI.reinicio=true;
		}
		else if(opcion==2){
			myGUI.unpregunta_exit();
			// Time.timeScale goes back to 1 before salida is raised, so time-scaled code runs
			// again during the exit.
			Time.timeScale=1;
			myGUI.salida=true;
		}
		
    }
}
