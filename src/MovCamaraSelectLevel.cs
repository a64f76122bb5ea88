/*
 * Drives the level select screen. On Start it opens in-app billing through AndroidPurchases,
 * checks whether item unlock3 was bought, reads the sound setting and per-level star counts from
 * PlayerPrefs, and sums the counts into totalEstrellas. OnGUI picks a GUI skin and shadow offset
 * from the screen width, then draws the star total and title with a black drop shadow. It also
 * runs two black-overlay fades that share alphaValue: a fade-in while entrada is true and, once
 * salida is set from outside, a fade-out that loads the scene named in escena. Billing is stopped
 * when the object is destroyed.
 */
using UnityEngine;

public class MovCamaraSelectLevel : MonoBehaviour {
	
	private AudioSource gmMus;
	/// <summary>
	/// Raw sound preference from PlayerPrefs key sonido, 1 meaning on; only used to set
	/// sonidoActivo.
	/// </summary>
	private int isonidoActivo;
	
	public GameObject boton6;
	public GameObject boton7;
	public GameObject boton8;
	public GameObject boton9;
	public GameObject boton10;
	public GameObject boton11;
	public GameObject boton12;
	public GameObject boton13;
	public GameObject boton14;
	public GameObject boton15;
	public GameObject boton16;
	public GameObject boton17;
	public GameObject boton18;
	public GameObject boton19;
	public GameObject boton20;
	public GameObject botonBuy;
	
	/// <summary>
	/// Per-level star counts loaded from keys Estrellas1 to Estrellas20, defaulting to 0 when a
	/// level has no saved value.
	/// </summary>
	private int estrellas1;
	private int estrellas2;
	private int estrellas3;
	private int estrellas4;
	private int estrellas5;
	private int estrellas6;
	private int estrellas7;
	private int estrellas8;
	private int estrellas9;
	private int estrellas10;
	private int estrellas11;
	private int estrellas12;
	private int estrellas13;
	private int estrellas14;
	private int estrellas15;
	private int estrellas16;
	private int estrellas17;
	private int estrellas18;
	private int estrellas19;
	private int estrellas20;
	/// <summary>
	/// Sum of the twenty star counts, shown against 60 in the top-left corner.
	/// </summary>
	private int totalEstrellas;
	private float tiempoAux;
	private bool visible;
	private bool loading;
	public Texture2D estrella;
	/// <summary>
	/// Set from outside this class to start the exit fade; once alphaValue reaches 1 the scene
	/// named in escena is loaded.
	/// </summary>
	public bool salida;
	public Texture2D blackTexture;
	public string escena;
	private float estrellaw;
	private float estrellah;
	public int sentido=1;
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
	/// <summary>
	/// Side length of the star icon and height of the header labels, 6% of the screen width.
	/// </summary>
	private float tamanyoCuadro;
	/// <summary>
	/// Pixel offset of the black shadow copy behind each white label, chosen per width band in
	/// OnGUI.
	/// </summary>
	private int sombra;
	private bool sonidoActivo=true;
	/// <summary>
	/// True while the opening fade from black runs; cleared once alphaValue drops to 0.
	/// </summary>
	public bool entrada = true;
	/// <summary>
	/// Opacity of the full-screen black overlay, shared by the entry fade (counting down from 1)
	/// and the exit fade (counting up).
	/// </summary>
	private float alphaValue = 1;
	

	
	/// IAP
	public bool unlocked;
	
	void OnDestroy() {
		AndroidPurchases.StopInAppBilling();
	}
	
	/// <summary>
	/// Asks AndroidPurchases to buy item unlock3, the same identifier Start checks to fill
	/// unlocked.
	/// </summary>
	public void comprar() {
		AndroidPurchases.PurchaseItem("unlock3");
	}

