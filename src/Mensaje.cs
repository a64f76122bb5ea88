/*
 * Shows this object's message for its set duration via the Main Camera's GUIManager, once only,
 * when a Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class Mensaje : MonoBehaviour
{
	private GUIManager guimanager;
	public string mensaje;
	public float duracion;
	public bool firstTime = true;

	void Start()
	{
		// Any Inspector value is overridden here, so the message always shows on the first entry.
		firstTime = true;
	}

	void Update()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") 
		{
			if (firstTime)
			{
				guimanager = GameObject.Find ("Main Camera").GetComponent<GUIManager> ();
				guimanager.ver_mensaje (mensaje, duracion);
				// Later entries by the player show nothing.
				firstTime = false;
			}
		}
	}
}
