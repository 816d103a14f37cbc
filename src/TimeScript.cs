/*
 * Counts a UI timer down once per second, showing whole seconds or mm:ss, and turns the text red
 * and animated under 30. OnEnable starts two coroutines that each restart themselves: TimeCounter
 * lowers TimerVal unless Stop is set, and delayedLevelFail polls it for zero to trigger the
 * level-fail call.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class TimeScript : MonoBehaviour
{
    private float minutes;
    private float seconds;
    private float val = 1f;
    private float temp;
    public Text TimerText;
    public float TimerVal;
    public bool mm_ss;
    public bool Stop;
    public bool initalized = false;

    void Start()
    {
        
            // Reciprocal of the start value, e.g. 60 gives about 0.0167.
            val = 1f / TimerVal;
            TimerText.text = TimerVal.ToString();

    }

    private void OnEnable()
    {
        StartCoroutine(TimeCounter());
        StartCoroutine(delayedLevelFail());
    }
    private IEnumerator TimerStart()
    {
       
        yield return new WaitForSeconds(3f);
        StartCoroutine(TimeCounter());
    }
    public IEnumerator TimeCounter()
    {
       
        yield return new WaitForSeconds(1f);

        if (!Stop)
        {
            TimerVal -= 1f;

        }
        if (mm_ss == true)
        {


            // For TimerVal 125: minutes 2, seconds 5, shown as "02:05".
            minutes = Mathf.Floor(TimerVal / 60);   //calculating minutes

            //calculating seconds
            seconds = TimerVal % 60f;

            if (!Stop)
            {
                //display timer in "mm:ss" format
                TimerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);

            }

        }
        else
        {
            if (!Stop)
            {
                TimerText.text = TimerVal.ToString();

            }
        }

        if (TimerVal < 30)
        {
            TimerText.color = Color.red;
            // The text object needs an Animator; it is switched on once and then left on.
            if (!TimerText.gameObject.GetComponent<Animator>().enabled)
            {
                TimerText.gameObject.GetComponent<Animator>().enabled = true;
            }
        }
     

       // Starting a fresh copy after each tick keeps the countdown running.
       StartCoroutine(TimeCounter());
    }

    IEnumerator delayedLevelFail()
    {
        
          yield return new WaitForSeconds(.5f);
        // This is an exact comparison, so it fires only if the 1f steps land on 0, which happens
        // when the start value is a whole number.
        if (TimerVal == 0)
        {
            // fail time over

            Gameplay_Script_Handler.gsh.level_fail_dailoug();

        }
        StartCoroutine(delayedLevelFail());

    }



}
