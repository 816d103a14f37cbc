/*
 * Switches the player into a vehicle, or to on-foot controls, when an Invector third-person
 * character walks into this trigger. Entry turns off the trigger's BoxCollider, starts the fade to
 * black on Gameplay_Script_Handler.gsh, and after a two-second delay hands control to the vehicle
 * or the on-foot controller. On the vehicle path, selectedLevel_Prefs picks which vehicle is
 * driven, the camera settings and which objects are hidden, and loadCarControls ends it for every
 * level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;
public class PlayerEntering_Car : MonoBehaviour
{

    /// <summary>
    /// Checked first: when both flags are true, only the vehicle path runs.
    /// </summary>
    public bool enableCarControls;
    public bool enableThirdPersonControl;
    void OnTriggerEnter(Collider col)
    {
        // Only colliders carrying vThirdPersonController count; anything else entering does
        // nothing.
        if (col.transform.GetComponent<vThirdPersonController>())
        {
            // Turning the collider off stops a second entry from starting another fade and
            // coroutine; nothing here turns it back on, so the trigger works once.
            GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(Gameplay_Script_Handler.gsh.initFadeToBlack(1.0f));
            if (enableCarControls)
            {
                // With neither flag set, the fade still plays but no controls change.
                StartCoroutine(delayedEnableCarControls());
            }
            else if (enableThirdPersonControl)
            {
                StartCoroutine(delayedEnableThirdPersonControls());
            }
        }

    }

    IEnumerator delayedEnableCarControls()
    {
        // The switch happens two seconds after entry, after the fade started with argument 1.0.
        yield return new WaitForSeconds(2.0f);


        // Levels 1, 6 and 7 hide thirdPersonPlayer2 and set the camera to distance 6 and height 3;
        // levels 3, 5, 8 and 10 hide thirdPersonPlayer, keep the camera's existing distance and
        // height, and turn on CityMap; level 11 drives playerFireTruck.
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 1)
        {

            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            // SetPlayerCar makes the RCC camera follow this car; distance and height are set
            // afterward only for some levels.
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerCar);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().distance = 6.0f;
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().height = 3.0f;
            // Hides the on-foot character, its camera and playerCarEnter, which takes the walking
            // character out of play.
            Gameplay_Script_Handler.gsh.thirdPersonPlayer2.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer2Cam.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);

        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 3)
        {

            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerCar);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.CityMap.SetActive(true);
          
        } 
        else if(Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 5)
        {
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerCar);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.CityMap.SetActive(true);
         
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 6 || Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 7)
        {

            // Same steps as level 1.
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerCar);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().distance = 6.0f;
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().height = 3.0f;
            Gameplay_Script_Handler.gsh.thirdPersonPlayer2.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer2Cam.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);

        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 8)
        {
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);   
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerCar);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.CityMap.SetActive(true);

        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 10)
        {

            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerCar);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.CityMap.SetActive(true);
          
        }

        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 11)
        {
            // Level 11 uses the fire truck with a wider camera (distance 7, height 4), hides
            // playerTruckEnter in place of playerCarEnter, and also turns on Protocol.
            Gameplay_Script_Handler.gsh.playerFireTruck.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerFireTruck);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().distance = 7.0f;
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().height = 4.0f;
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerTruckEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.Protocol.SetActive(true);
            Gameplay_Script_Handler.gsh.CityMap.SetActive(true);
        }
        // Runs for every level, including numbers not matched above, where it is the only change
        // after the delay.
        Gameplay_Script_Handler.gsh.loadCarControls();
    }

    IEnumerator delayedEnableThirdPersonControls()
    {
        // Same two-second delay as the vehicle path before on-foot controls load.
        yield return new WaitForSeconds(2.0f);
        Gameplay_Script_Handler.gsh.loadThirdPersonControls();
    }

}
