using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the opening cutscene of levels 1 to 8, then hands control to the player with the city map
/// on, as the hand-back cutscenes in Gameplay_Script_Handler end.
/// </summary>
public class CutSceneHandler : MonoBehaviour
{
	public static CutSceneHandler _instance;

	// Both arrays are indexed by level number, like the level objects.
	public GameObject[] cutScenes;
	public float[] cutSceneLengths;

	void Awake ()
	{
		_instance = this;
	}

	public void ManageCutScene (int levelNumber)
	{
		StartCoroutine (playCutScene (levelNumber));
	}

	IEnumerator playCutScene (int levelNumber)
	{
		cutScenes [levelNumber].SetActive (true);
		yield return new WaitForSeconds (cutSceneLengths [levelNumber]);
		Gameplay_Script_Handler.gsh.fadeToBlack.SetActive (true);
		yield return new WaitForSeconds (1f);
		Gameplay_Script_Handler.gsh.fadeToBlack.SetActive (false);
		cutScenes [levelNumber].SetActive (false);
		Gameplay_Script_Handler.gsh.CityMap.SetActive (true);
		Gameplay_Script_Handler.gsh.SetupPlayer ();
	}
}
