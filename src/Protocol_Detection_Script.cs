/*
 * Runs a 15-second on-screen countdown that fails the level if it runs out while the player's car
 * is outside this trigger. The countdown starts only when a car with RCC_CarControllerV3 leaves
 * the trigger, which resets it to 15 and restarts TimeCounter. Driving such a car back in hides
 * the text and ends the loop. Once TimerVal is at or below zero, the loop launches
 * delayedLevelFail, which checks again every half second until the fail fires or looping ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Protocol_Detection_Script : MonoBehaviour
{

    private float minutes;
    private float seconds;
    private float temp;

    public Text TimerText;
    private float TimerVal;

    public bool mm_ss;

    public bool Stop;
    public bool initalized;
    public bool shouldLoop;

    void OnEnable()
    {
        // Every enable resets the countdown to 15 seconds.
        TimerVal = 15;  
    }

    // Use this for initialization
    void Start()
    {
        TimerText.enabled = true;



    }


    IEnumerator TimerStart()
    {

        yield return new WaitForSeconds(3.0f);
        StartCoroutine(TimeCounter());

    }

    IEnumerator TimeCounter()
    {
       
        while (shouldLoop)
        {
            if (TimerVal <= 0)
            {
                //level Failed
                StartCoroutine(delayedLevelFail());
            }
            yield return new WaitForSeconds(1f);
            // While Stop is true the value and the text stay frozen, but the loop keeps ticking
            // each second.
            if(!Stop)
                TimerVal -= 1;
            if (mm_ss)
            {

                // Example: TimerVal 75 gives minutes 1 and seconds 15, shown as 01:15.
                minutes = Mathf.Floor(TimerVal / 60);
                seconds = TimerVal % 60;

                if(!Stop)
                    TimerText.text = "Follow the Protocol within " + string.Format("{0:00}:{1:00}", minutes, seconds) +" seconds";

            }
            else
            {
                if(!Stop)
                    TimerText.text = "Follow the Protocol within " + TimerVal + " seconds!";
            }

            // The countdown starts at 15, so this is true on every tick: the text turns red and
            // its Animator is switched on from the first second.
            if (TimerVal < 30)
            {
                TimerText.color = Color.red;
                if (TimerText.gameObject.GetComponent<Animator>().enabled == false)
                {
                    TimerText.gameObject.GetComponent<Animator>().enabled = true;
                }

            }
        }
    }


    IEnumerator delayedLevelFail()
    {
        yield return new WaitForSeconds(0.5f);
        // Fails only if TimerVal is still exactly 0 after half a second. The fail ends the
        // countdown; until then the check repeats while the countdown runs.
        if (TimerVal == 0)
        {
            Gameplay_Script_Handler.gsh.level_fail_dailoug();
            shouldLoop = false;
        }
        if (shouldLoop)
            StartCoroutine(delayedLevelFail());

    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.CompareTag("Player"))
        {
            if (collider.gameObject.GetComponent<RCC_CarControllerV3>())
            {

                TimerText.enabled = false;
                shouldLoop = false;
                // Clearing shouldLoop lets the running TimeCounter finish its current pass and
                // leave the loop; the text stays hidden because it is disabled.
                TimerText.text = string.Empty;
            }
        }

    }

    void OnTriggerStay(Collider collider)
    {

    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.CompareTag("Player"))
        {
            if (collider.gameObject.GetComponent<RCC_CarControllerV3>())
            {
                TimerText.enabled = true;
                Debug.Log("Exit");
                // Leaving the trigger restarts a fresh 15 s countdown, in place of one still waiting
                // for its next tick.
                TimerVal = 15;
                shouldLoop = true;
                StopCoroutine("TimeCounter");
                StartCoroutine("TimeCounter");
            }
        }

    }

}
