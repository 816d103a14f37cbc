/*
 * Runs a parking-spot trigger: while a car stays inside, a shared UI bar fills step by step, and
 * leaving resets it. A full bar on an ordinary spot reports the task to
 * Gameplay_Script_Handler.gsh, switches on the next trigger and turns this spot off. On the final
 * spot it marks the level complete and shows the completion dialogue two seconds later. A
 * third-person walker skips the bar and reports the task at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Invector;
using Invector.CharacterController;
using Invector.vCamera;

public class LevelTaskHandler : MonoBehaviour {

	public Image imageParent;
	public Image imageFiller;
	public bool inParkingSpot;
	public bool levelCompleted = false;
	public bool finalSpot = false;
	public GameObject spawnNextTrigger;
	public GameObject OnFireObject;
	public GameObject[] CutScenes;

	void Start () {

		// Replaces any inspector-assigned bar images with the ones shared through the gameplay
		// singleton, so every spot drives the same bar.
		imageParent = Gameplay_Script_Handler.gsh.imageParent;
		imageFiller = Gameplay_Script_Handler.gsh.imageFiller;
	
	}

	/// <summary>
	/// Each pass adds 0.005 to the bar, waits 0.01 s and starts the next pass by name, so
	/// StopCoroutine with that name can end the chain. From empty that is 200 passes, at least
	/// about two seconds and longer at low frame rates. Once the bar is full, the finalSpot flag
	/// picks the branch.
	/// </summary>
	IEnumerator delayedUpdateHandler(){
		if(imageFiller.fillAmount < 1f && inParkingSpot && !levelCompleted){
			imageFiller.fillAmount += 0.005f;
			yield return new WaitForSeconds(0.01f);
			StartCoroutine("delayedUpdateHandler");

			Debug.Log("LOOP1");
		}
		if(imageFiller.fillAmount == 1f && finalSpot && inParkingSpot && !levelCompleted){
			imageFiller.fillAmount = 0f;
			imageParent.gameObject.SetActive(false);
			imageFiller.gameObject.SetActive(false);
			StopCoroutine(delayedUpdateHandler());
		
			// Sets levelCompleted at once, so the fill and trigger checks stop acting on this spot
			// while the dialogue waits.
			StartCoroutine(deleyedLevelComplete());
			Debug.Log("LOOP2");
		}else if(imageFiller.fillAmount == 1f && finalSpot && inParkingSpot && !levelCompleted){
			imageFiller.fillAmount = 0f;
			imageParent.gameObject.SetActive(false);
			imageFiller.gameObject.SetActive(false);
			StopCoroutine(delayedUpdateHandler());
			Debug.Log("LOOP3");
		}else if(imageFiller.fillAmount == 1f && !finalSpot && inParkingSpot && !levelCompleted){
			if(!finalSpot){
				imageFiller.fillAmount = 0f;
				imageParent.gameObject.SetActive(false);
				imageFiller.gameObject.SetActive(false);

				Gameplay_Script_Handler.gsh.taskHandler(Gameplay_Script_Handler.gsh.selectedLevel_Prefs);
				if(spawnNextTrigger){
					spawnNextTrigger.SetActive(true);
				}
				gameObject.SetActive(false);
			}
			Debug.Log("LOOP4");
		}else if(inParkingSpot && !levelCompleted){
			Debug.Log("LOOP5");
			yield return null;
		}else if(inParkingSpot && levelCompleted && finalSpot){
			imageParent.gameObject.SetActive(false);
			imageFiller.gameObject.SetActive(false);
			Gameplay_Script_Handler.gsh.taskHandler(Gameplay_Script_Handler.gsh.selectedLevel_Prefs);
		}
	}

	public void pickup_wireless(){
		Gameplay_Script_Handler.gsh.openSecondaryObjective(0);
	}
		
	public void GetInBank(){
		Gameplay_Script_Handler.gsh.openSecondaryObjective(0);
		Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(true);
		Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(true);
		Gameplay_Script_Handler.gsh.loadThirdPersonControls ();
	}

	IEnumerator deleyedLevelComplete(){
		levelCompleted = true;
		Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
		yield return new WaitForSeconds(2f);
		Gameplay_Script_Handler.gsh.level_complete_dailoug();	
	}

	/// <summary>
	/// A car counts either by a controller on the collider's root or on the collider itself, until
	/// the level is complete; a third-person walker completes the task at once, with no bar.
	/// </summary>
	void OnTriggerEnter(Collider col){

		Debug.Log("Outer Collider........"+col.name);
		if(col.transform.GetComponent<RCC_CarControllerV3> ()){
			Debug.Log("Outer ++++++++++++++++++++++"+col.transform.GetComponent<RCC_CarControllerV3> ().name);
		}
		if (col.transform.root.GetComponent<RCC_CarControllerV3> () && !levelCompleted) {
			Debug.Log ("Inner Collider");
			inParkingSpot = true;
			imageParent.gameObject.SetActive(true);
			imageFiller.gameObject.SetActive(true);
			// One fill chain at a time, also for a car with several colliders.
			StopCoroutine("delayedUpdateHandler");
			StartCoroutine("delayedUpdateHandler");

		} else if (col.transform.GetComponent<RCC_CarControllerV3> () && !levelCompleted) {
			Debug.Log ("Inner Collider");
			inParkingSpot = true;
			imageParent.gameObject.SetActive(true);
			imageFiller.gameObject.SetActive(true);
			// One fill chain at a time, also for a car with several colliders.
			StopCoroutine("delayedUpdateHandler");
			StartCoroutine("delayedUpdateHandler");

		} else if( col.transform.GetComponent<vThirdPersonController>()){
			// Disabling the collider keeps a walker from reporting the same task twice.
			GetComponent<BoxCollider> ().enabled = false;
			Gameplay_Script_Handler.gsh.taskHandler(Gameplay_Script_Handler.gsh.selectedLevel_Prefs);
			if(!finalSpot){
				gameObject.SetActive(false);
				if(spawnNextTrigger){
					spawnNextTrigger.SetActive(true);
				}
			}
		}
	}

	void OnTriggerExit(Collider col){

		// Leaving empties the bar, so a car must stay the whole fill time in one visit.
		if (col.transform.root.GetComponent<RCC_CarControllerV3> ()) {
			inParkingSpot = false;
			imageFiller.fillAmount = 0f;
			imageParent.gameObject.SetActive(false);
			imageFiller.gameObject.SetActive(false);
			StopCoroutine("delayedUpdateHandler");

		} else if( col.transform.root.GetComponent<vThirdPersonController>()){

		}
	}
}
