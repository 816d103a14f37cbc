/*
 * Reacts to what enters this trigger: a Player reaching it advances the current level's task
 * through taskHandler, and a Thief reaching it fails the level. Every entry is logged, whatever
 * its tag.
 */
using UnityEngine;


public class Prison_Caught_Detection : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {

        Debug.Log("Captured Prison outer");
        if (other.transform.CompareTag("Player"))
        {
            Debug.Log("Captured Prison");

            Gameplay_Script_Handler.gsh.taskHandler(Gameplay_Script_Handler.gsh.selectedLevel_Prefs);

        }


        if (other.transform.CompareTag("Thief"))
        {
            Debug.Log("Captured Prison");
            Gameplay_Script_Handler.gsh.level_fail_dailoug();

        }
    }

}
