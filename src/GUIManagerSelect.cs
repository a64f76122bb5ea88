/*
 * Draws a heads-up layer with a star counter, a level-select title and, once the level is
 * complete, a full-screen fade to black. Update counts a timer down from 99, one step per second.
 * Start caches the Boton component found on the object named Botones. nivel_completo later
 * switches OnGUI into the fade, which hides those buttons through that cached reference.
 */
using UnityEngine;

public class GUIManagerSelect : MonoBehaviour {
	
	public GUISkin guiSkin;
	[HideInInspector] private Boton botones;

	public Texture2D blackTexture;
	private float alphaValue = 0f;

	private Transform jugador;

	private int anchuraCuadro;
	private int alturaCuadro;

	float w = 0.5f;
	float h = 0.1f;

	private int tiempo = 99;
	private float tiempoAux;
	private float tiempoAux2;

	private Rect rect;

	public string mensaje;

	public bool mostrar_mensaje;
	private float alfaMensaje;

	private bool completo = false;

	public Texture2D estrella;
	public Texture2D estrellaGris;

	public bool estoyEnNivel;
	public int nivel;
	public int estrellasNivel1;

	void Start () {
		botones = GameObject.Find("Botones").GetComponent<Boton>();
		anchuraCuadro = Screen.width / 32;
		alturaCuadro = Screen.height / 16;
		tiempoAux = Time.time;
		mostrar_mensaje = false;
		alfaMensaje = 2;
	}
	
	public void ver_mensaje() {
		mostrar_mensaje = true;
		alfaMensaje = 2;
	}

	public void nivel_completo() {
		completo = true;
		alphaValue = 0;
	}
	
	/// <summary>
	/// Counts whole seconds against tiempoAux: once 1 s has passed, the reference moves to now and
	/// tiempo drops by one, so 99 reaches 0 after about 99 s.
	/// </summary>
	void Update () {
		tiempoAux2 = Time.time - tiempoAux;
		if(Time.time - tiempoAux >= 1.0f) {
			tiempoAux = Time.time;
			tiempo--;
		}
	}
	
	void OnGUI() {
		GUI.skin = guiSkin;
		GUILayout.Space(5);

		GUI.DrawTexture(new Rect (0, 0,estrella.width, estrella.height), estrella);
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;

		// Each label is drawn twice, a black copy shifted right and down and then the main copy on
		// top, giving a drop shadow.
		GUI.color = new Color(0, 0, 0);
		GUI.Label(new Rect(estrella.width + 4, 7,Screen.width, estrella.height), "0/60");
		GUI.color = new Color(255, 255, 255);
		GUI.Label(new Rect(estrella.width, 2,Screen.width, estrella.height), "0/60");

		if (estoyEnNivel && nivel == 1) {
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;

			GUI.color = new Color(0, 0, 0);
			GUI.Label (new Rect(5, 7,Screen.width, estrella.height), "LEVEL SELECT");
			GUI.color = new Color(255, 255, 255);
			GUI.Label (new Rect(0, 2,Screen.width, estrella.height), "LEVEL SELECT");

			if (estrellasNivel1 == 0) {
				// The grey stars share a row at height*2/3 + 10, around a centred middle star with
				// quarter-width gaps; for an 800 px screen and a 64 px texture, x is 288, 368 and
				// 448 and y is 52.
				GUI.DrawTexture(new Rect((Screen.width - estrellaGris.width) / 2 - estrellaGris.width - estrellaGris.width / 4,estrellaGris.height * 2 / 3 + 10, estrellaGris.width, estrellaGris.height), estrellaGris);
				GUI.DrawTexture(new Rect((Screen.width - estrellaGris.width) / 2,estrellaGris.height * 2 / 3 + 10, estrellaGris.width, estrellaGris.height), estrellaGris);
				GUI.DrawTexture(new Rect((Screen.width - estrellaGris.width) / 2 + estrellaGris.width + estrellaGris.width / 4,estrellaGris.height * 2 / 3 + 10, estrellaGris.width, estrellaGris.height), estrellaGris);
			}
		}

		if(completo) {
			botones.bDibujar = false;
			// Alpha rises 0.005 per OnGUI call, so about 200 calls pass before the overlay is
			// opaque; nivel_completo restarts it from 0.
			alphaValue += 0.005f;
			GUI.color = new Color(0, 0, 0, alphaValue);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), blackTexture);
			if(alphaValue > 1f) {
			}
		}
	}
}
