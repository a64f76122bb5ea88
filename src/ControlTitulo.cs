using UnityEngine;

public class ControlTitulo : MonoBehaviour 
{	
	public float alphaValue; //declaramos las variables publicas
	public bool entrada=true;
	public bool salida=false;
	public Texture2D fondo;
	
	void Start () 
	{	
	
	}
	
	void Update () //en el Update se mira, en caso de pulsar un botón, que entre:
	{
		
			// Desktop and editor start on the Jump button, Android and iPhone on any touch.
			// "Nivel1" must be in the build settings.
			if((Application.platform!=RuntimePlatform.Android)&&(Application.platform!=RuntimePlatform.IPhonePlayer))
			{
				if(Input.GetButtonDown("Jump"))
				{
						Application.LoadLevel("Nivel1");
				}
			}
			else if (Input.touchCount > 0)
			{
				Application.LoadLevel("Nivel1");	
			}	
	}
	
	void OnGUI()
	{
	}
	
}
