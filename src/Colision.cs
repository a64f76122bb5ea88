/*
 * Receives trigger-enter events, but its handler does nothing with them.
 */
using UnityEngine;

public class Colision : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
    }


}
