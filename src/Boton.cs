/*
 * Draws the translucent on-screen touch controls with immediate-mode GUI on every OnGUI pass. All
 * sizes come from anchura, one eighth of the screen width, which is set once in Start. Other code
 * can hide the whole overlay through bDibujar, or hide single buttons through bIzquierda, bDerecha
 * and bSalto. An optional mask covers the top-left quarter of the screen. The pause, restart and
 * exit icons are drawn at half size whenever the overlay is shown.
 */
using UnityEngine;

//este código se utiliza para las imagenes de los botones del HUD en android
//se encarga de mostrarlos y ocultarlos en determinados momentos

public class Boton : MonoBehaviour
{
	public Texture2D botonIzquierda;
	public Texture2D botonDerecha;
	public Texture2D botonSalto;
	public Texture2D botonAtaque;
	public Texture2D botonPausa;
	public Texture2D botonRestart;
	public Texture2D botonExit;
	public Texture2D mascara;
	public bool bDibujar=true;
	public bool bIzquierda=true;
	public bool bDerecha=true;
	public bool bSalto=true;
	/// <summary>
	/// Side in pixels of the large square buttons; computed only in Start, so a later resolution
	/// change keeps the old size.
	/// </summary>
	int anchura;
	int altura;
	public Color textureColor;
	public bool bMascara;
	
	void OnGUI()
	{
		if (bDibujar)
		{
			if(bMascara)
			{
				GUI.color=new Color(255.0f,255.0f,255.0f,0.75f);
				GUI.DrawTexture(new Rect(0,0,Screen.width/2, Screen.height/2), mascara, ScaleMode.StretchToFill, false);
			}
			// The mask is drawn before this line so it keeps alpha 0.75; every button drawn after
			// it uses alpha 0.25.
			GUI.color=new Color(255.0f,255.0f,255.0f,0.25f);
			// Jump sits at bottom-right with a 10px margin; on an 800x480 screen anchura is 100,
			// so the rect is (690, 370, 100, 100).
			if(bSalto)
				GUI.DrawTexture(new Rect( Screen.width-anchura-10, Screen.height-anchura-10, anchura, anchura), botonSalto, ScaleMode.StretchToFill, false);
			if(bIzquierda)
				GUI.DrawTexture(new Rect( 10, Screen.height-anchura-10, anchura, anchura), botonIzquierda, ScaleMode.StretchToFill, false);//para los de izaquierda
			// Starting at anchura+20 leaves a 10px gap after the left button, which spans 10 to
			// anchura+10.
			if(bDerecha)
				GUI.DrawTexture(new Rect( anchura+20, Screen.height-anchura-10, anchura, anchura), botonDerecha, ScaleMode.StretchToFill, false);

			GUI.DrawTexture(new Rect(10,10,anchura/2,anchura/2), botonPausa, ScaleMode.StretchToFill, false);
			// x = width/2 - anchura/4 centres a button that is anchura/2 wide.
			GUI.DrawTexture(new Rect(Screen.width/2-anchura/4,Screen.height-anchura/2-10,anchura/2,anchura/2), botonRestart, ScaleMode.StretchToFill, false);
			GUI.DrawTexture(new Rect(Screen.width-anchura/2-10,10,anchura/2,anchura/2), botonExit, ScaleMode.StretchToFill, false);
		}
	}

	void Start () 
	{
		anchura=Screen.width/8;
		altura=Screen.height/8;

	
	}
	
	void Update ()
	{
	}
}
