/*
 * Runs the screen for buying all levels through the AndroidPurchases billing wrapper. Start opens
 * billing, loads it and asks whether unlock3 was bought. That answer decides whether the buy
 * button object is shown and whether OnGUI adds the already-bought notice. OnDestroy closes
 * billing. OnGUI also runs a fade-in and fade-out with music and loads escena at the end.
 */
using UnityEngine;

public class MovCamaraPurchase: MonoBehaviour {

	public int sentido = 1;

	/// <summary>
	/// Requests the unlock3 item. unlocked is set only in Start, so the already-bought notice
	/// appears only after this screen starts again.
	/// </summary>
	public void comprar()
	{
		AndroidPurchases.PurchaseItem ("unlock3");
		Debug.Log("comprando");
	}
	
	private bool sonidoActivo = true;
	private AudioSource gmMus;
	private int isonidoActivo;
	
	public GameObject botonBuy;
	private bool visible;
	private bool loading = false;

	public Texture2D estrella;

	public bool salida;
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
	private float tamanyoCuadro;
	private int sombra;
	private float estrellaw;
	private float estrellah;
	void OnDestroy()
	{
		AndroidPurchases.StopInAppBilling ();
	}

	public Texture2D blackTexture;
	public string escena;
	void Start () {
		AndroidPurchases.StartInAppBilling ();
		AndroidPurchases.Load();
		unlocked = AndroidPurchases.HasPurchased("unlock3");
		
		if(!unlocked)
		{
			botonBuy.active = true;
		}
		else
		{
			botonBuy.active = false;
		}
		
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
	
	/// <summary>
	/// Only reverses sentido at x 101 and -76; nothing in this class moves the transform.
	/// </summary>
	void Update () {
		if(transform.position.x >= 101)
		{
			sentido = sentido * -1;
		}
		if(transform.position.x <= -76)
		{
			sentido = sentido * -1;
		}
	}
	
	private bool unlocked;
	public bool entrada = true;
	private float alphaValue = 1;
	void OnGUI()
	{
		myResolutionX = Screen.width;
		myResolutionY = Screen.height;

		tamanyoCuadro = myResolutionX * 0.06f;


		// Width bands pick the skin and sombra, the shadow offset in pixels: 1 below 250 px, 2 up
		// to 499, 3 up to 999 and 4 from 1000 up.
		if (myResolutionX < 250 ) {
			GUI.skin = gui250;
			sombra = 1;
		}else if (myResolutionX >= 250 && myResolutionX < 500 ) {
			GUI.skin = gui250;
			sombra = 2;
		}else if (myResolutionX >= 500 && myResolutionX < 750 ) {
			GUI.skin = gui500;
			sombra = 3;
		}else if (myResolutionX >= 750 && myResolutionX < 1000 ) {
			GUI.skin = gui750;
			sombra = 3;
		}else if (myResolutionX >= 1000 && myResolutionX < 1250 ) {
			GUI.skin = gui1000;
			sombra = 4;
		}else if (myResolutionX >= 1250 && myResolutionX < 1500 ) {
			GUI.skin = gui1250;
			sombra = 4;
		}else if (myResolutionX >= 1500 && myResolutionX < 1750 ) {
			GUI.skin = gui1250;
			sombra = 4;
		}else if (myResolutionX >= 1750 && myResolutionX < 2000 ) {
			GUI.skin = gui1250;
			sombra = 4;
		}else if (myResolutionX >= 2000 ) {
			GUI.skin = gui1250;
			sombra = 4;
		}

		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		GUI.color = new Color(0, 0, 0);
		// The black copy is offset by sombra on both axes under the main one. Label height is 6%
		// of the width, so 48 px on an 800 px screen.
		GUI.Label(new Rect(10 + sombra, 2 + sombra,Screen.width, tamanyoCuadro), "BUY ALL LEVELS");
		GUI.color = new Color(255, 255, 255);
		GUI.Label(new Rect(10, 2,Screen.width, tamanyoCuadro), "BUY ALL LEVELS");

		if(unlocked)
		{
			GUI.color = new Color(0, 0, 0);
			GUI.Label(new Rect(10 + sombra, Screen.height * 0.2f + sombra, Screen.width, tamanyoCuadro), "YOU HAVE ALREADY BOUGHT THIS ITEM");
			GUI.color = new Color(255, 255, 255);
			GUI.Label(new Rect(10, Screen.height * 0.2f, Screen.width, tamanyoCuadro), "YOU HAVE ALREADY BOUGHT THIS ITEM");
		}

		// The fade-in removes 0.035 alpha per call, about 29 calls from 1 to 0. Volume rises 0.1
		// per call only when the sonido preference is 1.
		if(entrada) {
			if(sonidoActivo)
			{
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
