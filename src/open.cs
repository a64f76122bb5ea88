using UnityEngine;
using Facebook;

/// <summary>
/// jugador is exposed for the Inspector; the shown methods do not read it.
/// </summary>
public class open : MonoBehaviour
{

    public Transform jugador;
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