	void Start () {
		
		AndroidPurchases.StartInAppBilling();
		
		AndroidPurchases.Load();
		
		
		this.unlocked = AndroidPurchases.HasPurchased("unlock3");

		// Music starts silent; the entry fade in OnGUI raises its volume.
		gmMus = (AudioSource) GetComponent(typeof(AudioSource));
		gmMus.volume =0;
		
		isonidoActivo = PlayerPrefs.GetInt("sonido",1);
		if(isonidoActivo == 1){
			sonidoActivo = true;	
		}
		else{
			sonidoActivo =false;	
		}
		
		tiempoAux = Time.time;
		
		// Level 1 seeds the total directly; each later level is added only if its stored count is
		// not negative. Example: counts 3, 2 and 0 for levels 1 to 3 and nothing saved for the
		// rest give a total of 5.
		estrellas1 = PlayerPrefs.GetInt("Estrellas1",0);
		totalEstrellas = estrellas1;
		estrellas2 = PlayerPrefs.GetInt("Estrellas2",0);
		estrellas3 = PlayerPrefs.GetInt("Estrellas3",0);
		estrellas4 = PlayerPrefs.GetInt("Estrellas4",0);
		estrellas5 = PlayerPrefs.GetInt("Estrellas5",0);
		
		estrellas6 = PlayerPrefs.GetInt("Estrellas6",0);
		estrellas7 = PlayerPrefs.GetInt("Estrellas7",0);
		estrellas8 = PlayerPrefs.GetInt("Estrellas8",0);
		estrellas9 = PlayerPrefs.GetInt("Estrellas9",0);
		estrellas10 = PlayerPrefs.GetInt("Estrellas10",0);
		
		estrellas11 = PlayerPrefs.GetInt("Estrellas11",0);
		estrellas12 = PlayerPrefs.GetInt("Estrellas12",0);
		estrellas13 = PlayerPrefs.GetInt("Estrellas13",0);
		estrellas14 = PlayerPrefs.GetInt("Estrellas14",0);
		estrellas15 = PlayerPrefs.GetInt("Estrellas15",0);
		
		estrellas16 = PlayerPrefs.GetInt("Estrellas16",0);
		estrellas17 = PlayerPrefs.GetInt("Estrellas17",0);
		estrellas18 = PlayerPrefs.GetInt("Estrellas18",0);
		estrellas19 = PlayerPrefs.GetInt("Estrellas19",0);
		estrellas20 = PlayerPrefs.GetInt("Estrellas20",0);
		
		if(estrellas2>=0){
			totalEstrellas = totalEstrellas+estrellas2;	
		}
		if(estrellas3>=0){
			totalEstrellas = totalEstrellas+estrellas3;	
		}
		if(estrellas4>=0){
			totalEstrellas = totalEstrellas+estrellas4;	
		}
		if(estrellas5>=0){
			totalEstrellas = totalEstrellas+estrellas5;	
		}
		if(estrellas6>=0){
			totalEstrellas = totalEstrellas+estrellas6;	
		}
		if(estrellas7>=0){
			totalEstrellas = totalEstrellas+estrellas7;	
		}
		if(estrellas8>=0){
			totalEstrellas = totalEstrellas+estrellas8;	
		}
		if(estrellas9>=0){
			totalEstrellas = totalEstrellas+estrellas9;	
		}
		if(estrellas10>=0){
			totalEstrellas = totalEstrellas+estrellas10;	
		}
		if(estrellas11>=0){
			totalEstrellas = totalEstrellas+estrellas11;	
		}
		if(estrellas12>=0){
			totalEstrellas = totalEstrellas+estrellas12;	
		}
		if(estrellas13>=0){
			totalEstrellas = totalEstrellas+estrellas13;	
		}
		if(estrellas14>=0){
			totalEstrellas = totalEstrellas+estrellas14;	
		}
		if(estrellas15>=0){
			totalEstrellas = totalEstrellas+estrellas15;	
		}
		if(estrellas16>=0){
			totalEstrellas = totalEstrellas+estrellas16;	
		}
		if(estrellas17>=0){
			totalEstrellas = totalEstrellas+estrellas17;	
		}
		if(estrellas18>=0){
			totalEstrellas = totalEstrellas+estrellas18;	
		}
		if(estrellas19>=0){
			totalEstrellas = totalEstrellas+estrellas19;	
		}
		if(estrellas20>=0){
			totalEstrellas = totalEstrellas+estrellas20;	
		}



		estrellaw =  Screen.currentResolution.width*0.05f;
		estrellah =  estrellaw;
	
		}
	
	
	/// <summary>
	/// Reverses sentido when x reaches 101 or -76; this script itself never moves the object.
	/// </summary>
	void Update () {
		if(this.gameObject.transform.position.x>=101){
			sentido = sentido * -1;	
		}
		if(this.gameObject.transform.position.x<=-76){
			sentido = sentido * -1;	
		}
		
		
	
	
	}
	

	
	/// <summary>
	/// Runs for every GUI event, so the fades and volume ramps below step once per call rather than
	/// once per frame.
	/// </summary>
	void OnGUI(){
		myResolutionX =Screen.width;
		myResolutionY =Screen.height;
		tamanyoCuadro = myResolutionX*.06f;
		
		// Widths under 500 share gui250 and every width of 1250 or more uses gui1250. Example: 800
		// px wide gives gui750, sombra 3 and tamanyoCuadro 48.
		if(myResolutionX<250){
			GUI.skin = gui250;	
			sombra = 1;

		}
		else if(myResolutionX>=250 && myResolutionX<500){
			GUI.skin = gui250;	
			sombra = 2;
		}
		else if(myResolutionX>=500 && myResolutionX<750){
			GUI.skin = gui500;	
			sombra = 3;

		}
		else if(myResolutionX>=750 && myResolutionX<1000){
			GUI.skin = gui750;	
			sombra = 3;
		}
		else if(myResolutionX>=1000 && myResolutionX<1250){
			GUI.skin = gui1000;	
			sombra = 4;
		}
		else if(myResolutionX>=1250 && myResolutionX<1500){
			GUI.skin = gui1250;	
			sombra = 4;
		}
		else if(myResolutionX>=1500 && myResolutionX<1750){
			GUI.skin = gui1250;	
			sombra = 4;
		}
		else if(myResolutionX>=1750 && myResolutionX<2000){
			GUI.skin = gui1250;
			sombra = 4;	
		}
		else {
			GUI.skin = gui1250;	
			sombra = 4;
		}
		
		// Star icon in the top-left corner, with the total drawn just to its right.
		GUI.DrawTexture(new Rect(0,0,tamanyoCuadro,tamanyoCuadro),estrella);
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
		// Each label is drawn twice: black shifted by sombra first, then white at the base
		// position on top of it as a drop shadow.
		GUI.color =  new Color(0, 0, 0);
		GUI.Label(new Rect(tamanyoCuadro+sombra,2+sombra, Screen.width, tamanyoCuadro), totalEstrellas + "/60");
		GUI.color =  new Color(255, 255, 255);
		GUI.Label(new Rect(tamanyoCuadro,2, Screen.width, tamanyoCuadro), totalEstrellas + "/60");
		
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.color =  new Color(0, 0, 0);
		GUI.Label(new Rect(10+sombra,2+sombra, Screen.width, tamanyoCuadro), "LEVEL SELECT");
		GUI.color =  new Color(255, 255, 255);
		GUI.Label(new Rect(10,2, Screen.width, tamanyoCuadro), "LEVEL SELECT");   	

    // Each call lowers overlay opacity by 0.035 and raises music by 0.1 when sound is on, so the
    // black lifts after 29 calls (1 - 29 × 0.035 is below 0), when alpha is pinned to 0.
    if(entrada){
            if (sonidoActivo==true) {
                gmMus.volume +=.1f;
            }
			this.alphaValue -= 0.035f;
			GUI.color = new Color (0, 0, 0, this.alphaValue);
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackTexture);
		
			if (this.alphaValue <= 0) {
				entrada = false;
				this.alphaValue = 0;
			}
		}


			// Opacity climbs by 0.035 per call from wherever the entry fade left it, and music
			// drops by 0.1 when sound is on; starting from 0 it reaches 1 after 29 calls and
			// escena is loaded.
			if (salida) {
            if (sonidoActivo==true) {
                gmMus.volume -= .1f;
            }
				this.alphaValue += 0.035f;
				GUI.color = new Color (0, 0, 0, this.alphaValue);
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackTexture);
			
				if (this.alphaValue >= 1) {
					Application.LoadLevel (escena);
				}
			}

		
	}
	
	
}
