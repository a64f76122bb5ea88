/*
 * Shows a full-screen "LEVEL FAILED" label that fades in and out, then loads the "selectLevel2"
 * scene. Each OnGUI call picks a GUISkin by screen width, then moves the fade kept in alphaValue,
 * entrada and salida.
 */
using UnityEngine;

public class Controles : MonoBehaviour {
	
	public Texture2D fondo;
	public float alphaValue = 0f;
	public bool entrada = true;
	public bool salida = false;
	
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
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI()
	{
		myResolutionX = Screen.width;
		myResolutionY = Screen.height;
		
		// Widths under 500 use gui250, and every width from 1250 up uses gui1250.
		if(myResolutionX < 250f)
		{
			GUI.skin = gui250;
		}
		else if(myResolutionX >= 250f && myResolutionX < 500f)
		{
			GUI.skin = gui250;
		}
		else if(myResolutionX >= 500f && myResolutionX < 750f)
		{
			GUI.skin = gui500;
		}
		else if(myResolutionX >= 750f && myResolutionX < 1000f)
		{
			GUI.skin = gui750;
		}
		else if(myResolutionX >= 1000f && myResolutionX < 1250f)
		{
			GUI.skin = gui1000;
		}
		else if(myResolutionX >= 1250f && myResolutionX < 1500f)
		{
			GUI.skin = gui1250;
		}
		else if(myResolutionX >= 1500f && myResolutionX < 1750f)
		{
			GUI.skin = gui1250;
		}
		else if(myResolutionX >= 1750f && myResolutionX < 2000f)
		{
			GUI.skin = gui1250;
		}
		else
		{
			GUI.skin = gui1250;
		}
		
		if(entrada)
		{
	  
			// The step is per OnGUI call, not per frame; from 0, about 167 calls pass 5.
			alphaValue += .03f;
			if(alphaValue >= 5f)
			{
				entrada = false;
				salida = true;
				// Resets to 1 so the fade-out starts fully opaque and takes about 34 calls to
				// reach 0.
				alphaValue = 1f;
			}
		}
		
		else if(salida)
		{
			alphaValue -= .03f;
			
			if(alphaValue <= 0f)
			{
		 		Application.LoadLevel("selectLevel2");
			}
		}
		
		GUI.color = new Color(255,255,255,alphaValue);
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "LEVEL FAILED");

	}
}
