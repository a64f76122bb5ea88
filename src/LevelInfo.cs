/*
 * Shows a loading card for the level stored in PlayerPrefs and lists the three star goals while
 * the card fades in. Once the card is fully visible, it loads that level's scene. Layout comes
 * from screen-width bands: each band sets the skin, the row positions and a label offset. These
 * are rebuilt on every OnGUI call, so a change of screen size is followed.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour {

	public Texture2D cuadro;
	public Texture2D cuadrogris;

	public float alphaValue;
	
	public bool entrada = true;
	public bool salida;

	public GUISkin gui250;
	public GUISkin gui500;
	public GUISkin gui750;
	public GUISkin gui1000;
	public GUISkin gui1250;
	public GUISkin gui1500;
	public GUISkin gui1750;
	public GUISkin gui2000;

	public int tiempo;

	private float tamanyoCuadro;
	private int posCuadro1;

	private int posY1;
	private int posY2;
	private int posY3;
	private int desp;
	private int inicioy;

	private int nivelActual;
	private int anchuraLetras;
	private float myResolutionX;
	private float myResolutionY;

	void Start () {
		
		tiempo = PlayerPrefs.GetInt("Time", 0);
		nivelActual = PlayerPrefs.GetInt("NivelActual", 1);
		Debug.Log("Info " + nivelActual);

		// This and the values set below are overwritten on every OnGUI call.
		anchuraLetras = Screen.height / 7;

		myResolutionX = Screen.width;
		myResolutionY = Screen.height;

		tamanyoCuadro = myResolutionX * 0.03f;
		posCuadro1 = (Screen.width - (int)tamanyoCuadro) / 2;
	}
	
	void Update () {
		
	}
	
	void OnGUI() {

		anchuraLetras = Screen.height / 7;
		myResolutionX = Screen.width;
		myResolutionY = Screen.height;
		
		tamanyoCuadro = myResolutionX * 0.03f;
		
		posCuadro1 = (Screen.width - (int)tamanyoCuadro) / 2;

		// Every band starts its rows at 10% of the height. For an 800 x 480 screen, inicioy is 48,
		// the rows land at 143, 213 and 283, and labels shift down by 13. All widths from 1250 up
		// share one layout.
		if (myResolutionX < 250 ) {
			inicioy = (int)(myResolutionY * 0.1f);
			GUI.skin = gui250;
			posY1 = 10 + inicioy;
			posY2 = 60 + inicioy;
			posY3 = 110 + inicioy;
			desp = 0;
		}else if (myResolutionX >= 250 && myResolutionX < 500 ) {
			inicioy = (int)(myResolutionY * 0.1f);
			GUI.skin = gui250;
			posY1 = 65 + inicioy;
			posY2 = 105 + inicioy;
			posY3 = 145 + inicioy;
			desp = -8;
		}else if (myResolutionX >= 500 && myResolutionX < 750 ) {
			inicioy = (int)(myResolutionY * 0.1f);
			GUI.skin = gui500;
			posY1 = 75 + inicioy;
			posY2 = 125 + inicioy;
			posY3 = 175 + inicioy;
			desp = 0;
		}else if (myResolutionX >= 750 && myResolutionX < 1000 ) {
			inicioy = (int)(myResolutionY * 0.1f);
			GUI.skin = gui750;
			posY1 = 95 + inicioy;
			posY2 = 165 + inicioy;
			posY3 = 235 + inicioy;
			desp = 13;
		}else if (myResolutionX >= 1000 && myResolutionX < 1250 ) {
			inicioy = (int)(myResolutionY * 0.1f);
			GUI.skin = gui1000;
			posY1 = 115 + inicioy;
			posY2 = 205 + inicioy;
			posY3 = 295 + inicioy;
			desp = 27;
		}else if (myResolutionX >= 1250 && myResolutionX < 1500 ) {
			inicioy = (int)(myResolutionY * 0.1f);
			GUI.skin = gui1250;
			posY1 = 135 + inicioy;
			posY2 = 255 + inicioy;
			posY3 = 375 + inicioy;
			desp = 43;
		}else if (myResolutionX >= 1500 && myResolutionX < 1750 ) {
			inicioy = (int)(myResolutionY * 0.1f);
			GUI.skin = gui1250;
			posY1 = 135 + inicioy;
			posY2 = 255 + inicioy;
			posY3 = 375 + inicioy;
			desp = 43;
		}else if (myResolutionX >= 1750 && myResolutionX < 2000 ) {
			inicioy = (int)(myResolutionY * 0.1f);
			GUI.skin = gui1250;
			posY1 = 135 + inicioy;
			posY2 = 255 + inicioy;
			posY3 = 375 + inicioy;
			desp = 43;
		}else if (myResolutionX >= 2000 ) {
			inicioy = (int)(myResolutionY * 0.1f);
			GUI.skin = gui1250;
			posY1 = 135 + inicioy;
			posY2 = 255 + inicioy;
			posY3 = 375 + inicioy;
			desp = 43;
		}
		
		if(entrada) {
			// The fade-in adds 0.01 per OnGUI call, so about 100 calls pass before the scene
			// switch.
			alphaValue += 0.01f;
			if (alphaValue >= 1) {
				entrada = false;
				alphaValue = 1;
				salida = true;
				// Levels 1 to 20 map to scenes named Nivel plus the number, so the default level 1
				// opens Nivel1; any other value goes to SelectLevel2.
				if(nivelActual >= 1 && nivelActual <= 20)
				{
					Application.LoadLevel("Nivel" + nivelActual);
				}
				else
				{
					Application.LoadLevel("SelectLevel2");
				}
			}
		}

		GUI.color = new Color(255, 255, 255, alphaValue);
		GUI.Label(new Rect(0, inicioy, Screen.width, 75), "LEVEL " + nivelActual);

		// Stars are drawn tamanyoCuadro wide (3% of the width) around posCuadro1. The two-star and
		// three-star rows spread by half and whole widths of the cuadro texture, not by the drawn
		// size, so their spacing follows the texture's pixel size.
		GUI.DrawTexture(new Rect(posCuadro1, posY1, tamanyoCuadro, tamanyoCuadro), cuadro);
		GUI.Label(new Rect(0, posY1 + desp, Screen.width, 75), "COMPLETE LEVEL");

		GUI.DrawTexture(new Rect(posCuadro1 - (cuadro.width/2), posY2, tamanyoCuadro, tamanyoCuadro), cuadro);
		GUI.DrawTexture(new Rect(posCuadro1 + (cuadro.width/2), posY2, tamanyoCuadro, tamanyoCuadro), cuadro);
		GUI.Label(new Rect(0, posY2 + desp, Screen.width, 75), "TIME LEFT GREATER THAN 5 SECONDS");

		GUI.DrawTexture(new Rect(posCuadro1, posY3, tamanyoCuadro, tamanyoCuadro), cuadro);
		GUI.DrawTexture(new Rect(posCuadro1- cuadro.width, posY3, tamanyoCuadro, tamanyoCuadro), cuadro);
		GUI.DrawTexture(new Rect(posCuadro1+ cuadro.width, posY3, tamanyoCuadro, tamanyoCuadro), cuadro);
		GUI.Label(new Rect(0, posY3 + desp, Screen.width, 75), "TIME LEFT GREATER THAN 10 SECONDS");

		// The loading line uses opaque grey set after the fading colour, so alphaValue does not
		// affect it; it sits at 80% of the height.
		GUI.color = Color.gray;
		GUI.Label(new Rect(0, Screen.height - Screen.height * 0.2f, Screen.width, 75), "LOADING, PLEASE WAIT...");
	}
}
