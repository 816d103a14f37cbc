/*
 * When the player enters, waits 0.7 s and disables the trigger against further entries, then after
 * 1.5 s more shows the footprints and enables the AudioSource fetched in Start.
 */
using UnityEngine;
using System.Collections;

public class MomTask1 : MonoBehaviour {
	public GameObject Footpair;
	public GameObject Itemtohide, Itemtoshow;
    AudioSource AudioSource;
	void Start () {
		AudioSource = GetComponent<AudioSource> ();
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("Player"))
		{
			StartCoroutine ("delayedBoxOff");
		}
	}

	IEnumerator delayedBoxOff()
	{
		yield return new WaitForSeconds (.7f);
		GetComponent<BoxCollider> ().enabled = false;
		yield return new WaitForSeconds (.3f);

		yield return new WaitForSeconds (1.2f);
		Footpair.SetActive (true);
        AudioSource.enabled = true;
	}
}
