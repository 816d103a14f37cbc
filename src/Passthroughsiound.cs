/*
 * Plays this object's AudioSource while an object tagged Player is inside its trigger and stops it
 * when that object leaves, so each entry starts the clip again.
 */
using UnityEngine;

public class Passthroughsiound : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            gameObject.GetComponent<AudioSource>().Play();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            gameObject.GetComponent<AudioSource>().Stop();
        }
    }

}
