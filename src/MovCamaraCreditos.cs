/*
 * Runs the credits screen. Update slides the camera back and forth along x. OnGUI draws the title
 * image, then fades in from black while the music rises. It can also fade out while the music
 * drops, and it then loads the scene named in escena.
 */
using UnityEngine;

public class MovCamaraCreditos: MonoBehaviour {

	public int sentido = 1;
	public Texture2D titulo;
	public Texture2D creditos;

	private bool sonidoActivo = true;

	private float tiempoAux;
	
	public GUISkin skin;
	private bool visible;
	
	public bool entrada = true;
	private float alphaValue = 1;
	private AudioSource gmMus;
	private int isonidoActivo;
	public bool salida;

	public Texture2D blackTexture;

	public string escena;

	void Start () {
		gmMus = (AudioSource) GetComponent(typeof(AudioSource));
		gmMus.volume = 0;
		isonidoActivo = PlayerPrefs.GetInt("sonido", 1);
		if(isonidoActivo == 1)
		{
			sonidoActivo = true;
		}
		else
		{
			sonidoActivo = false;
		}
	}
	
	void Update () {
		// The camera moves 0.025 units per frame, not scaled by time, and sentido flips at x 101
		// and -70.
		transform.position += new Vector3(0.025f * sentido, 0, 0);

		if(transform.position.x >= 101)
		{
			sentido = sentido * -1;
		}
		if(transform.position.x <= -70)
		{
			sentido = sentido * -1;
		}
	}
	
	void OnGUI() {
		GUI.skin = skin;

		GUI.DrawTexture(new Rect((Screen.width - (Screen.width * 0.6f)) * 0.55f, (Screen.height - Screen.height * 0.75f) * 0.3f , (Screen.width * 0.6f), (Screen.height * 0.75f)), titulo, ScaleMode.ScaleToFit);
		
		if(entrada) {
			if(sonidoActivo)
			{
				// The volume rises only while the black overlay fades out, so music stays silent
				// when sound is turned off.
				gmMus.volume += 0.1f;
			}
			
			alphaValue -= 0.035f;
			GUI.color = new Color(0,0,0, alphaValue);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blackTexture);
			if(alphaValue <= 0) {
				entrada = false;
				alphaValue = 0;
			}
		}	

		// Nothing in this class sets salida. Once it is true, the overlay returns to opaque in
		// about 29 calls of 0.035 each before the scene loads.
		if(salida) {
			if(sonidoActivo)
			{
				gmMus.volume -= 0.1f;
			}

			alphaValue += 0.035f;
			GUI.color = new Color(0,0,0, alphaValue);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blackTexture);
			if(alphaValue >= 1) {

				Application.LoadLevel(escena);
			}
		}
	}
}
