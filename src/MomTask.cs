/*
 * On the player's entry, shows a dialogue box and hides one footprint pair, then after timed waits
 * disables the trigger, hides the item to pick and flashes a fade object for one second.
 */
using UnityEngine;
using System.Collections;

public class MomTask : MonoBehaviour {
	public GameObject Footpair, Footpair1, Dialoguebox, Dialoguebox1, fadein, controls, cookingItem1, footPrintCook, ItemTopick, Handover_item;

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("Player"))
		{
			Dialoguebox.SetActive (true);
			StartCoroutine ("delayedBoxOff");
			Footpair.SetActive (false);
		}
	}
	IEnumerator delayedBoxOff()
	{
		yield return new WaitForSeconds (.7f);
		GetComponent<BoxCollider> ().enabled = false;
		yield return new WaitForSeconds (1.5f);
	
		ItemTopick.SetActive (false);

		Dialoguebox.SetActive (true);
		fadein.SetActive (true);
		yield return new WaitForSeconds (1f);

		fadein.SetActive (false);

	}
}
