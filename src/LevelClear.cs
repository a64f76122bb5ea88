/*
 * Shows the level-clear screen. Start reads the remaining time and the current level from
 * PlayerPrefs and unlocks the next level. OnGUI fades the text and one to three stars in and then
 * out. When the fade-out ends, it saves the star count for the level if it beats the stored one,
 * then loads the level-select scene. The star count is recomputed on every OnGUI call from tiempo,
 * so the saved value is the one from the last call.
 */
using UnityEngine;

public class LevelClear : MonoBehaviour {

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
	
	private float myResolutionX;
	private float myResolutionY;

	public int tiempo;
	public int nivelActual;
	public int nivelSiguiente;
	public int lockedSiguiente;

	private int estrellas;
	private int estrellasGuardadas;

	private float tamanyoCuadro;
	private float posCuadro1;

	
	void Start () {
		tiempo = PlayerPrefs.GetInt("Time", 0);
		nivelActual = PlayerPrefs.GetInt("NivelActual", 1);
		nivelSiguiente = nivelActual + 1;
		
		// A Locked key of 0, which is also the default when the key is absent, is raised to 1 for
		// the next level, so reaching this screen opens it; any other stored value is left as it
		// is.
		lockedSiguiente = PlayerPrefs.GetInt("Locked" + nivelSiguiente, 0);
		
		tamanyoCuadro = Screen.width * 0.06f;
		posCuadro1 = (Screen.width - tamanyoCuadro) / 2;

		if(lockedSiguiente == 0)
		{
			PlayerPrefs.SetInt("Locked" + nivelSiguiente, 1);
		}
	}

	void Update () {
	
	}
	
	void OnGUI() {
		
		myResolutionX = Screen.width;
		myResolutionY = Screen.height;


		// The skin is chosen by screen width in 250 px bands. Widths below 500 share gui250 and
		// 1250 or more all use gui1250, so an 800 px screen gets gui750.
		if (myResolutionX < 250 ) {
			GUI.skin = gui250;
		}else if (myResolutionX >= 250 && myResolutionX < 500 ) {
			GUI.skin = gui250;
		}else if (myResolutionX >= 500 && myResolutionX < 750 ) {
			GUI.skin = gui500;
		}else if (myResolutionX >= 750 && myResolutionX < 1000 ) {
			GUI.skin = gui750;
		}else if (myResolutionX >= 1000 && myResolutionX < 1250 ) {
			GUI.skin = gui1000;
		}else if (myResolutionX >= 1250 && myResolutionX < 1500 ) {
			GUI.skin = gui1250;
		}else if (myResolutionX >= 1500 && myResolutionX < 1750 ) {
			GUI.skin = gui1250;
		}else if (myResolutionX >= 1750 && myResolutionX < 2000 ) {
			GUI.skin = gui1250;
		}else if (myResolutionX >= 2000 ) {
			GUI.skin = gui1250;
		}
		
		if(entrada) {
			// Alpha counts past 1 up to 5 at 0.03 per OnGUI call, about 167 calls, before the
			// fade-out starts. It then restarts at 1 and falls to 0 in about 34 calls.
			alphaValue += 0.03f;
			if (alphaValue >= 5) {
				entrada = false;
				alphaValue = 1;
				salida = true;
			}
		} else if(salida) {
			alphaValue -= 0.03f;
			if(alphaValue <= 0) {
				estrellasGuardadas = PlayerPrefs.GetInt("Estrellas" + nivelActual, 0);
				// Only a better result is written, so replaying with fewer stars never lowers the
				// saved count.
				if(estrellas > estrellasGuardadas)
				{
					PlayerPrefs.SetInt("Estrellas" + nivelActual, estrellas);
				}
				Application.LoadLevel("SelectLevel2");
			}
		}

		// Sizes are recomputed each call, replacing the Start values. Each star is 4% of the
		// width, and the three sit a quarter of a star apart around the centre.
		tamanyoCuadro = Screen.width * 0.04f;
		posCuadro1 = (Screen.width - tamanyoCuadro) / 2;

		GUI.color = new Color(255, 255, 255, alphaValue);

		GUI.Label(new Rect(0, Screen.height * 0.35f, Screen.width, 75), "LEVEL " + nivelActual + " CLEAR!");

		// A negative time is shown as 0 and scores like 0: one star for completing.
		if(tiempo >= 0)
		{
			GUI.Label(new Rect(0, Screen.height * 0.45f, Screen.width, 75), "TIME LEFT " + tiempo + " SECONDS");
		}
		else
		{
			GUI.Label (new Rect(0, Screen.height * 0.45f, Screen.width, 75), "TIME LEFT 0 SECONDS");
		}

		// Reset on each call so the count saved at the end matches the stars drawn on the last
		// frame. Bands: below 5 s gives 1 star, 5-9 s gives 2, 10 s or more gives 3.
		estrellas = 0;

		if(tiempo < 5)
		{
			GUI.DrawTexture(new Rect(posCuadro1 - tamanyoCuadro - (tamanyoCuadro / 4), Screen.height * 0.65f, tamanyoCuadro, tamanyoCuadro), cuadro);
			GUI.DrawTexture(new Rect(posCuadro1, Screen.height * 0.65f, tamanyoCuadro,  tamanyoCuadro), cuadrogris);
			GUI.DrawTexture(new Rect(posCuadro1 + tamanyoCuadro + (tamanyoCuadro / 4), Screen.height * 0.65f, tamanyoCuadro, tamanyoCuadro), cuadrogris);
			
			estrellas = 1;
		}
		else if(tiempo >= 5 && tiempo < 10)
		{
			GUI.DrawTexture(new Rect(posCuadro1 - tamanyoCuadro - (tamanyoCuadro / 4), Screen.height * 0.65f, tamanyoCuadro, tamanyoCuadro), cuadro);
			GUI.DrawTexture(new Rect(posCuadro1, Screen.height * 0.65f, tamanyoCuadro, tamanyoCuadro), cuadro);
			GUI.DrawTexture(new Rect(posCuadro1 + tamanyoCuadro + (tamanyoCuadro / 4), Screen.height * 0.65f, tamanyoCuadro, tamanyoCuadro), cuadrogris);
			
			estrellas = 2;
		}
		else if(tiempo >= 10)
		{
			GUI.DrawTexture(new Rect(posCuadro1 - tamanyoCuadro - (tamanyoCuadro / 4), Screen.height * 0.65f, tamanyoCuadro, tamanyoCuadro), cuadro);
			GUI.DrawTexture(new Rect(posCuadro1, Screen.height * 0.65f, tamanyoCuadro, tamanyoCuadro), cuadro);
			GUI.DrawTexture(new Rect(posCuadro1 + tamanyoCuadro + (tamanyoCuadro / 4), Screen.height * 0.65f, tamanyoCuadro, tamanyoCuadro), cuadro);
			estrellas = 3;
		}
	}
}
