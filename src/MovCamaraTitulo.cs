/*
 * Runs the title screen. Each frame it slides this object along x, bouncing between -70 and 101,
 * and checks for input. After the opening fade from black ends, a Jump press on desktop or any
 * touch on Android and iOS sets salida, hides the blinking prompt and plays the sonido clip if
 * sound is on. OnGUI picks a skin from the screen width, draws the title image and blinking
 * prompt, and runs two fades sharing alphaValue; the exit fade loads the scene selectLevel2.
 */
using UnityEngine;

public class MovCamaraTitulo : MonoBehaviour {
	

	private AudioSource gmMus;
	public AudioClip sonido;
	private int isonidoActivo;
	public Texture2D titulo;
	public Texture2D creditos;
	private float tiempoAux;
	private bool visible;
	private bool salida;
	public Texture2D blackTexture;
	public GUISkin gui250;
	public GUISkin gui500;
	public GUISkin gui750;
	public GUISkin gui1000;
	public GUISkin gui1250;
	public GUISkin gui1500;
	public GUISkin gui1750;
	public GUISkin gui2000;
	private float myResolutionX;
	private float myResolutionY;
	public int sentido = 1;
	private bool sonidoActivo = true;
	/// <summary>
	/// Makes the touch path play the click once, since a held touch keeps touchCount above zero
	/// across frames.
	/// </summary>
	private bool tocado;
	private bool entrada = true;
	float alphaValue = 1;

	
	void Start () {
		tocado = false;

		gmMus = (AudioSource) GetComponent(typeof(AudioSource));
		gmMus.volume =0;
		
		
		isonidoActivo = PlayerPrefs.GetInt("sonido",1);
		if(isonidoActivo == 1){
			sonidoActivo = true;	
		}
		else{
			sonidoActivo =false;	
		}

		// Caps the frame rate at 45, which also paces the per-frame slide in Update.
		Application.targetFrameRate = 45;
		tiempoAux = Time.time;
		
		// Stores 1 under key Locked1 on every start of this screen.
		PlayerPrefs.SetInt("Locked1",1);
		
		
	}
	
	void Update () {
		// Moves 0.025 units per frame in direction sentido; at 45 frames per second that is about
		// 1.1 units a second, so one sweep across the 171-unit range takes about 152 seconds.
		gameObject.transform.position += new Vector3 (.025f*sentido, 0, 0);
		if(this.gameObject.transform.position.x>=101){
			sentido = sentido * -1;	
		}
		if(this.gameObject.transform.position.x<=-70){
			sentido = sentido * -1;	
		}

		if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) {
			// On desktop, Jump starts the exit only after the entry fade; the click plays only with
			// sound on.
			if (Input.GetButtonDown ("Jump") && this.entrada != true) {
				this.salida = true;
				this.visible = false;
				if (sonidoActivo==true) {
					this.audio.volume = 1;
					this.audio.clip = this.sonido;
					this.audio.Play ();
				}
		}
		}
		
		else {
			if (Input.touchCount> 0&& this.entrada != true) {
				this.salida = true;
				this.visible = false;
				if (tocado!=true && sonidoActivo==true) {
					this.audio.volume = 1;
					this.audio.clip = this.sonido;
					this.audio.Play ();
					tocado=true;
				}
			}
		}
	
	}
	
	void OnGUI(){
		myResolutionX =Screen.width;
		myResolutionY =Screen.height;
		
		if(myResolutionX<250){
			GUI.skin = gui250;	

		}
		else if(myResolutionX>=250 && myResolutionX<500){
			GUI.skin = gui250;	
		}
		else if(myResolutionX>=500 && myResolutionX<750){
			GUI.skin = gui500;	

		}
		else if(myResolutionX>=750 && myResolutionX<1000){
			GUI.skin = gui750;	
		}
		else if(myResolutionX>=1000 && myResolutionX<1250){
			GUI.skin = gui1000;	
		}
		else if(myResolutionX>=1250 && myResolutionX<1500){
			GUI.skin = gui1250;	
		}
		else if(myResolutionX>=1500 && myResolutionX<1750){
			GUI.skin = gui1250;	
		}
		else if(myResolutionX>=1750 && myResolutionX<2000){
			GUI.skin = gui1250;	
		}
		else {
			GUI.skin = gui1250;	
		}

		// Title image is half the screen wide and a quarter high, scaled to fit. Example: on 1000
		// × 600 it sits at (375, 180) with size 500 × 150.
		GUI.DrawTexture(new Rect((Screen.width - Screen.width/2)*.75f,(Screen.height - Screen.height/4) * .4f, Screen.width/2, Screen.height/4),titulo,ScaleMode.ScaleToFit);
		
		
		// Toggles the prompt every half second of game time, a blink with a one-second period.
		if(Time.time>=(tiempoAux+.5f)){
			visible = !visible;
			tiempoAux = Time.time;
		}
		
		if(visible){
			GUI.color =  new Color(0, 0, 0);
			GUI.Label(new Rect(Screen.width*.12f, (Screen.height *.1f), Screen.width, Screen.height), "TAP TO CONTINUE");
			GUI.color =  new Color(255, 255, 255);
			GUI.Label(new Rect(Screen.width*.12f-3, (Screen.height *.1f)-3, Screen.width, Screen.height), "TAP TO CONTINUE");
		}
		
		GUI.color =  new Color(0, 0, 0);
		GUI.Label(new Rect(Screen.width*.12f, Screen.height *.3f, Screen.width, Screen.height), "WWW.MIDADOR.EXAMPLE");
		GUI.color =  new Color(255, 255, 255);
		GUI.Label(new Rect(Screen.width*.12f-3, (Screen.height *.3f)-3, Screen.width, Screen.height), "WWW.MIDADOR.EXAMPLE");
		
		// Update ignores input until this fade has cleared and pinned alphaValue to 0, so the exit
		// fade always starts from 0.
		if (entrada) {
            if (sonidoActivo==true) {
                gmMus.volume +=.1f;
            }

						alphaValue -= 0.035f;
						GUI.color = new Color (0, 0, 0, alphaValue);
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackTexture);

				
						if (alphaValue <= 0) {
								entrada = false;
								alphaValue = 0;
						}
				} 

		// From 0, 29 calls at 0.035 make the overlay opaque and load selectLevel2; meanwhile music
		// drops by 0.1 per call when sound is on.
		if (salida) {
			alphaValue += 0.035f;
            if (sonidoActivo==true) {
                gmMus.volume -= .1f;
            }
						GUI.color = new Color (0, 0, 0, alphaValue);
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackTexture);

						if (alphaValue >= 1) {
								Application.LoadLevel ("selectLevel2");
						}
				}
	}
	
	
}
