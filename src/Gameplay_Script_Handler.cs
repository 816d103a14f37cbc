/*
 * Runs one gameplay scene that holds every level as a child object and drives the chosen level
 * from start to result. Awake publishes the instance through the static gsh field, collects the
 * level objects and reads the selected and unlocked level numbers from PlayerPrefs. Start then
 * shows the loading screen and places the player or vehicles for the selected level. Other scripts
 * advance a level by calling taskHandler with its number, and the per-level counter levelTasks
 * picks fades, objective popups, vehicles and cutscene coroutines. Completion and failure share
 * one latch, so only the first result shows, then time freezes after a second and an ad is
 * requested.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Gameplay_Script_Handler : MonoBehaviour
{
	/// <summary>
	/// Reads and writes go straight through to the private option field with no checks.
	/// </summary>
	public int options_count {
		get {
			return option;
		}
		set {
			option = value;
		}
	}

	[Header ("### Objective Screens and Objective Text ###")]
	public GameObject objective_dailoug;
	public GameObject secObjective_dailoug;
	/// <summary>
	/// Indexed by selectedLevel_Prefs minus one in initializeObjective_Text, so entry 0 holds the
	/// text for level 1.
	/// </summary>
	public string[] objectiveText;
	/// <summary>
	/// Indexed directly by the openSecondaryObjective argument. The calls in taskHandler,
	/// Quiz_CoRoutine and BreakfastHandler pass values from 1 to 10, so the array needs at least
	/// eleven entries.
	/// </summary>
	public string[] secObjective;

	[Header ("### Assign Gameplay Button ###")]
	public GameObject gp_1;
	public GameObject gp_2;
	public GameObject gp_3;

	[Header ("### Loading Screen ###")]
	public GameObject loadingScreenObject;

	[Header ("### Level Paused Dialoug ###")]
	public GameObject pause_dailoug;

	[Header ("### Level Failed Dialoug ###")]
	public GameObject level_fail;

	[Header ("### Level Complete Dialoug ###")]
	public GameObject level_complete;

	public GameObject Recievetoken;

	[Header ("### Total Levels in Scene ###")]
	[Header ("-- No need to assign levels here automatically assigned on runtime --")]
	[SerializeField]
	private GameObject[] totalLevels;
	/// <summary>
	/// Awake copies this object's children into totalLevels in hierarchy order, so the array index
	/// is the level number. Each level object is read by position: child 0 is the vehicle spawn
	/// pose, child 1 the character spawn pose, and the last child is the completion trigger.
	/// </summary>
	public GameObject totalLevels_Parent;
	/// <summary>
	/// Awake hides it when level 7 is selected, and several cutscenes turn it back on when they
	/// hand control to the player.
	/// </summary>
	public GameObject CityMap;

	[Header ("### Other Gameplay Variables ###")]
	public GameObject KeypadCanvas;
	public GameObject FingerScanner;
	public GameObject EyeScanner;
	
	/// <summary>
	/// Latch shared by level_complete_dailoug and level_fail_dailoug. Whichever runs first sets it,
	/// and both then do nothing for the rest of the scene.
	/// </summary>
	public bool level_complete_or_fail_event;
	/// <summary>
	/// showAds sets this on its first run, so the end-of-level ad is requested at most once per
	/// scene load.
	/// </summary>
	public bool displayAdsOnce;
	/// <summary>
	/// Inspector toggles polled in Update. Setting one to true opens its dialog once and clears the
	/// flag on the same frame.
	/// </summary>
	public bool level_complete_test;
	public bool level_fail_test;
	/// <summary>
	/// While true, Update turns hoseInHand_Person toward fireInLevels[selectedLevel_Prefs] every
	/// frame.
	/// </summary>
	public bool sprayingWater;

	public GameObject rate_us_dialoug;

	/// <summary>
	/// The level number from the "Selected_level" key. It is used directly as an index into
	/// totalLevels and fireInLevels, and minus one into objectiveText.
	/// </summary>
	public int selectedLevel_Prefs;
	public int unlockedLevel_Prefs;

	/// <summary>
	/// The step counter for taskHandler. It starts at 0 with each scene load, and nothing in this
	/// class resets it, so a restart relies on the scene reload.
	/// </summary>
	public int levelTasks = 0;
	#region Cutscene Variables
	/// <summary>
	/// Overlay object whose Animator has a bool parameter named "fadeToBlack". Cutscenes toggle it
	/// directly, and initFadeToBlack drives the full fade.
	/// </summary>
	public GameObject fadeToBlack;

	// all changable controls
	public GameObject vehicleControls;
	public GameObject thirdPersonControl;
	public GameObject thirdPersonPlayerCam;
	public GameObject vehicleCam;
	// player 1 (i.e vehicles or thief)
	public GameObject thirdPersonPlayer;
	// player 2 (i.e policewithoutclothes or policewithclothes)
	public GameObject thirdPersonPlayer2;
	public GameObject thirdPersonPlayer2Cam;
	// all vehicles
	public GameObject playerCar;
	public GameObject playerVan;
	public GameObject playerFireTruck;
	// vehicle entry triggers
	public GameObject playerCarEnter;
	public GameObject playerTruckEnter;
	public GameObject PlayerVanEnter;
	// clothes clothes
	public GameObject fireFighterClothes;
	public GameObject civilClothes;

	public GameObject timerBg;
	public GameObject hoseInHand_Person;
	public GameObject sprayWater;

	public GameObject ActionButton;

	public Texture civilClothes_tex;
	public Texture firefighterClothes_tex;

	/// <summary>
	/// Its stopMovement flag freezes movement in cars, in the pause flow and in hideAllControls,
	/// and releases it in loadThirdPersonControls and Ok_dailoug_pressedSec.
	/// </summary>
	public InvectorJoystick joystick;
	/// <summary>
	/// The clothes handlers swap this material's mainTexture, so every renderer using the material
	/// shows the change.
	/// </summary>
	public Material pantsMaterial;

	public Image imageParent;
	public Image imageFiller;
	public Slider fireSlider;

	/// <summary>
	/// Indexed by level number, like totalLevels.
	/// </summary>
	public GameObject[] fireInLevels;
	/// <summary>
	/// Set in Awake to the most recent instance, so other scripts can reach this handler without a
	/// scene search.
	/// </summary>
	public static Gameplay_Script_Handler gsh;

	public GameObject VaultDoor;
	public GameObject VaultRoundDoor;
	/// <summary>
	/// The cutscene coroutines index entries 0 to 17, so the array needs at least eighteen. Each
	/// entry's children hold the individual shots.
	/// </summary>
	public GameObject[] Cutscene_level_1;

	public GameObject Gangster_car;
	public GameObject Protocol;

	// Level 9
	public GameObject mSirenOff;
	public GameObject mSirenOn;
	/// <summary>
	/// Level 11's second step sets its shouldLoop to false before the closing cutscene starts.
	/// </summary>
	public Protocol_Detection_Script Protocol_Detection_Script;
	#endregion
	/// <summary>
	/// Turned off when the player closes the first objective dialog.
	/// </summary>
	public GameObject Tempcamera;

	// level 4
	public GameObject mBreakfast;
	public GameObject mCrouchBtn;
	public GameObject mBreakFastOnStove;
	public GameObject mThief;

	public GameObject mQuizCanvas;
	public TimeScript mTimerScript;

	public GameObject TreeToBreak;
	public GameObject Axe;
	public GameObject Hammer;

	/// <summary>
	/// Shown on level 6's second step, together with hiding the timer.
	/// </summary>
	public GameObject AppleCollectorScreen;
	/// <summary>
	/// Retargeted with the current level number on level 7's second step.
	/// </summary>
	public ArrowHandlerScript ArrowScript;
	private int option;

	/// <summary>
	/// Has to run before any other script reads gsh, and before Start, which depends on totalLevels
	/// and selectedLevel_Prefs being filled.
	/// </summary>
	void Awake ()
	{
		// static reference for instant call
		gsh = this;
		// finding required things and processing
		totalLevels = new GameObject[totalLevels_Parent.transform.childCount];
		// Children are taken in hierarchy order, so reordering the level objects under the parent
		// changes which level each number loads.
		for (int i = 0; i < totalLevels_Parent.transform.childCount; i++) {
			totalLevels [i] = totalLevels_Parent.transform.GetChild (i).gameObject;
		}

		// The null check lets the scene run when no sound manager instance exists, for example
		// when it is opened without the earlier scenes.
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.playMusic_Sound (SoundManager_Script._instance.gpSound);
		}
		// getting required data at start
		selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1);
		Debug.Log ("Hide Banner and Log Screen Event Call Sent");
		ConsoliPELDERIXUtills.logScreen ("User started playing : " + selectedLevel_Prefs);

		selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1);
		unlockedLevel_Prefs = PlayerPrefs.GetInt ("unlockLevel", 1);
		// Time.timeScale is global and survives scene loads. Resetting it here undoes the
		// near-zero value left by a pause or an end-of-level freeze.
		Time.timeScale = 1f;
		// This key is written as 1 here and in showAds, and as 0 in next_button_pressed.
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		// Level 7 starts with the city map hidden. Some cutscenes turn it back on.
		if (selectedLevel_Prefs == 7) {
			CityMap.SetActive(false);
		}
	}

	/// <summary>
	/// Runs after every Awake in the scene, so totalLevels is already built.
	/// </summary>
	void Start ()
	{
		StartCoroutine (loadScreenDisplay ());
		// checking selected prefs to load according to level number
		if (selectedLevel_Prefs < totalLevels.Length) {
			loadNextLevel (selectedLevel_Prefs);
		}
	}

	public void SetupPlayer ()
	{
		thirdPersonPlayer2.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayer2Cam.SetActive (true);
	}

	// custom enabling of player, controls and cams according to levels
	// load next level according to level number
	private void loadNextLevel (int levelNumber)
	{
		// Start passes selectedLevel_Prefs, so levelNumber and selectedLevel_Prefs hold the same
		// value here. Levels 1 to 8 start the matching CutSceneHandler cutscene and place
		// thirdPersonPlayer2 at child 1. Levels 9 to 12 place thirdPersonPlayer instead. Only
		// poses are set here; the cutscenes or dialogs activate the objects. A number outside 1 to
		// 12 only activates its level object.
		totalLevels [levelNumber].SetActive (true);
		if (levelNumber == 1) {
			CutSceneHandler._instance.ManageCutScene (levelNumber);
			thirdPersonPlayer2.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer2.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;

			// Levels 1, 6, 7 and 10 also move the car to child 0 of the level.
			playerCar.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (0).position;
			playerCar.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (0).rotation;
		} else if (levelNumber == 2) {
			CutSceneHandler._instance.ManageCutScene (levelNumber);
			thirdPersonPlayer2.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer2.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
			// The null check lets level 2 load when no axe is assigned.
			if (Axe) {
				Axe.SetActive (true);
			}
		} else if (levelNumber == 3) {
			CutSceneHandler._instance.ManageCutScene (levelNumber);
			thirdPersonPlayer2.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer2.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
			if (Hammer) {
				Hammer.SetActive (true);
			}
		} else if (levelNumber == 4) {
			CutSceneHandler._instance.ManageCutScene (levelNumber);
			thirdPersonPlayer2.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer2.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
		} else if (levelNumber == 5) {
			CutSceneHandler._instance.ManageCutScene (levelNumber);
			thirdPersonPlayer2.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer2.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
		} else if (levelNumber == 6) {
			CutSceneHandler._instance.ManageCutScene (levelNumber);
			thirdPersonPlayer2.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer2.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
			playerCar.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (0).position;
			playerCar.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (0).rotation;
		} else if (levelNumber == 7) {
			CutSceneHandler._instance.ManageCutScene (levelNumber);
			thirdPersonPlayer2.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer2.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
			playerCar.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (0).position;
			playerCar.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (0).rotation;
		} else if (levelNumber == 8) {
			CutSceneHandler._instance.ManageCutScene (levelNumber);
			thirdPersonPlayer2.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer2.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
		} else if (levelNumber == 9) {
			// Levels 9 to 12 start no CutSceneHandler cutscene; the character is only placed.
			thirdPersonPlayer.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
		} else if (levelNumber == 10) {
			playerCar.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (0).position;
			playerCar.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (0).rotation;
			thirdPersonPlayer.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
		} else if (levelNumber == 11) {
			// Level 11 places the fire truck at child 0 instead of the car.
			playerFireTruck.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (0).position;
			playerFireTruck.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (0).rotation;
			thirdPersonPlayer.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
		} else if (levelNumber == 12) {
			thirdPersonPlayer.transform.position = totalLevels [selectedLevel_Prefs].transform.GetChild (1).position;
			thirdPersonPlayer.transform.rotation = totalLevels [selectedLevel_Prefs].transform.GetChild (1).rotation;
		}
	}

	/// <summary>
	/// After 2 seconds of scaled time, moves thirdPersonPlayer to thirdPersonPlayer2's exact pose
	/// and swaps which of the two is active, so the switch happens in place.
	/// </summary>
	IEnumerator ChangeCivilianModel ()
	{
		yield return new WaitForSeconds (2f);
		thirdPersonPlayer.transform.position = thirdPersonPlayer2.transform.position;
		thirdPersonPlayer.transform.rotation = thirdPersonPlayer2.transform.rotation;
		thirdPersonPlayer2.SetActive (false);
		thirdPersonPlayer.SetActive (true);
	}

	/// <summary>
	/// taskNum is the level number. levelTasks counts the steps already done in that level and goes
	/// up by one on every call, so step k runs on the (k+1)th call. Calls after the last handled
	/// step only raise the counter.
	/// </summary>
	public void taskHandler (int taskNum)
	{
		if (taskNum == 1) {
			if (levelTasks == 0) {
				// Level 1, first step: fade and show secondary objective 9. Second step: fade,
				// hide the buttons and open the complete dialog 4 seconds later.
				StartCoroutine (initFadeToBlack (1f));
				openSecondaryObjective (9);
			} else if (levelTasks == 1) {
				StartCoroutine (initFadeToBlack (1f));
				hide_all_game_play_buttons ();
				level_complete_dailoug_delay ();
			} else if (levelTasks == 2 || levelTasks == 3) {
			}
			levelTasks++;
		} else if (taskNum == 2) {
			if (levelTasks == 0) {
				// Level 2 has one handled step, the quiz intro. Later calls only raise the
				// counter.
				StartCoroutine (Quiz_CoRoutine ());
			}
			levelTasks++;

		} else if (taskNum == 3) {
			// Level 3: the first step brings out the car and its entry trigger. The second step
			// opens the complete dialog at once, not after the 4-second delay, while the fade
			// runs.
			if (levelTasks == 0) {
				StartCoroutine (initFadeToBlack (1f));
				openSecondaryObjective (2);
				playerCar.SetActive (true);
				playerCarEnter.SetActive (true);
			} else if (levelTasks == 1) {
				level_complete_dailoug ();
				StartCoroutine (initFadeToBlack (1f));
				hide_all_game_play_buttons();
			}
			levelTasks++;
		} else if (taskNum == 4) {
			// Level 4: the first step shows the thief with objective 8. The second step hides the
			// timer and runs cutscene10_2, which ends by requesting completion.
			if (levelTasks == 0) {
				openSecondaryObjective (8);
				mThief.SetActive (true);
			} else if (levelTasks == 1) {
				hide_all_game_play_buttons ();
				timerBg.SetActive (false);
				StartCoroutine (cutscene10_2 ());
			}
			levelTasks++;
		} else if (taskNum == 5) {
			// Level 5 has three steps: bring out the car, then put the on-foot character back at
			// the car entry pose with on-foot controls, then switch to civilian clothes and play
			// cutscene_4, which completes the level.
			if (levelTasks == 0) {
				StartCoroutine (initFadeToBlack (1f));
				openSecondaryObjective (9);
				playerCar.SetActive (true);
				playerCarEnter.SetActive (true);

			} else if (levelTasks == 1) {
				// Using the entry trigger's pose puts the character where the car was boarded, not
				// at the level's spawn child.
				thirdPersonPlayer.transform.position = playerCarEnter.transform.position;
				thirdPersonPlayer.transform.rotation = playerCarEnter.transform.rotation;
				thirdPersonPlayer.SetActive (true);
				loadThirdPersonControls ();
				thirdPersonPlayerCam.SetActive (true);
				// The vehicle camera is turned off after the character camera is on, so a camera
				// stays active throughout.
				vehicleCam.SetActive (false);

			} else if (levelTasks == 2) {
				StartCoroutine (initFadeToBlack (1f));
				civilClothesHandler ();
				StartCoroutine (cutscene_4 ());
				hide_all_game_play_buttons ();
			}
			levelTasks++;
		} else if (taskNum == 6) {
			// Level 6: the first step brings out the car. The second step opens the apple
			// collector screen and hides the timer, without requesting completion here.
			if (levelTasks == 0) {
				StartCoroutine (initFadeToBlack (1f));
				openSecondaryObjective (1);
				playerCar.SetActive (true);
				playerCarEnter.SetActive (true);
			} else if (levelTasks == 1) {
				StartCoroutine (initFadeToBlack (1f));
				hide_all_game_play_buttons ();
				AppleCollectorScreen.SetActive (true);
				timerBg.SetActive (false);
			}
			levelTasks++;

		} else if (taskNum == 7) {
			// Level 7 has three steps: bring out the car, point the guide arrow at the next
			// target, then complete with the 4-second delay.
			if (levelTasks == 0) {
				StartCoroutine (initFadeToBlack (1f));
				openSecondaryObjective (2);
				playerCar.SetActive (true);
				playerCarEnter.SetActive (true);
			} else if (levelTasks == 1) {
				StartCoroutine (initFadeToBlack (1f));
				ArrowScript.ChangeTargetTransform (selectedLevel_Prefs);
			} else if (levelTasks == 2) {
				StartCoroutine (initFadeToBlack (1f));
				hide_all_game_play_buttons ();

				level_complete_dailoug_delay ();
			}
			levelTasks++;
		} 
		else if (taskNum == 8) {
			if (levelTasks == 0) {
				StartCoroutine (initFadeToBlack (1f));
				openSecondaryObjective (6);
				playerCar.SetActive (true);
				playerCarEnter.SetActive (true);
			} else if (levelTasks == 1) {
				// Level 8, second step. Completion is requested twice: directly, which fires 4
				// seconds later, and inside cutscene_10 after 7 seconds, which fires at 11
				// seconds. The latch makes only the first one open the dialog.
				StartCoroutine (initFadeToBlack (1f));
			
				playerCar.SetActive (false);
				thirdPersonPlayerCam.SetActive (false);
				StartCoroutine (cutscene_10 ());

				hide_all_game_play_buttons ();

				level_complete_dailoug_delay ();
			}
			levelTasks++;
		} else if (taskNum == 9) {
			if (levelTasks == 0) {
				// Level 9 has one handled step. cutscene8_2 itself opens the complete dialog.
				StartCoroutine (cutscene8_2 ());
			}
			levelTasks++;
		} else if (taskNum == 10) {
			// Level 10: the first step brings out the car. The second call only raises the
			// counter. The third switches to civilian clothes and plays cutscene_5, which returns
			// control to the player and does not complete the level.
			if (levelTasks == 0) {
				StartCoroutine (initFadeToBlack (1f));
				openSecondaryObjective (3);
				playerCar.SetActive (true);
				playerCarEnter.SetActive (true);
			} else if (levelTasks == 1) {
				
			} else if (levelTasks == 2) {
				StartCoroutine (initFadeToBlack (1f));
				civilClothesHandler ();
				StartCoroutine (cutscene_5 ());
				hide_all_game_play_buttons ();
			}
			levelTasks++;
		}  else if (taskNum == 11) {
			// Level 11: the first step brings out the fire truck and its entry trigger. The second
			// stops the detection loop and plays cutscene_8, which requests completion.
			if (levelTasks == 0) {
				StartCoroutine (initFadeToBlack (1f));
				openSecondaryObjective (4);
				playerFireTruck.SetActive (true);
				playerTruckEnter.SetActive (true);

			} else if (levelTasks == 1) {
				Protocol_Detection_Script.shouldLoop = false;
				StartCoroutine (initFadeToBlack (1f));
				StartCoroutine (cutscene_8 ());
				hide_all_game_play_buttons ();
			}
			levelTasks++;

		} else if (taskNum == 12) {
			if (levelTasks == 0) {
				// Level 12 has one handled step: the closing cutscene, which ends with the delayed
				// complete dialog.
				StartCoroutine (ClosingCutSceneChildFinding ());
			}
			levelTasks++;
		}
	}

	/// <summary>
	/// Starts the full fade, then after 1 second starts the fade-out branch as well and shows
	/// secondary objective 10.
	/// </summary>
	IEnumerator Quiz_CoRoutine ()
	{
		StartCoroutine (initFadeToBlack (1f));
		yield return new WaitForSeconds (1f);
		StartCoroutine (initFadeToBlack (-1f));
		openSecondaryObjective (10);
	}

	#region  Functions for Cutscene FadeIn and FadeOut
	/// <summary>
	/// Shared cutscene pattern: activate an entry of Cutscene_level_1 and its shot child, wait the
	/// shot length, show the black overlay for 1 second, hide the shot, then hand control back by
	/// activating a character, on-foot controls and a camera before deactivating the entry. This
	/// one plays entry 0 for 7 seconds and returns control to thirdPersonPlayer2.
	/// </summary>
	IEnumerator cutscene_1 ()
	{
		Cutscene_level_1 [0].SetActive (true);
		Cutscene_level_1 [0].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (7f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		Cutscene_level_1 [0].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		thirdPersonPlayer2.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayer2Cam.SetActive (true);
		Cutscene_level_1 [0].SetActive (false);

	}

	/// <summary>
	/// Entry 1 has two shots, children 0 and 1, of 1.5 and 4 seconds, each followed by 1 second of
	/// black. Control returns to thirdPersonPlayer after 7.5 seconds.
	/// </summary>
	IEnumerator cutscene_2 ()
	{
		Cutscene_level_1 [1].SetActive (true);
		Cutscene_level_1 [1].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		Cutscene_level_1 [1].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		Cutscene_level_1 [1].gameObject.transform.GetChild (1).gameObject.SetActive (true);
		yield return new WaitForSeconds (4f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		Cutscene_level_1 [1].gameObject.transform.GetChild (1).gameObject.SetActive (false);
		thirdPersonPlayer.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayerCam.SetActive (true);
		Cutscene_level_1 [1].SetActive (false);
	}

	/// <summary>
	/// Entry 2: a 3-second shot, 1 second of black and one more second, then control returns to
	/// thirdPersonPlayer.
	/// </summary>
	IEnumerator cutscene_3 ()
	{
		Cutscene_level_1 [2].SetActive (true);
		Cutscene_level_1 [2].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (3f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		Cutscene_level_1 [2].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		thirdPersonPlayer.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayerCam.SetActive (true);
		Cutscene_level_1 [2].SetActive (false);
	}

	/// <summary>
	/// Entry 3 ends the level instead of returning control. The complete request comes at 7 seconds
	/// and, with its 4-second delay, the dialog opens about 11 seconds after the start.
	/// </summary>
	IEnumerator cutscene_4 ()
	{
		Cutscene_level_1 [3].SetActive (true);
		Cutscene_level_1 [3].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (5f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		Cutscene_level_1 [3].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (1f);
		level_complete_dailoug_delay ();
		Cutscene_level_1 [3].SetActive (false);
	}

	/// <summary>
	/// Entry 4: an 8-second shot, then control returns to thirdPersonPlayer and the city map is
	/// shown again.
	/// </summary>
	IEnumerator cutscene_5 ()
	{
		Cutscene_level_1 [4].SetActive (true);
		Cutscene_level_1 [4].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (8f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		Cutscene_level_1 [4].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (1f);

		Cutscene_level_1 [4].SetActive (false);
		thirdPersonPlayer.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayerCam.SetActive (true);
		CityMap.SetActive (true);
	}

	/// <summary>
	/// Entry 6: a 5-second shot, then control returns to thirdPersonPlayer.
	/// </summary>
	IEnumerator cutscene_7 ()
	{
		Cutscene_level_1 [6].SetActive (true);
		Cutscene_level_1 [6].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (5f);
		fadeToBlack.SetActive (true);

		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		Cutscene_level_1 [6].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (1f);
		Cutscene_level_1 [6].SetActive (false);
		thirdPersonPlayer.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayerCam.SetActive (true);
	}

	/// <summary>
	/// Entry 7: after a 4-second shot and 1 second of black, it requests completion and turns the
	/// overlay back on, so the overlay covers the scene until the dialog opens 4 seconds later.
	/// </summary>
	IEnumerator cutscene_8 ()
	{
		Cutscene_level_1 [7].SetActive (true);
		Cutscene_level_1 [7].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (4f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		level_complete_dailoug_delay ();
		fadeToBlack.SetActive (true);
		Cutscene_level_1 [7].gameObject.transform.GetChild (0).gameObject.SetActive (false);

		yield return new WaitForSeconds (1f);

		Cutscene_level_1 [7].SetActive (false);
	}

	/// <summary>
	/// Entry 8 has the longest shot, 12 seconds, and also shows the city map again when control
	/// returns.
	/// </summary>
	IEnumerator cutscene_9 ()
	{
		Cutscene_level_1 [8].SetActive (true);
		Cutscene_level_1 [8].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (12f);
		fadeToBlack.SetActive (true);

		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		Cutscene_level_1 [8].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (1f);
		Cutscene_level_1 [8].SetActive (false);
		thirdPersonPlayer.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayerCam.SetActive (true);
		CityMap.SetActive (true);
	}

	/// <summary>
	/// Same flow as cutscene_8 on entry 9 with a 6-second shot.
	/// </summary>
	IEnumerator cutscene_10 ()
	{
		Cutscene_level_1 [9].SetActive (true);
		Cutscene_level_1 [9].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (6f);
		fadeToBlack.SetActive (true);

		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		level_complete_dailoug_delay ();
		fadeToBlack.SetActive (true);
		Cutscene_level_1 [9].gameObject.transform.GetChild (0).gameObject.SetActive (false);

		yield return new WaitForSeconds (1f);

		Cutscene_level_1 [9].SetActive (false);
	}

	/// <summary>
	/// Entry 10: an 8-second shot, then the city map returns and control goes to thirdPersonPlayer.
	/// </summary>
	IEnumerator cutscene8_1 ()
	{
		Cutscene_level_1 [10].SetActive (true);
		Cutscene_level_1 [10].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (8f);
		Debug.Log ("coming");
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		Cutscene_level_1 [10].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		Cutscene_level_1 [10].SetActive (false);
		CityMap.SetActive (true);
		thirdPersonPlayer.SetActive (true);
		// Enables the character's child at index 8, so it depends on that character's hierarchy
		// order.
		thirdPersonPlayer.transform.GetChild (8).gameObject.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayerCam.SetActive (true);

	}

	/// <summary>
	/// Entry 11 opens the complete dialog directly, not through the delay, right after the first
	/// second of black.
	/// </summary>
	IEnumerator cutscene8_2 ()
	{
		Cutscene_level_1 [11].SetActive (true);
		Cutscene_level_1 [11].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (3f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		level_complete_dailoug ();
		yield return new WaitForSeconds (2f);
		fadeToBlack.SetActive (true);
		Cutscene_level_1 [11].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		Cutscene_level_1 [11].SetActive (false);
	}

	/// <summary>
	/// Entry 12: a 2-second shot, then control goes to thirdPersonPlayer2.
	/// </summary>
	IEnumerator cutscene9_1 ()
	{
		Cutscene_level_1 [12].SetActive (true);
		Cutscene_level_1 [12].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (2f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);

		Cutscene_level_1 [12].SetActive (false);
		thirdPersonPlayer2.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayerCam.SetActive (true);
	}

	/// <summary>
	/// Entry 13: a 1.6-second shot, 1 second of black and 2 more seconds, then the city map and
	/// control return.
	/// </summary>
	IEnumerator cutscene10_1 ()
	{
		Cutscene_level_1 [13].SetActive (true);
		Cutscene_level_1 [13].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (1.6f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		yield return new WaitForSeconds (2f);

		CityMap.SetActive (true);	
		Cutscene_level_1 [13].SetActive (false);
		thirdPersonPlayer.SetActive (true);
		loadThirdPersonControls ();
		thirdPersonPlayerCam.SetActive (true);		
	}

	/// <summary>
	/// Opens with 1 second of black before entry 14 appears. It ends with the overlay on and the
	/// delayed complete request, about 4.5 seconds after the start.
	/// </summary>
	IEnumerator cutscene10_2 ()
	{
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		Cutscene_level_1 [14].SetActive (true);
		Cutscene_level_1 [14].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		yield return new WaitForSeconds (2f);
		fadeToBlack.SetActive (true);
		level_complete_dailoug_delay ();
	}

	/// <summary>
	/// Entry 15: a 2-second shot, then control goes to thirdPersonPlayer2.
	/// </summary>
	IEnumerator cutscene11_1 ()
	{
		Cutscene_level_1 [15].SetActive (true);
		Cutscene_level_1 [15].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (2f);
		fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		fadeToBlack.SetActive (false);
		thirdPersonPlayer2.SetActive (true);
		thirdPersonPlayerCam.SetActive (true);
		Cutscene_level_1 [15].SetActive (false);
		loadThirdPersonControls ();
	}

	/// <summary>
	/// Entry 16 starts with children 0 and 1 on. At 2 seconds a fade starts and child 0 goes off,
	/// at 4 seconds child 2 comes on, at 6 seconds a second fade starts, and at 7 seconds control,
	/// the camera and the city map return.
	/// </summary>
	IEnumerator OpeningCutSceneChildFinding ()
	{
		Cutscene_level_1 [16].SetActive (true);
		Cutscene_level_1 [16].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		Cutscene_level_1 [16].gameObject.transform.GetChild (1).gameObject.SetActive (true);
		yield return new WaitForSeconds (2f);
		StartCoroutine (initFadeToBlack (1f));
		Cutscene_level_1 [16].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		yield return new WaitForSeconds (2f);
		Cutscene_level_1 [16].gameObject.transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (2f);
		StartCoroutine (initFadeToBlack (1f));
		yield return new WaitForSeconds (1f);
		thirdPersonPlayer.SetActive (true);
		thirdPersonPlayerCam.SetActive (true);
		Cutscene_level_1 [16].SetActive (false);
		CityMap.SetActive (true);
		loadThirdPersonControls ();
	}

	/// <summary>
	/// Entry 17 plays under a fade, shows its shot after 2 seconds, and 3 seconds later covers the
	/// scene and requests completion, so the dialog opens about 9 seconds after the start.
	/// </summary>
	IEnumerator ClosingCutSceneChildFinding ()
	{

		Cutscene_level_1 [17].SetActive (true);
		StartCoroutine (initFadeToBlack (1f));
		yield return new WaitForSeconds (2f);
		Cutscene_level_1 [17].SetActive (true);
		Cutscene_level_1 [17].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (3f);
		fadeToBlack.SetActive (true);
		level_complete_dailoug_delay ();
	}

	#endregion
	public void enableLevelCompleteTrigger ()
	{
		// Takes the last child of the current level object. With 5 children it enables index 4, so
		// the completion trigger has to stay last in each level.
		totalLevels [selectedLevel_Prefs].transform.GetChild (totalLevels [selectedLevel_Prefs].transform.childCount - 1).gameObject.SetActive (true);
	}

	/// <summary>
	/// Civilian and firefighter outfits are mutually exclusive. Each handler turns one on, the
	/// other off, and sets the matching pants texture.
	/// </summary>
	public void civilClothesHandler ()
	{
		civilClothes.SetActive (true);
		fireFighterClothes.SetActive (false);
		pantsMaterial.mainTexture = civilClothes_tex;
	}

	public void fireFighterClothesHandler ()
	{
		civilClothes.SetActive (false);
		fireFighterClothes.SetActive (true);
		pantsMaterial.mainTexture = firefighterClothes_tex;
	}

	public IEnumerator ActionButtonTokenOn ()
	{
		yield return new WaitForSeconds (1f);
	}

	public IEnumerator ActionButtonBillOn ()
	{
		yield return new WaitForSeconds (1f);
	}

	public IEnumerator ActionButtonAtmOn ()
	{
		yield return new WaitForSeconds (1f);
	}

	/// <summary>
	/// An argument of 1 shows the overlay and after 2 seconds chains into -1. An argument of -1
	/// sets the Animator bool and hides the overlay 2 seconds later. A full fade therefore takes 4
	/// seconds of scaled time, and any other value does nothing.
	/// </summary>
	public IEnumerator initFadeToBlack (float animSpeed)
	{
		if (animSpeed == 1f) {
			fadeToBlack.SetActive (true);
			yield return new WaitForSeconds (2f);
			// Started as a separate coroutine, so the caller's coroutine ends while the fade-out
			// keeps running.
			StartCoroutine (initFadeToBlack (-1f));
		} else if (animSpeed == -1f) {
			fadeToBlack.GetComponent<Animator> ().SetBool ("fadeToBlack", true);
			yield return new WaitForSeconds (2f);
			fadeToBlack.SetActive (false);
		}
	}

	/// <summary>
	/// Freezes joystick movement and hides only gp_3; gp_1 and gp_2 stay as they are.
	/// </summary>
	public void hideAllControls ()
	{
		joystick.stopMovement = true;
		gp_3.SetActive (false);
	}

	public void showAllControls ()
	{
		// The joystick is released only when an on-foot control object is assigned; gp_3 is shown
		// either way.
		if (thirdPersonControl) {
			joystick.stopMovement = false;
		}
		gp_3.SetActive (true);
	}
	// load controls when third person and vehicle player
	public void loadCarControls ()
	{
		// Vehicle and on-foot control sets are mutually exclusive, and the joystick is frozen
		// while the vehicle set is active.
		joystick.stopMovement = true;
		vehicleControls.SetActive (true);
		thirdPersonControl.SetActive (false);
	}

	public void loadThirdPersonControls ()
	{
		joystick.stopMovement = false;
		vehicleControls.SetActive (false);
		thirdPersonControl.SetActive (true);
	}

	IEnumerator loadScreenDisplay ()
	{
		// The 2-second wait uses scaled time, which runs at normal speed because Awake set
		// timeScale to 1.
		loadingScreenObject.SetActive (true);
		yield return new WaitForSeconds (2f);
		loadingScreenObject.SetActive (false);
		initializeObjective_Text ();
	}

	public void initializeObjective_Text ()
	{
		// Level numbers start at 1, so level 1 reads objectiveText[0].
		objective_text (objectiveText [selectedLevel_Prefs - 1]);
		objective_dailoug.SetActive (true);
	}

	void Update ()
	{
		// press escape button to get out of game play, works with stand alone button
		if (Input.GetKeyDown (KeyCode.Escape)) {
			pause_game_play ();
		}
		// complete/fail level deveolping mood
		if (level_complete_test) {
			level_complete_test = false;
			level_complete_dailoug ();
		}
		// fail/complete level deveolping mood
		if (level_fail_test) {
			level_fail_test = false;
			level_fail_dailoug ();
		}

		// rotate hose towards the fire
		if (sprayingWater) {
			// The target is looked up again every frame, so the fire object for the current level
			// must exist while spraying.
			hoseInHand_Person.transform.LookAt (fireInLevels [selectedLevel_Prefs].transform.position);
		}
	}
	#region onGamePlay buttons and initial dialoug closing events
	public void rateUSButton ()
	{
		// created by sound manager script
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		ConsoliPELDERIXUtills.log ("User Rated from Gameplay");
		// Opens whatever rating URL the ad SDK's RateUsURL returns.
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
	}
	// not to show gp buttons while playing cutscenes
	public void hide_all_game_play_buttons ()
	{
		gp_1.SetActive (false);
		gp_2.SetActive (false);
		gp_3.SetActive (false);
	}
	// show them back after not to disturb player
	public void show_all_game_play_buttons ()
	{
		gp_1.SetActive (true);
		gp_2.SetActive (true);
		gp_3.SetActive (true);
	}
	// give objective text to dialoug
	private void objective_text (string objective)
	{
		// Depends on the dialog's layout: the Text sits on child 0 of the dialog's child 1.
		objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = objective;
	}

	private void objective_textSec (int objectiveIndex)
	{
		// The index is not range-checked, so it must be below secObjective.Length.
		secObjective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = secObjective [objectiveIndex];
	}

	public void SecObjecPopup ()
	{
		StartCoroutine (delayedPopUp ());

	}

	/// <summary>
	/// After 2 seconds, shows the current level's next objective from its
	/// SecondaryObjective_Assign. With three objectives, successive popups show entries 0, 1, 2, 2
	/// and so on.
	/// </summary>
	private IEnumerator delayedPopUp ()
	{
		yield return new WaitForSeconds (2f);
		secObjective_dailoug.SetActive (true);
		// Shows the objective at the level's current index, then advances the index for the next
		// popup, stopping at the last one.
		secObjective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = totalLevels [selectedLevel_Prefs].GetComponent<SecondaryObjective_Assign> ().objectives [totalLevels [selectedLevel_Prefs].GetComponent<SecondaryObjective_Assign> ().indexNum];
		if (totalLevels [selectedLevel_Prefs].GetComponent<SecondaryObjective_Assign> ().indexNum < totalLevels [selectedLevel_Prefs].GetComponent<SecondaryObjective_Assign> ().objectives.Length - 1) {
			totalLevels [selectedLevel_Prefs].GetComponent<SecondaryObjective_Assign> ().indexNum++;
		}
	}

	public void openSecondaryObjective (int objectiveIndex)
	{
		secObjective_dailoug.SetActive (true);
		objective_textSec (objectiveIndex);
	}
	// event if start button is pressed on Initial Objective screen
	public void Ok_dailoug_pressed ()
	{
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		// Closes the first objective dialog and turns off the temporary camera, and the gameplay
		// buttons appear 2 seconds later.
		objective_dailoug.SetActive (false);
		Tempcamera.SetActive (false);
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}

		StartCoroutine (show_game_play_buttons_on_start (2f));

	}
	// event if okay button is pressed on Initial Secondary objective screen 
	public void Ok_dailoug_pressedSec ()
	{
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		secObjective_dailoug.SetActive (false);
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}

		// Goes through the static reference, which Awake set to this instance.
		gsh.joystick.stopMovement = false;
		gsh.joystick.transform.parent.gameObject.SetActive (true);

		// This branch runs on each close of the secondary dialog, so a level's vehicle and timer
		// setup is reapplied every time. TimerVal differs per level, for example 120 for level 1
		// and 30 for level 4. Level 2 opens the quiz instead of a timer.
		if (selectedLevel_Prefs == 1) {
			
			playerCar.SetActive (true);
			playerCarEnter.SetActive (true);
			timerBg.GetComponent<TimeScript> ().TimerVal = 120;
			timerBg.SetActive (true);
		} else if (selectedLevel_Prefs == 2) {
			StartCoroutine (initFadeToBlack (1f));
			mQuizCanvas.SetActive (true);
		} else if (selectedLevel_Prefs == 3) {
			
			playerFireTruck.SetActive (true);
			playerTruckEnter.SetActive (true);
			timerBg.GetComponent<TimeScript> ().TimerVal = 155;
			timerBg.SetActive (true);
		} else if (selectedLevel_Prefs == 4) {
			playerCar.SetActive (true);
			playerCarEnter.SetActive (true);
			timerBg.GetComponent<TimeScript> ().TimerVal = 30;
			timerBg.SetActive (true);
		} else if (selectedLevel_Prefs == 5) {
			playerCar.SetActive (true);
			playerCarEnter.SetActive (true);
			timerBg.GetComponent<TimeScript> ().TimerVal = 200;
			timerBg.SetActive (true);
		} else if (selectedLevel_Prefs == 6) {
			timerBg.GetComponent<TimeScript> ().TimerVal = 400;
			timerBg.SetActive (true);
		} else if (selectedLevel_Prefs == 7) {
			
			playerCar.SetActive (true);
			playerCarEnter.SetActive (true);
			timerBg.GetComponent<TimeScript> ().TimerVal = 150;
			timerBg.SetActive (true);
		} else if (selectedLevel_Prefs == 8) {
			timerBg.GetComponent<TimeScript> ().TimerVal = 300;
			timerBg.SetActive (true);
		} else if (selectedLevel_Prefs == 9) {
			playerCar.SetActive (true);
			playerCarEnter.SetActive (true);
			timerBg.GetComponent<TimeScript> ().TimerVal = 200;
			timerBg.SetActive (true);
		} else if (selectedLevel_Prefs == 10) {
			timerBg.GetComponent<TimeScript> ().TimerVal = 300;
			timerBg.SetActive (true);
		} else if (selectedLevel_Prefs == 11) {
			timerBg.GetComponent<TimeScript> ().TimerVal = 300;
			timerBg.SetActive (true);
		} else if (selectedLevel_Prefs == 12) {
			timerBg.GetComponent<TimeScript> ().TimerVal = 100;
			timerBg.SetActive (true);
		}

	}
	// show all buttons to anable player move after initial dialoug closed
	IEnumerator show_game_play_buttons_on_start (float delay_time)
	{
		yield return new WaitForSeconds (delay_time);
		show_all_game_play_buttons ();
	}
	#endregion
	#region Pause Button onClick events
	/// <summary>
	/// Sound stops and the dialog opens at once. The freeze comes from the delayed coroutine.
	/// </summary>
	public void pause_game_play ()
	{
		if (SoundManager_Script._instance != null) {
			// created by sound manager script
			SoundManager_Script._instance.buttonClickSound ();
			// stopping game play sound
			SoundManager_Script._instance.gp_Sound_Stop ();
		}

		if (!thirdPersonPlayer.activeInHierarchy) {
			// turning game play buttons off only if third person is not active
			hide_all_game_play_buttons ();
		}

		// The dialog appears at once, but the ad and the freeze wait 0.5 s of real play time; a
		// resume before then cancels both.
		StartCoroutine ("delayedTimeScaler_Pause");
		pause_dailoug.SetActive (true);
	}
	// we shouldn't show ads at once in game only at delayed times
	IEnumerator delayedTimeScaler_Pause ()
	{
		// Runs on scaled time before the freeze. It sets the scale near zero rather than exactly
		// zero.
		yield return new WaitForSeconds (.5f);
		Debug.Log ("Interstitial Call Sent Now Show Ad = Pause Interstitial");
		ConsoliPELDERIXUtills.showAd (3);
		Time.timeScale = 0.0000001f;
	}

	public void resume_game_play ()
	{
		if (SoundManager_Script._instance != null) {
			// created by sound manager script
			SoundManager_Script._instance.buttonClickSound ();
			// resume game play sound 
			SoundManager_Script._instance.gp_Sound_Resume ();
		}
		// enable game play buttons if not in fps
		if (!thirdPersonPlayer.activeInHierarchy) {
			show_all_game_play_buttons ();
		}


		// Stopping by name only works because the coroutine was started by its name string.
		StopCoroutine ("delayedTimeScaler_Pause");
		// Restores normal speed whether or not the delayed freeze had already happened.
		Time.timeScale = 1f;
		pause_dailoug.SetActive (false);
	}

	public void restart_game_play ()
	{
		// created by sound manager script
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		// reload current level
		Time.timeScale = 1;
		// Reloading the active scene resets every field here, including levelTasks and the result
		// latch. timeScale does not reset with the reload, so it is set first.
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}

	public void home ()
	{
		if (SoundManager_Script._instance != null) {
			// created by sound manager script
			SoundManager_Script._instance.buttonClickSound ();
		}
		Time.timeScale = 1;
		// Loads build index 1 after restoring normal time.
		SceneManager.LoadScene (1);
	}
	#endregion
	#region LevelComplete_Or_GameOver_dailog_onButton_ClickEvents
	public void not_now_rate ()
	{
		if (SoundManager_Script._instance != null) {
			// created by sound manager script
			SoundManager_Script._instance.buttonClickSound ();
		}
		// Hides the rate prompt and shows the complete dialog that sits under it.
		rate_us_dialoug.SetActive (false);
		level_complete.SetActive (true);
	}
	#endregion
	// ALL NECESSARY FUNCTIONS FOR DIALOUGS 

	// calls when level is failed
	public void level_fail_dailoug ()
	{
		// The latch makes only the first result, fail or complete, take effect.
		if (!level_complete_or_fail_event) {
			ConsoliPELDERIXUtills.logScreen ("User Failed LevelNo : " + selectedLevel_Prefs);
			level_complete_or_fail_event = true;
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.gp_Sound_Stop ();
				SoundManager_Script._instance.levelFail_Or_CompleteSound (SoundManager_Script._instance.levelFail);
			}

			// creating vibration
			Handheld.Vibrate ();
			level_fail.SetActive (true);
			// Deactivating the level object also deactivates every trigger and object under it.
			totalLevels [selectedLevel_Prefs].SetActive (false);

			if (SoundManager_Script._instance != null) {
				// was enabled by level success or fail sound
				SoundManager_Script._instance.gameObject.GetComponent<AudioListener> ().enabled = false;
			}

			// calling time scaler because some time time is running when it comes to negative
			StartCoroutine (delayedTimeScaler_CompleteFail ());
		}
	}

	public void level_complete_dailoug_delay ()
	{
		// The 4-second wait uses scaled time, so a pause that freezes time during the wait also
		// holds back the dialog.
		StartCoroutine (level_comp_call ());
	}

	IEnumerator level_comp_call ()
	{
		yield return new WaitForSeconds (4f);
		level_complete_dailoug ();
	}
	// calls when level is succeeded
	public void level_complete_dailoug ()
	{
		// Shares the latch with level_fail_dailoug.
		if (!level_complete_or_fail_event) {
			level_complete_or_fail_event = true;
			ConsoliPELDERIXUtills.logScreen ("User Completed LevelNo : " + selectedLevel_Prefs);
			//  unlocking next level 
			if (PlayerPrefs.GetInt ("Selected_level", 1) == PlayerPrefs.GetInt ("unlockLevel", 1)) {
				PlayerPrefs.SetInt ("unlockLevel", PlayerPrefs.GetInt ("unlockLevel", 1) + 1);
				unlockedLevel_Prefs = PlayerPrefs.GetInt ("unlockLevel", 1);
			}

			// creating vibration
			Handheld.Vibrate ();
			Debug.Log ("Inlevdialog");
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.gp_Sound_Stop ();
				SoundManager_Script._instance.levelFail_Or_CompleteSound (SoundManager_Script._instance.levelComplete);
			}
			// after third level ask for rateing the game
			if (PlayerPrefs.GetInt ("Selected_level", 1) == 3 && PlayerPrefs.GetInt ("rateDialoug_show") != 1) {
				PlayerPrefs.SetInt ("rateDialoug_show", 1);
				rate_us_dialoug.SetActive (true);
			}
			// The complete dialog is turned on even when the rate prompt opens.
			level_complete.SetActive (true);
			if (SoundManager_Script._instance != null) {
				// created by sound manager script
				// was enabled by level success or fail sound
				SoundManager_Script._instance.gameObject.GetComponent<AudioListener> ().enabled = false;
			}
			totalLevels [selectedLevel_Prefs].SetActive (false);
			// calling time scaler because some time time is running when it comes to negative
			StartCoroutine (delayedTimeScaler_CompleteFail ());
			timerBg.SetActive (false);
		}
	}
	// calling time scaler because some time time is running when it comes to negative
	IEnumerator delayedTimeScaler_CompleteFail ()
	{
		// After one second of normal time, time is set near zero and the end-of-level ad is
		// requested.
		yield return new WaitForSeconds (1f);
		Time.timeScale = 0.0000001f;
		// show ads
		showAds ();
	}
	// level selection button presssed from level complete dialog fail and wass (to loading scene)
	public void next_button_pressed ()
	{
		if (SoundManager_Script._instance != null) {
			// created by sound manager script
			SoundManager_Script._instance.buttonClickSound ();
		}

		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
			// Stops the result sound before leaving, then marks that the player is coming from
			// gameplay and loads build index 1.
			SoundManager_Script._instance.Stop_levelFail_Or_CompleteSound ();
		}

		PlayerPrefs.SetString ("Coming_From_GP", "Yes");
		PlayerPrefs.SetInt ("ChartBoastPart", 0);
		SceneManager.LoadScene (1);
	}
	// level 9 truck siren controller
	public void PlaySirenSound (int value)
	{
		// An argument of 1 enables this object's AudioSource and swaps the siren buttons. An
		// argument of 0 reverses both, and any other value does nothing.
		if (value == 1) {
			GetComponent<AudioSource> ().enabled = true;
			mSirenOn.SetActive (false);
			mSirenOff.SetActive (true);
		}
		if (value == 0) {
			GetComponent<AudioSource> ().enabled = false;
			mSirenOn.SetActive (true);
			mSirenOff.SetActive (false);
		}
	}
	// global show ads for game play.. called from level success or fail
	private void showAds ()
	{
		// The flag limits this to one ad request per scene load, even if both end paths reach it.
		if (!displayAdsOnce) {
			displayAdsOnce = true;
			PlayerPrefs.SetInt ("ChartBoastPart", 1);
			Debug.Log ("Interstitial Call Sent Now Show Ad = Gameplay(Fail/Complete) Interstitial");
			ConsoliPELDERIXUtills.showAd (2);
		}
	}

	public void BreakfastHandler ()
	{
		Debug.Log ("I am Clicked");
		// Toggles the breakfast object. Hiding it shows objective 1; showing it also hides the
		// stove copy and the crouch button and shows objective 7.
		if (mBreakfast.activeSelf) {
			mBreakfast.SetActive (false);
			openSecondaryObjective (1);
		} else if (!mBreakfast.activeSelf) {
			mBreakfast.SetActive (true);
			mBreakFastOnStove.SetActive (false);
			openSecondaryObjective (7);
			mCrouchBtn.SetActive (false);
		}
	}

	IEnumerator EyeScannerCoroutine ()
	{
		// Shows the eye scanner after 1 second of scaled time.
		yield return new WaitForSeconds (1f);
		EyeScanner.SetActive (true);
	}

	public void BreakTree ()
	{
		StartCoroutine (BreakTreeCoroutine ());
	}

	/// <summary>
	/// After 3 seconds, children 1 to 4 of the tree become non-kinematic so physics moves them,
	/// while child 0 stays put. The 4-second completion request then puts the dialog about 7
	/// seconds after the start. Each of those four children needs a Rigidbody.
	/// </summary>
	public IEnumerator BreakTreeCoroutine ()
	{
		yield return new WaitForSeconds (3f);
		for (int i = 1; i < 5; i++) {
			TreeToBreak.transform.GetChild (i).GetComponent<Rigidbody> ().isKinematic = false;
		}
		level_complete_dailoug_delay ();
	}
}
