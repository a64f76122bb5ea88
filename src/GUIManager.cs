using UnityEngine;

/// <summary>
/// In-level GUI on "Main Camera": pauses the game, asks before a restart or an exit, carries them out
/// (reinicio, salida) and shows timed messages at posicion_mensaje of the screen height.
/// </summary>
public class GUIManager : MonoBehaviour {

	public bool pause;
	public bool reset;
	public bool exit;
	public bool reinicio;
	public bool salida;
	public float posicion_mensaje = 0.5f;

	private string mensaje;
	private float finMensaje;

	void Update () {
		if(reinicio)
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
		if(salida)
		{
			Application.LoadLevel("SelectLevel2");
		}
	}

	public void pause_game() {
		pause = true;
		Time.timeScale = 0;
	}

	public void unpause_game() {
		pause = false;
		Time.timeScale = 1;
	}

	public void pregunta_reset() {
		reset = true;
		pause_game();
	}

	public void unpregunta_reset() {
		reset = false;
		unpause_game();
	}

	public void pregunta_exit() {
		exit = true;
		pause_game();
	}

	public void unpregunta_exit() {
		exit = false;
		unpause_game();
	}

	// Shows texto for duracion seconds of game time.
	public void ver_mensaje(string texto, float duracion) {
		mensaje = texto;
		finMensaje = Time.time + duracion;
	}

	void OnGUI() {
		if(Time.time < finMensaje)
		{
			GUI.Label(new Rect(0, Screen.height * posicion_mensaje, Screen.width, 75), mensaje);
		}

		if(reset)
		{
			GUI.Label(new Rect(0, Screen.height * 0.4f, Screen.width, 75), "RESTART LEVEL?");
		}
		else if(exit)
		{
			GUI.Label(new Rect(0, Screen.height * 0.4f, Screen.width, 75), "EXIT LEVEL?");
		}
		else if(pause)
		{
			GUI.Label(new Rect(0, Screen.height * 0.4f, Screen.width, 75), "PAUSED");
		}
	}
}
